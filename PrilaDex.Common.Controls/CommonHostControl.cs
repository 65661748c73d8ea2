using System.Windows.Controls;
using System.Windows.Input;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// The control the shell's tabs and windows hold a view in: the hosted view is its content.
    /// </summary>
    public class CommonHostControl : ContentControl
    {
        /// <summary>
        /// The hosted view.
        /// </summary>
        public Control InnerControl
        {
            get { return Content as Control; }
            set { Content = value; }
        }

        /// <summary>
        /// Shows the shell's loading window with the message given as the parameter.
        /// </summary>
        public static RoutedCommand ShowLoadingWindowCommand { get; } = new RoutedCommand("ShowLoadingWindow", typeof(CommonHostControl));

        /// <summary>
        /// Hides the shell's loading window.
        /// </summary>
        public static RoutedCommand HideLoadingWindowCommand { get; } = new RoutedCommand("HideLoadingWindow", typeof(CommonHostControl));
    }
}
