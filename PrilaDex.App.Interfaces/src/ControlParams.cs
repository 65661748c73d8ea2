using System.Windows;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// How a control wants the window that shows it: title, size and owner. DesiredSize
    /// Size.Empty leaves the window to size itself to the content.
    /// </summary>
    public class ControlParams
    {
        public ControlParams(string title, Size desiredSize)
        {
            Title = title;
            DesiredSize = desiredSize;
        }

        /// <summary>
        /// Title of the window; empty leaves the window's own title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Size of the content in WPF units.
        /// </summary>
        public Size DesiredSize { get; set; } = Size.Empty;

        /// <summary>
        /// Window that owns the dialog; null lets the host choose.
        /// </summary>
        public Window Owner { get; set; }
    }
}
