// Stand-in for DevExpress: DevExpress.Data.ShellHelper, which creates the Start-menu shortcut that
// carries an application's user model id (needed for Windows toast notifications). The stand-in
// creates no shortcut and says so by returning false.
namespace DevExpress.Data
{
	public static class ShellHelper
	{
		public static bool TryCreateShortcut(string applicationId, string name)
		{
			return false;
		}
	}
}
