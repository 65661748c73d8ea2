using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A window that hosts one view (InnerControl). With a SettingsService it keeps its size per
    /// view type in the Windows user's settings: read when it opens, saved when it closes.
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

        private string SettingsName
        {
            get { return InnerControl == null ? null : "CommonWindow." + InnerControl.GetType().FullName; }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (SettingsService == null || SettingsName == null || !SettingsService.IsExist(SettingsLevel.WinUserSettings, SettingsName))
                return;

            SettingsService.ReadSettings(SettingsLevel.WinUserSettings, SettingsName, out string value);
            Size size;
            try
            {
                size = Size.Parse(value);
            }
            catch (FormatException)
            {
                return;
            }
            catch (InvalidOperationException)
            {
                return;
            }
            SizeToContent = SizeToContent.Manual;
            Width = size.Width;
            Height = size.Height;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel || SettingsService == null || SettingsName == null || WindowState != WindowState.Normal)
                return;

            SettingsService.SaveSettings(SettingsLevel.WinUserSettings, SettingsName, new Size(ActualWidth, ActualHeight).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
