/*
 * Holds one settable server name and is hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Subjects.Company
{
	[ComVisible(false)]
	public interface ICompanyAddingTrace
	{
		string ServerName { get; set; }
	}
}
