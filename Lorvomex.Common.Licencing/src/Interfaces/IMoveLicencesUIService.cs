/*
 * Contract for moving licences: an availability flag plus plain and with-UI operations.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Licencing.Interfaces
{
    public interface IMoveLicencesUIService
	{
		bool CanMoveLicences { get; }
		void MoveLicences();
		void MoveLicencesWithUI();
	}

}
