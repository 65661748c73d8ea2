/*
 * Code-behind for a grid of RepX report templates that turns WPF routed commands into calls on
 * EditRepXTemplateViewModel. Open, copy, show and remove are enabled only with exactly one
 * selected row, while new and load are always enabled. Open, copy and remove fetch the selected
 * template with its data from the view model and pass it back to it, and load hands a chosen .repx
 * path to the view model for import. SetViewModel and SetDepenedencies must both run before the
 * grid is used, because these fields are read without null checks.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.BusinessLayer.Entities.RepXTemplates;
using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.Interfaces.Providers;

namespace PrilaDex.Handel.ViewLayer.Views.RepX
{
    /// <summary>
    /// Interaction logic for EditRepXTemplateView.xaml
    /// </summary>
    public partial class EditRepXTemplateView : UserControl, IHmfSettings
    {
        /// <summary>
        /// Set by SetViewModel and also used as the DataContext, so XAML bindings and these
        /// handlers share one instance.
        /// </summary>
        private EditRepXTemplateViewModel viewModel;
        /// <summary>
        /// Read on double-click to choose between the open and show paths.
        /// </summary>
        private IHMFCardIndexFeaturesSwitch hmfCardIndexFeaturesSwitch;

        public EditRepXTemplateView()
        {
            InitializeComponent();
        }

        public void SetViewModel(EditRepXTemplateViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.DataContext = this.viewModel;
        }

        public void SetDepenedencies(IHMFCardIndexFeaturesSwitch hmfCardIndexFeaturesSwitch)
        {
            this.hmfCardIndexFeaturesSwitch = hmfCardIndexFeaturesSwitch;
        }

        public bool OnCloseSettings()
        {
            return true;
        }

        private void NewReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void NewReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A null template asks the view model to open a new, empty template.
            viewModel.OpenReportTemplate(null);
        }

        private void OpenReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1;
        }

        private void OpenReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RepXTemplate reportTemplate = viewModel.GetSelectedReportTemplateWithData();
            viewModel.OpenReportTemplate(reportTemplate);
        }

        private void CopyReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1;
        }

        private void CopyReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RepXTemplate reportTemplate = viewModel.GetSelectedReportTemplateWithData();
            viewModel.CopyReportTemplate(reportTemplate);
        }

        private void RemoveReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Removal also needs a template that is not Irremovable. If no template comes back,
            // the null-conditional yields null, and null == false is false, so the command stays
            // disabled.
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1 && viewModel.GetSelectedReportTemplateWithData()?.Irremovable == false;
        }

        private void RemoveReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var reportTemplate = viewModel.GetSelectedReportTemplateWithData();
            viewModel.RemoveReportTemplate(reportTemplate);
        }

        private void LoadReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void LoadReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var choosingFile = new Microsoft.Win32.OpenFileDialog
            {
                Multiselect = false,
                Filter = "Plik raportu|*.repx",
                CheckFileExists = true,
                CheckPathExists = true,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
            };

            var pathReportToLoad = string.Empty;

            // A cancelled dialog returns null or false, which GetValueOrDefault turns into false.
            // The extension is checked again, ignoring case, so only a .repx path is imported.
            if (choosingFile.ShowDialog().GetValueOrDefault() && ".repx".Equals(System.IO.Path.GetExtension(choosingFile.FileName), StringComparison.CurrentCultureIgnoreCase))
                pathReportToLoad = choosingFile.FileName;

            // The path stays empty on cancel or on another extension, and then nothing is
            // imported.
            if (!string.IsNullOrEmpty(pathReportToLoad))
            {
                viewModel.ImportReportTemplate(pathReportToLoad);
            }
        }

        private void ShowReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void ShowReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1;
        }

        private void ReportTemplateGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The Executed handlers are called directly with null args, so a double-click does not
            // pass through the CanExecute selection check.
            if (hmfCardIndexFeaturesSwitch.VisibilityPrintTemplates)
                OpenReportTemplate_Executed(sender, null);
            else
                ShowReportTemplate_Executed(sender, null);
        }

        private void ReportTemplateGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // View may be null, and then column is null and nothing is changed.
            var column = ReportTemplateGrid.View?.GetColumnByMouseEventArgs(e);
            // Only a click in the Active column changes a template's activity; clicks in other
            // columns pass to normal grid handling.
            if (column?.FieldName == "Active")
            {
                // A click whose original source is a LightweightCellEditor returns here without
                // calling the view model.
                if (e.OriginalSource is LightweightCellEditor)
                    return;
                viewModel.ChangeReportTemplateActivity();
            }
        }
    }
}
