/*
 * A WPF user control that lets the user print or preview a report with the chosen template. The
 * view model arrives through SetViewModel and becomes the data context, and the designer facade
 * arrives through SetDepenedencies. Both must be set before either print button is clicked,
 * because the handlers use them without checks. Each print path takes the template and the data
 * source from the view model and asks the view model whether they match. It then hands all three
 * to the facade.
 */
using PrilaDex.Handel.ApplicationLayer.ViewModels.Reports;
using PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates;
using PrilaDex.Handel.ViewLayer.Interfaces.Reports;
using System.Windows;
using System.Windows.Controls;

namespace PrilaDex.Handel.ViewLayer.Views.Reports
{
    /// <summary>
    /// Interaction logic for PrintReportInstanceView.xaml
    /// </summary>
    public partial class PrintReportInstanceView : UserControl
    {
        private PrintReportInstanceViewModel viewModel;
        private IReportDesignerFacade reportDesignerFacade;

        public PrintReportInstanceView()
        {
            InitializeComponent();
            // The hosting window is looked up on Loaded because the control has no parent window
            // until it is placed in the visual tree.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // This stops the hosting window from shrinking below 700 by 400.
            window.MinHeight = 400;
            window.MinWidth = 700;
        }

        /// <summary>
        /// Sets the view model as data context.
        /// </summary>
        /// <param name="viewModel">The view model to be used in the view.</param>
        public void SetViewModel(PrintReportInstanceViewModel viewModel)
        {
            this.viewModel = viewModel;
            // XAML bindings resolve against this view model, and the field keeps it for the button
            // handlers.
            DataContext = this.viewModel;
        }

        /// <summary>
        /// Used to pass viewmodel and get new values from within of viewModel.
        /// </summary>
        /// <returns>The view model used by the view</returns>
        public PrintReportInstanceViewModel GetViewModel()
        {
            return viewModel;
        }

        public void SetDepenedencies(IReportDesignerFacade reportDesigner)
        {
            this.reportDesignerFacade = reportDesigner;
        }

        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        private void Button_Print(object sender, RoutedEventArgs e)
        {
            // With no template selected, clicking does nothing and no window opens.
            if (viewModel.SelectedReportTemplate != null)
            {
                var reportTemplate = viewModel.GetSelectedReportTemplateWithData();

                var dataSource = viewModel.GetReportDataSourceWithData();

                // The flag is only passed on, not checked here, so the print window opens even
                // when it is false.
                var isValidTemplateChosen = IsValidTemplateChosen(dataSource, reportTemplate);

                reportDesignerFacade.ShowPrintWindow(reportTemplate.ReportTemplateFile, dataSource, isValidTemplateChosen);
            }

        }

        private void Button_PrintPreview(object sender, RoutedEventArgs e)
        {
            if (viewModel.SelectedReportTemplate != null)
            {
                var reportTemplate = viewModel.GetSelectedReportTemplateWithData();
                // Declaring this as dynamic makes the next two calls bind at run time against the
                // actual data source type.
                dynamic dataSource = viewModel.GetReportDataSourceWithData();
                bool isValidTemplateChosen = IsValidTemplateChosen(dataSource, reportTemplate);
                reportDesignerFacade.ShowPrintPreviewWindow(reportTemplate.ReportTemplateFile, dataSource, isValidTemplateChosen);
            }
        }

        

        /// <summary>
        /// The view model judges the match from the data source and the template's name only.
        /// </summary>
        private bool IsValidTemplateChosen(dynamic dataSource, ReportTemplate rt)
        {
            return viewModel.IsValidTemplateChosen(dataSource, rt.Name);
        }
    }
}
