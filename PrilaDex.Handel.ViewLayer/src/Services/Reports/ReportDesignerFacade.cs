/*
 * Opens DevExpress report templates in a designer, print dialog or print preview, binding each
 * report to a caller-supplied data source. Every public operation runs inside
 * WrapActionInDataSourceAssmebly, which stores the data source's element-type assembly in a field
 * and hooks AppDomain assembly resolution, so a report that names those types can be loaded while
 * the hook is active. Create and edit operations go through GetReportFromReportDesigner, which
 * shows the designer as a modal dialog and returns the bytes and name of the last file saved
 * there.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Reports.UserDesigner;
using DevExpress.XtraReports.UI;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates;
using PrilaDex.Handel.ViewLayer.Interfaces.Reports;
using PrilaDex.Handel.ViewLayer.Views.Reports;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace PrilaDex.Handel.ViewLayer.Services.Reports
{
    public class ReportDesignerFacade : IReportDesignerFacade
    {
        private readonly IShellNavigator shellNavigator;
        private readonly IShowMessage showMessageService;
        /// <summary>
        /// Shared between WrapActionInDataSourceAssmebly, which sets it, and
        /// CurrentDomain_AssemblyResolve, which reads it during the wrapped action.
        /// </summary>
        private Assembly assembly ;
        
        public ReportDesignerFacade(IShellNavigator shellNavigator, IShowMessage showMessageServie)
        {
            this.shellNavigator = shellNavigator;
            showMessageService = showMessageServie;
        }

        public ReportTemplate CreateNewReportTemplate(object dataSource)
        {
            ReportTemplate rt = null;
            WrapActionInDataSourceAssmebly(() =>
            {
                
                XtraReport report = new XtraReport();
                report.DataSource = dataSource;
                // The returned template is whatever the user saved in the designer, not the report
                // built here.
                rt = GetReportFromReportDesigner(report);
            },dataSource);
            return rt;
        }

        public ReportTemplate EditReportTemplate(byte[] reportTemplateFile, object dataSource)
        {
            ReportTemplate rt = null;
            WrapActionInDataSourceAssmebly(() =>
            {
                
                using (Stream stream = new MemoryStream(reportTemplateFile))
                {
                    XtraReport report = XtraReport.FromStream(stream, true);
                    report.DataSource = dataSource;
                    rt = GetReportFromReportDesigner(report);
                }
            }, dataSource);
            return rt;
        }

        public ReportTemplate EditReportTemplate(string reportTemplateFile, object dataSource)
        {
            ReportTemplate rt = null;
            WrapActionInDataSourceAssmebly(() =>
            {
                
                XtraReport report = XtraReport.FromFile(reportTemplateFile, true);
                report.DataSource = dataSource;
                rt = GetReportFromReportDesigner(report);
            }, dataSource);
            return rt;
        }

        public void ShowPrintWindow(byte[] reportTemplateFile, object dataSource, bool validTemplateChosen)
        {
            // With an invalid template, the user only gets a message and no report is loaded.
            if (!validTemplateChosen)
            {
                showMessageService.ShowMessage("Wybrano zły szablon wydruku", owner: null);
                return;
            }
            WrapActionInDataSourceAssmebly(() =>
            {
                
                using (Stream stream = new MemoryStream(reportTemplateFile))
                {
                    XtraReport report = XtraReport.FromStream(stream, true);
                    report.DataSource = dataSource;
                    report.PrintDialog();
                }
            }, dataSource);
        }

        public void ShowPrintPreviewWindow(byte[] reportTemplateFile, object dataSource, bool validTemplateChosen)
        {
            if (!validTemplateChosen)
            {
                showMessageService.ShowMessage("Wybrano zły szablon wydruku", owner: null);
                return;
            }
            WrapActionInDataSourceAssmebly(() =>
            {
                
                using (Stream stream = new MemoryStream(reportTemplateFile))
                {
                    XtraReport report = XtraReport.FromStream(stream, true);
                    report.DataSource = dataSource;
                    // Dynamic access requires the data source to be indexable and non-empty, since
                    // the name lookup below reads element zero.
                    dynamic data = dataSource;
                    string reportName = string.Empty;
                    
                    Type itemType = (Type)data[0].GetType();
                    // The element type is checked for these properties in order, and the first one
                    // present decides where the report name comes from.
                    bool offer = itemType.GetProperties().Where((p) => p.Name.Equals("OfferDtoForReport")).Any();
                    bool saleDocument = itemType.GetProperties().Where((p) => p.Name.Equals("SaleDocumentDtoForReport")).Any();
                    bool orderDocument = itemType.GetProperties().Where((p) => p.Name.Equals("OrderDocumentDtoForReport")).Any();
                    bool inventoryDocument = itemType.GetProperties().Where((p) => p.Name.Equals("InventoryDocumentDtoForReport")).Any();
                    if (offer)
                    {
                        reportName = (string)data[0].OfferDtoForReport.OfferNumberFromTemplate;
                    }
                    else if (saleDocument) {
                        reportName = (string)data[0].SaleDocumentDtoForReport.DocumentNumber;

                    }
                    else if (orderDocument)
                    {
                        reportName = (string)data[0].OrderDocumentDtoForReport.DocumentNumber;

                    }
                    else if (inventoryDocument)
                    {
                        reportName = (string)data[0].InventoryDocumentDtoForReport.DocumentNumber;
                    }
                    // Stops the preview from prompting for report parameter values.
                    report.RequestParameters = false;
                    using (ReportPrintTool printTool = new ReportPrintTool(report, false))
                    {
                        if (!string.IsNullOrEmpty(reportName))
                        {
                            // Slashes in document numbers become underscores, for example "12/A"
                            // becomes "12_A".
                            reportName = reportName.Replace("/", "_");
                            printTool.Report.Name = reportName;

                        }
                        printTool.ShowPreviewDialog();



                    }
                }
            }, dataSource);
        }

        private void WrapActionInDataSourceAssmebly(
            Action action, object dataSource)
        {
            // The data source must be a generic type, since its first type argument supplies the
            // assembly.
            assembly = dataSource.GetType().GetGenericArguments()[0].Assembly;
            // The handler is attached only for the duration of the action.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            action.Invoke();
            // A new delegate over the same target and method compares equal to the one added, so
            // this removes the earlier subscription.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }
        /// <summary>
        /// The template name and file stay empty and null unless the user saves at least once.
        /// After several saves, the last one wins.
        /// </summary>
        private ReportTemplate GetReportFromReportDesigner(XtraReport report)
        {
            byte[] file = null;
            string name = string.Empty;
            ReportDesigner designer = new ReportDesigner();
            designer.View = new ReportDesignerClassicView();
            // The report is opened as a new document only once the designer control is loaded.
            designer.Loaded += (object s, RoutedEventArgs e) =>
            {

                designer.NewDocument(report);
            };
            designer.DocumentSaved += (object sender, ReportDesignerDocumentEventArgs args) =>
            {
                // The saved document's source is treated as a file path and read back from disk.
                string path = args.Document.Source.ToString();
                file = System.IO.File.ReadAllBytes(path);
                name = System.IO.Path.GetFileNameWithoutExtension(path);
                
            };
            ReportDesignerHostControl reportDesignerHost = new ReportDesignerHostControl(designer);
            // ShowDialog blocks until the designer window closes, so the captured file and name
            // are final on return.
            shellNavigator.ShowDialog(reportDesignerHost, "Edytor raportów", PrilaDex.App.Interfaces.Enums.WindowLayoutType.Maximized);
            // The report is disposed here after the designer closes, so callers never receive it.
            report.Dispose();
            return new ReportTemplate { Name = name, ReportTemplateFile = file };
        }
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Only an exact full-name match returns the stored assembly. Returning null leaves the
            // request to other resolvers.
            if (assembly.FullName == args.Name)
            {
               
                return assembly;
            }
            return null;
        }
    }
}
