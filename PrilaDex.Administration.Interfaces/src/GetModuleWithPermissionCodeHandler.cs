/*
 * Handler signature whose subscribers return a module permission code as a string.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
	public delegate String GetModuleWithPermissionCodeHandler(Object sender, EventArgs e);
}
