/*
 * Forwards dialog and window requests to the injected shell navigator. The control is passed as a
 * UserControl, together with the title and window layout.
 */
using System.Windows.Controls;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using Lorvomex.Common.UI.Controls.Interfaces;

namespace PrilaDex.Payroll.Application
{
    public class KDShowWindow : IShowWindow
    {
        private IShellNavigator shellNavigator;

        public KDShowWindow(IShellNavigator shellNavigator)
        {
            this.shellNavigator = shellNavigator; 
        }
        public bool? ShowDialog(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder)
        {
            // A control that is not a UserControl is passed on as null.
            return shellNavigator.ShowDialog(control as UserControl, title, windowLayoutType);
        }

        public bool? ShowWindow(object control, string title = null, WindowLayoutType windowLayoutType = WindowLayoutType.ShellHolder, bool isSingleInstanceWindow = true)
        {
            return shellNavigator.ShowWindow(control as UserControl, title, windowLayoutType);
        }
    }
}
