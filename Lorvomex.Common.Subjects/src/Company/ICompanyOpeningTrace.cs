/*
 * Extends configured database info with a login name, an authentication mode, an open date and a
 * module code. All are settable, and the type is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Company
{
	[ComVisible(false)]
	public interface ICompanyOpeningTrace : IConfiguredDatabaseInfo
	{
		string LoginName { get; set; }
		UserAuthenticationMode Authentication { get; set; }
		DateTime OpenDate { get; set; }
		string ModuleCode { get; set; }
	}
}
