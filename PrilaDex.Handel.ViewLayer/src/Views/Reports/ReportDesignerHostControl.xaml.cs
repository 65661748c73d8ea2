/*
 * Hosts a DevExpress ReportDesigner, passed to the constructor, inside the control's
 * ContentControl. When the control loads, it maximizes its hosting window. When it unloads, it
 * detaches the designer and calls MemoryCleanupHelper.Collect.
 */
using DevExpress.Xpf.Reports.UserDesigner;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Handel.ViewLayer.Views.Reports
{
    /// <summary>
    /// Interaction logic for ReportDesignerHostControl.xaml
    /// </summary>
    public partial class ReportDesignerHostControl : UserControl, ICustomZoomAreas
    {
        public ReportDesignerHostControl(ReportDesigner ReportDesigner)
        {
            InitializeComponent();
            ContentControl.Content = ReportDesigner;
            Loaded += OnLoaded;
            Unloaded += ReportDesignerHostControl_Unloaded;
        }

        private void ReportDesignerHostControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the content first means this control no longer references the designer when
            // the cleanup helper runs.
            ContentControl.Content = null;
            MemoryCleanupHelper.Collect();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The call is posted to the dispatcher instead of running at once, so the window is
            // maximized only after the Loaded handlers have returned.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Window.GetWindow(this).WindowState = WindowState.Maximized;
            }));
        }
    }
}
