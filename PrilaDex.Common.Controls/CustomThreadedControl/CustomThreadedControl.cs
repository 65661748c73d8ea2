using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Common.Controls.CustomThreadedControl
{
    /// <summary>
    /// Busy indicator laid over a view while it works (PrilaDex.Common.Metadata.ViewLayer.WPF's RendererControl shows and hides it
    /// through Visibility). Written from its callers: an indeterminate progress bar in the middle.
    /// </summary>
    public class CustomThreadedControl : ContentControl
    {
        public CustomThreadedControl()
        {
            HorizontalContentAlignment = HorizontalAlignment.Center;
            VerticalContentAlignment = VerticalAlignment.Center;
            Content = new ProgressBar { IsIndeterminate = true, Width = 120, Height = 14 };
        }
    }
}
