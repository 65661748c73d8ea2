using System.Windows.Controls;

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
    }
}
