/*
 * Code-behind for a report template grid that routes WPF commands through IReportDesignerFacade
 * and EditReportTemplateViewModel. Open, new and load ask the view model for the report data
 * source and run the designer on a template file. The result is stored through the view model only
 * when the designer returns a file. Show opens a print preview of the selected template, and
 * remove leaves the choice of template to the view model. SetViewModel and SetDepenedencies must
 * run before any command or double-click, because the fields are read without null checks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Microsoft.Win32;
using PrilaDex.Handel.ApplicationLayer.ViewModels;
using PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates;
using PrilaDex.Handel.Interfaces.HmfInterop;
using PrilaDex.Handel.Interfaces.Providers;
using PrilaDex.Handel.ViewLayer.Interfaces.Reports;

namespace PrilaDex.Handel.ViewLayer.Views.Reports
{
    /// <summary>
    /// Interaction logic for EditReportTemplateView.xaml
    /// </summary>
    public partial class EditReportTemplateView : UserControl, IHmfSettings
    {
       /// <summary>
       /// Its SelectedReportTemplate is checked before open and show. It also persists created,
       /// updated and removed templates.
       /// </summary>
       private EditReportTemplateViewModel viewModel;
       /// <summary>
       /// Runs the designer and the print preview. The handlers treat a returned template with a
       /// null ReportTemplateFile as nothing to save.
       /// </summary>
       private IReportDesignerFacade reportDesignerFacade;
       private IHMFCardIndexFeaturesSwitch iHMFCardIndexFeaturesSwitch;

       public EditReportTemplateView()
        {
            InitializeComponent();
        }

        public void SetViewModel(EditReportTemplateViewModel viewModel)
        {
            this.viewModel = viewModel;
            DataContext = this.viewModel;
        }

        public void SetDepenedencies(IReportDesignerFacade reportDesigner, IHMFCardIndexFeaturesSwitch iHMFCardIndexFeaturesSwitch)
        {
            reportDesignerFacade = reportDesigner;
            this.iHMFCardIndexFeaturesSwitch = iHMFCardIndexFeaturesSwitch;
        }

        private void OpenReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Returning early here also covers a double-click when nothing is selected, since
            // double-click skips CanExecute.
            if (viewModel.SelectedReportTemplate == null)
                return;
            var reportDataSource = viewModel.GetReportDataSource();
            var selectedRoport = viewModel.GetSelectedReportTemplateWithData();
            var reportTemplate = reportDesignerFacade.EditReportTemplate(selectedRoport.ReportTemplateFile, reportDataSource);
            // A null file from the designer means nothing is stored.
            if (reportTemplate.ReportTemplateFile == null)
                return;
            selectedRoport.ReportTemplateFile = reportTemplate.ReportTemplateFile;
            // A changed name goes to CreateReportTemplate and an unchanged one to
            // UpdateReportTemplate. For example, "Invoice" saved in the designer as "Invoice 2" is
            // passed to CreateReportTemplate, and saved again as "Invoice" is passed to
            // UpdateReportTemplate.
            if (selectedRoport.Name != reportTemplate.Name)
            {
                selectedRoport.Name = reportTemplate.Name;
                viewModel.CreateReportTemplate(selectedRoport);
            }
            else
            {
                selectedRoport.Name = reportTemplate.Name;
                viewModel.UpdateReportTemplate(selectedRoport);
            }
        }

        private void OpenReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1; 
        }

        private void ShowReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Guarded on the selection because a double-click can reach this handler without
            // CanExecute.
            if (viewModel.SelectedReportTemplate != null)
            {
                ReportTemplate reportTemplate = viewModel.GetSelectedReportTemplateWithData();
                var reportDataSource = viewModel.GetReportDataSource();
                reportDesignerFacade.ShowPrintPreviewWindow(reportTemplate.ReportTemplateFile, reportDataSource, true);
            }
        }

        private void ShowReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ReportTemplateGrid.SelectedItems.Count == 1;
        }

        private void NewReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var reportDataSource = viewModel.GetReportDataSource();
            var reportTemplate = reportDesignerFacade.CreateNewReportTemplate(reportDataSource);
            // A null file from the designer means no template is created.
            if (reportTemplate.ReportTemplateFile == null)
                return;
            // Only the name and file are copied into a new ReportTemplate before it is handed to
            // the view model.
            var template = new ReportTemplate
            {
                Name = reportTemplate.Name,
                ReportTemplateFile = reportTemplate.ReportTemplateFile
            };
            viewModel.CreateReportTemplate(template);
        }

        private void NewReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void LoadReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog {Multiselect = false, Filter = string.Format("repx files (*{0})|*{0}", "*.repx")};
            if (fileDialog.ShowDialog() == true)
            {
                // This comparison is exact and case-sensitive, so a file ending in .REPX returns
                // without any message.
                if (System.IO.Path.GetExtension(fileDialog.FileName) != ".repx")
                    return;
                string reportFilePath = fileDialog.FileName;
                var reportDataSource = viewModel.GetReportDataSource();
                // The chosen file opens in the designer first. Only a template that comes back
                // with a file is stored as a new template.
                var reportTemplate = reportDesignerFacade.EditReportTemplate(reportFilePath, reportDataSource);
                if (reportTemplate.ReportTemplateFile == null)
                    return;
                viewModel.CreateReportTemplate(reportTemplate);
            }
        }

        private void LoadReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        public bool OnCloseSettings()
        {
            return true;
        }

        private void RemoveReportTemplate_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // No template is passed, so the view model decides what to remove. This command is
            // always enabled.
            viewModel.RemoveReportTemplate();
        }

        private void RemoveReportTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ReportTemplateGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // When print templates are visible, a double-click edits the template; otherwise it
            // previews it. Both handlers get null args.
            if (iHMFCardIndexFeaturesSwitch.VisibilityPrintTemplates)
                OpenReportTemplate_Executed(sender, null);
            else
                ShowReportTemplate_Executed(sender, null);
        }
    }
}
