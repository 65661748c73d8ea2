// Stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms), which no registry here serves.
// Only the members Lorvomex.Common.UI calls. The viewer holds the report definition, parameters and data
// sources and renders nothing: it is a plain WinForms control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Report viewer control: holds a local or a server report; RefreshReport renders nothing.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly ServerReport serverReport = new ServerReport();

        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public ServerReport ServerReport
        {
            get { return serverReport; }
        }

        /// <summary>
        /// Texts of the toolbar and prompts (IReportViewerMessages, IReportViewerMessages2).
        /// </summary>
        public IReportViewerMessages Messages { get; set; }

        public event ReportErrorEventHandler ReportError;

        /// <summary>
        /// Processes the report again; the stand-in renders nothing.
        /// </summary>
        public void RefreshReport()
        {
        }

        protected virtual void OnReportError(ReportErrorEventArgs e)
        {
            ReportError?.Invoke(this, e);
        }
    }

    /// <summary>
    /// A report processed on the client: definition, subreport definitions, parameters and data sources.
    /// </summary>
    public class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly Dictionary<string, Stream> subreportDefinitions = new Dictionary<string, Stream>();
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string DisplayName { get; set; }

        public Stream ReportDefinition { get; private set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        public event SubreportProcessingEventHandler SubreportProcessing;

        public void LoadReportDefinition(Stream report)
        {
            ReportDefinition = report;
        }

        public void LoadSubreportDefinition(string reportName, Stream report)
        {
            subreportDefinitions[reportName] = report;
        }

        public void SetBasePermissionsForSandboxAppDomain(PermissionSet permissions)
        {
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                this.parameters.RemoveAll(p => p.Name == parameter.Name);
                this.parameters.Add(parameter);
            }
        }

        public void Refresh()
        {
        }
    }

    /// <summary>
    /// A report processed on a report server.
    /// </summary>
    public class ServerReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();
        private readonly ReportServerCredentials credentials = new ReportServerCredentials();

        public Uri ReportServerUrl { get; set; }

        public string ReportPath { get; set; }

        public ReportServerCredentials ReportServerCredentials
        {
            get { return credentials; }
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                this.parameters.RemoveAll(p => p.Name == parameter.Name);
                this.parameters.Add(parameter);
            }
        }

        public void Refresh()
        {
        }
    }

    public class ReportServerCredentials
    {
        public WindowsIdentity ImpersonationUser { get; set; }
    }

    /// <summary>
    /// Named parameter of a report with its values.
    /// </summary>
    public class ReportParameter
    {
        private readonly List<string> values = new List<string>();

        public ReportParameter(string name, string value)
        {
            Name = name;
            values.Add(value);
        }

        public string Name { get; set; }

        public IList<string> Values
        {
            get { return values; }
        }
    }

    /// <summary>
    /// Named data source of a report.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>
    /// Parameter of a report being processed (as a subreport sees it).
    /// </summary>
    public class ReportParameterInfo
    {
        public ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }

        public IList<string> Values { get; private set; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        public ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list)
        {
        }
    }

    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

    public class ReportErrorEventArgs : EventArgs
    {
        public ReportErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    /// <summary>
    /// Raised for each subreport; the handler adds the subreport's data sources.
    /// </summary>
    public class SubreportProcessingEventArgs : EventArgs
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        public SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
        }

        public string ReportPath { get; private set; }

        public ReportParameterInfoCollection Parameters { get; private set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }
    }
}
