using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A window that hosts one view (InnerControl) as its whole content.
    /// </summary>
    public class BaseWindow : Window
    {
        /// <summary>
        /// The hosted view; the navigators find an open window by this control's type.
        /// </summary>
        public Control InnerControl
        {
            get { return Content as Control; }
            set { Content = value; }
        }
    }
}
