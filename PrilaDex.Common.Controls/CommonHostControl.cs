using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using PrilaDex.Common.Wpf.Interfaces;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// The control the shell's tabs and windows hold a view in: the hosted view is its content.
    /// While the view is being built the host can show a loading message over it.
    /// </summary>
    public class CommonHostControl : ContentControl
    {
        public static readonly DependencyProperty LoadingWindowVisibleProperty = DependencyProperty.Register(
            "LoadingWindowVisible", typeof(bool), typeof(CommonHostControl), new PropertyMetadata(false));

        public static readonly DependencyProperty LoadingWindowMessageProperty = DependencyProperty.Register(
            "LoadingWindowMessage", typeof(string), typeof(CommonHostControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Shows the loading message (the command parameter) on the host that holds the command's target
        /// (by default the focused element).
        /// </summary>
        public static readonly RoutedCommand ShowLoadingWindowCommand = new RoutedCommand("ShowLoadingWindow", typeof(CommonHostControl));

        /// <summary>
        /// Hides the loading message of the host that holds the command's target.
        /// </summary>
        public static readonly RoutedCommand HideLoadingWindowCommand = new RoutedCommand("HideLoadingWindow", typeof(CommonHostControl));

        private static readonly ControlTemplate HostTemplate = CreateHostTemplate();

        static CommonHostControl()
        {
            TemplateProperty.OverrideMetadata(typeof(CommonHostControl), new FrameworkPropertyMetadata(HostTemplate));
            CommandManager.RegisterClassCommandBinding(typeof(CommonHostControl), new CommandBinding(ShowLoadingWindowCommand,
                (sender, e) => ((CommonHostControl)sender).ShowLoadingMessage(e.Parameter as string)));
            CommandManager.RegisterClassCommandBinding(typeof(CommonHostControl), new CommandBinding(HideLoadingWindowCommand,
                (sender, e) => ((CommonHostControl)sender).HideLoadingMessage()));
        }

        /// <summary>
        /// A new host for one view: each tab or window the navigators open gets its own.
        /// </summary>
        public static CommonHostControl GetInstance()
        {
            return new CommonHostControl();
        }

        /// <summary>
        /// The hosted view.
        /// </summary>
        public Control InnerControl
        {
            get { return Content as Control; }
            set { Content = value; }
        }

        /// <summary>
        /// The service the host reads the hosted view's saved settings from (the navigators set it
        /// before the host is shown).
        /// </summary>
        public IControlSettingsService SettingsService { get; set; }

        public bool LoadingWindowVisible
        {
            get { return (bool)GetValue(LoadingWindowVisibleProperty); }
            set { SetValue(LoadingWindowVisibleProperty, value); }
        }

        public string LoadingWindowMessage
        {
            get { return (string)GetValue(LoadingWindowMessageProperty); }
            set { SetValue(LoadingWindowMessageProperty, value); }
        }

        public void ShowLoadingMessage(string message)
        {
            LoadingWindowMessage = message;
            LoadingWindowVisible = true;
        }

        public void HideLoadingMessage()
        {
            LoadingWindowVisible = false;
            LoadingWindowMessage = string.Empty;
        }

        /// <summary>
        /// Reads the settings saved for the hosted view through SettingsService (null without a
        /// service or a view). ControlSettings holds no values yet, so there is nothing to apply.
        /// </summary>
        public ControlSettings RestoreSettings()
        {
            if (SettingsService == null || InnerControl == null)
                return null;
            return SettingsService.RestoreSettings(InnerControl);
        }

        /// <summary>
        /// The hosted view, with the loading message laid over it while LoadingWindowVisible is set.
        /// </summary>
        private static ControlTemplate CreateHostTemplate()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            var overlay = new FrameworkElementFactory(typeof(Border));
            overlay.SetValue(Border.BackgroundProperty, SystemColors.ControlBrush);
            overlay.SetBinding(UIElement.VisibilityProperty, new Binding("LoadingWindowVisible")
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter()
            });
            var message = new FrameworkElementFactory(typeof(TextBlock));
            message.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            message.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            message.SetBinding(TextBlock.TextProperty, new Binding("LoadingWindowMessage")
            {
                RelativeSource = RelativeSource.TemplatedParent
            });
            overlay.AppendChild(message);
            grid.AppendChild(overlay);

            return new ControlTemplate(typeof(CommonHostControl)) { VisualTree = grid };
        }
    }
}
