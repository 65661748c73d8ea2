using System.Linq;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces
{
	/// <summary>
	/// Represents an entity that manages the company unique identifier used in the CA repository. 
	/// </summary>
	public interface IArchCompanyIdProvider
	{
		/// <summary>
		/// Gets the company unique identifier.
		/// </summary>
		/// <value>
		/// The company unique identifier from Cloud DB. In case of null value - there is no chosen company
		/// </value>
		ArchCompanyId ArchCompanyId { get; }
	}
}
