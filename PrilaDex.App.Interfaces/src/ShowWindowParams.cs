using System.Windows;
using System.Windows.Media;
using PrilaDex.App.Interfaces.Enums;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// How IShellNavigator.Show opens a control in a window. The window is owned by the
    /// application's main frame, so by default it stays out of the taskbar and opens centred on
    /// its owner.
    /// </summary>
    public class ShowWindowParams
    {
        /// <summary>
        /// Title of the window; empty keeps the window's own title.
        /// </summary>
        public string Title { get; set; }

        public WindowLayoutType WindowLayoutType { get; set; }

        /// <summary>
        /// True shows the window modally.
        /// </summary>
        public bool IsDialog { get; set; }

        /// <summary>
        /// True activates a window already showing a control of the same type instead of opening
        /// another one.
        /// </summary>
        public bool IsSingleInstanceWindow { get; set; }

        public bool ShowInTaskbar { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; } = WindowStartupLocation.CenterOwner;

        /// <summary>
        /// Background of the window; null keeps the window's own.
        /// </summary>
        public Brush Background { get; set; }

        /// <summary>
        /// Size of the window; null sizes it from the control. After a modal window closes it
        /// holds the window's last size.
        /// </summary>
        public Size? Size { get; set; }
    }
}
