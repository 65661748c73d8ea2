using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A window that hosts one view (InnerControl). With a SettingsService it keeps its frame
    /// (position and size) per view type in the Windows user's settings when it closes; with
    /// OpenUsingLastFrameParams it opens in the frame kept last time.
    /// </summary>
    public class CommonWindow : Window
    {
        /// <summary>
        /// The hosted view; the navigators find an open window by this control's type.
        /// </summary>
        public Control InnerControl
        {
            get { return Content as Control; }
            set { Content = value; }
        }

        public ISettingsService SettingsService { get; set; }

        /// <summary>
        /// Opens the window in the frame saved when a window with the same view closed last.
        /// </summary>
        public bool OpenUsingLastFrameParams { get; set; }

        /// <summary>
        /// False: the window cannot be minimized (it goes back to its normal state).
        /// </summary>
        public bool CanMinimize { get; set; } = true;

        private string SettingsName
        {
            get { return InnerControl == null ? null : "CommonWindow." + InnerControl.GetType().FullName; }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (!OpenUsingLastFrameParams || SettingsService == null || SettingsName == null || !SettingsService.IsExist(SettingsLevel.WinUserSettings, SettingsName))
                return;

            SettingsService.ReadSettings(SettingsLevel.WinUserSettings, SettingsName, out string value);
            Rect frame;
            try
            {
                frame = Rect.Parse(value);
            }
            catch (FormatException)
            {
                return;
            }
            catch (InvalidOperationException)
            {
                return;
            }
            if (frame.IsEmpty)
                return;
            SizeToContent = SizeToContent.Manual;
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = frame.Left;
            Top = frame.Top;
            Width = frame.Width;
            Height = frame.Height;
        }

        protected override void OnStateChanged(EventArgs e)
        {
            if (!CanMinimize && WindowState == WindowState.Minimized)
                WindowState = WindowState.Normal;
            base.OnStateChanged(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel || SettingsService == null || SettingsName == null || WindowState != WindowState.Normal)
                return;

            var frame = new Rect(Left, Top, ActualWidth, ActualHeight);
            SettingsService.SaveSettings(SettingsLevel.WinUserSettings, SettingsName, frame.ToString(CultureInfo.InvariantCulture));
        }
    }
}
