using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Reporting.WinForms;
using Lorvomex.Common.UI.Platform;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Security.Principal;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Hosts a ReportViewer that shows either a local report template with parameters, data and
	/// subreports, or a report from a report server.
	/// </summary>
	public class DaltedorReportControl : DaltedorUIControl
	{
		protected Microsoft.Reporting.WinForms.ReportViewer reportViewer;
		protected ICollection<SubReport> subReports;

		#region Constructors

		public DaltedorReportControl()
		{
			InitializeComponent();
			reportViewer.ReportError += new ReportErrorEventHandler(reportViewer_ReportError);
		}
		#endregion

		#region Initialization

		private void InitializeComponent()
		{
			this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(0, 0);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.Size = new System.Drawing.Size(402, 458);
			this.reportViewer.TabIndex = 0;
			// 
			// DaltedorReportControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.reportViewer);
			this.Name = "DaltedorReportControl";
			this.Size = new System.Drawing.Size(402, 458);
			this.ResumeLayout(false);

		}

		#endregion

		#region Report control methods

		/// <summary>
		/// Sets up a local report inside the DaltedorReportControl.
		/// Creates a predefined report instance and fills it with the data given in the 'data' stream.
		/// </summary>
		/// <param name="reportData">A stream containing report template</param>
		/// <param name="parametersAndDataSources">Collection of the report's queries or parameters.
		/// The collection may also contain subreports and their queries.
		/// The collection is passed directly to the report control without translating it to the SDCs own format.</param>
		public void ApplyReport(Stream reportData, ICollection<ReportParameter> parametersAndDataSources)
		{
			// Reports loaded without a name get this fixed display name.
			ApplyReport("RaportBezNazwy", reportData, parametersAndDataSources);
		}

		/// <summary>
		/// Sets up a local report inside the DaltedorReportControl.
		/// Creates a predefined report instance and fills it with the data given in the 'data' stream.
		/// </summary>
		/// <param name="reportName">The display name for the report.</param>
		/// <param name="reportData">A stream containing report template</param>
		/// <param name="parametersAndDataSources">Collection of the report's queries or parameters.
		/// The collection may also contain subreports and their queries.
		/// The collection is passed directly to the report control without translating it to the SDCs own format.</param>
		public void ApplyReport(string reportName, Stream reportData, ICollection<ReportParameter> parametersAndDataSources)
		{
			// Local mode is set before the definition is loaded, since the definition goes to
			// LocalReport.
			reportViewer.ProcessingMode = ProcessingMode.Local;

			reportViewer.LocalReport.LoadReportDefinition(reportData);

			// The sandbox for report expressions is given execution permission only.
			PermissionSet permissions = new PermissionSet(PermissionState.None);
			permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.Execution));
			reportViewer.LocalReport.SetBasePermissionsForSandboxAppDomain(permissions);

			// Parameters and data sources come from one collection: ReportDataSource items become
			// data sources, every other item becomes a parameter.
			if (parametersAndDataSources != null && parametersAndDataSources.Count > 0)
			{
				reportViewer.LocalReport.SetParameters(_MakeTargetEngineParameters(parametersAndDataSources));
				_SetDataSources(_MakeTargetEngineDataSources(parametersAndDataSources));
			}

			reportViewer.Messages = new CustomMessages();
			reportViewer.LocalReport.DisplayName = reportName;
			reportViewer.LocalReport.Refresh();
			reportViewer.RefreshReport();
		}

		/// <summary>
		/// Sets up a local report inside the DaltedorReportControl.
		/// Creates a predefined report instance and fills it with the data given in the 'data' stream.
		/// </summary>
		/// <param name="reportName">The display name for the report.</param>
		/// <param name="reportData">A stream containing report template</param>
		/// <param name="parametersAndDataSources">Collection of the report's queries or parameters.
		/// The collection may also contain subreports and their queries.
		/// The collection is passed directly to the report control without translating it to the SDCs own format.</param>
		/// <param name="subReports">A collection of subreport specifications</param>
		public void ApplyReport(string reportName, Stream reportData, ICollection<ReportParameter> parametersAndDataSources, ICollection<SubReport> subReports)
		{
			// Subreports are stored so the SubreportProcessing callback can match them by name
			// later.
			this.subReports = subReports;
			// The handler is detached before attaching, so it runs once per subreport even when
			// this overload is called repeatedly.
			reportViewer.LocalReport.SubreportProcessing -= new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
			reportViewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
			// A null subReports collection throws here.
			foreach (var subReport in subReports)
			{
				reportViewer.LocalReport.LoadSubreportDefinition(subReport.Name, subReport.Data);
			}
			ApplyReport(reportName, reportData, parametersAndDataSources);
		}

		/// <summary>
		/// Displays an external report to embedded in the DaltedorReportControl.
		/// </summary>
		/// <param name="reportServerUrl">Url that is a report server's virtual directory. Used by the control to find the report.</param>
		/// <param name="reportPath">
		/// <para>The path to the embedded report. '/' slash character denotes report server root directory.</para>
		/// <para>An absolute part of the path should be used, e.g. "/ReportProject/Report1".</para>
		/// </param>
		/// <param name="parameters">
		/// Optional report parameters list. To use this parameter pass null value or call the method without parameters.
		/// An IReportViewerMessages interface implementation is used to intercept control's operator messages.
		/// </param>
		public void DisplayRemoteReport(string reportServerUrl, string reportPath, params Microsoft.Reporting.WinForms.ReportParameter[] parameters)
		{
			reportViewer.ProcessingMode = ProcessingMode.Remote;
			reportViewer.ServerReport.ReportServerUrl = new Uri(reportServerUrl);
			reportViewer.ServerReport.ReportPath = reportPath;
			reportViewer.ServerReport.ReportServerCredentials.ImpersonationUser = WindowsIdentity.GetCurrent();
			reportViewer.Messages = new CustomMessages();
			// Parameters are set after the path is assigned, because they belong to the report at
			// that path.
			if (parameters != null)
				reportViewer.ServerReport.SetParameters(parameters);
			// The constructor already attached this handler, so after this call it runs at least
			// twice per error.
			reportViewer.ReportError += new ReportErrorEventHandler(reportViewer_ReportError);

			reportViewer.ServerReport.Refresh();
			reportViewer.RefreshReport();
		}
		#endregion

		#region ReportViewer event handlers
		private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
		}

		void reportViewer_ReportError(object sender, ReportErrorEventArgs e)
		{
		}

		/// <summary>
		/// Subreport callback. 
		/// Command client-side code to run a subreport query and fill it with data.
		/// </summary>
		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// find corresponding subreports
			var matchingSubreports = subReports.Where(s => s.Name == e.ReportPath);

			// if this subreport does NOT have an ID, then just add its DataSources to the subreport's list
			if (matchingSubreports.Count() == 1 && matchingSubreports.First().DataSources != null)
				foreach (var ds in _MakeTargetEngineDataSources(matchingSubreports.First().DataSources))
					e.DataSources.Add(ds);
			else
				foreach (var subReport in matchingSubreports)
				{
					// check if it has an ID set
					if (subReport.ID != null && subReport.ID.Name != null && subReport.ID.Value != null)
					{
						// check the corresponding parameter value
						// if the subreport parameter value matches parent subreport's parameter
						// then add the subreport's DataSources
						ReportParameterInfo param = e.Parameters.FirstOrDefault(p => p.Name == subReport.ID.Name);
						if (param != null && param.Values != null && param.Values.Contains(subReport.ID.Value))
						{
							// assign its corresponding DataSources
							foreach (var ds in _MakeTargetEngineDataSources(subReport.DataSources))
								e.DataSources.Add(ds);
						}
					}
				}
		}

		#endregion

		#region Various public methods
		/// <summary>
		/// Opens a stream to a report embedded as a resource in a given assembly.
		/// </summary>
		public static Stream GetStreamFromResource(Assembly resourceAssembly, string resourceName)
		{
			// Returns null when the assembly has no resource with this name.
			return resourceAssembly.GetManifestResourceStream(resourceName);
		}

		#endregion

		#region Report datasource filling subroutines

		private void _SetDataSources(ICollection<Microsoft.Reporting.WinForms.ReportDataSource> dataSources)
		{
			// Clearing first keeps data sources from a previously applied report from remaining in
			// the viewer.
			reportViewer.LocalReport.DataSources.Clear();
			foreach (Microsoft.Reporting.WinForms.ReportDataSource ds in dataSources)
			{
				reportViewer.LocalReport.DataSources.Add(ds);
			}
		}

		#endregion

		private ICollection<Microsoft.Reporting.WinForms.ReportDataSource> _MakeTargetEngineDataSources(ICollection<ReportParameter> parameters)
		{
			List<Microsoft.Reporting.WinForms.ReportDataSource> result = new List<Microsoft.Reporting.WinForms.ReportDataSource>();

			foreach (ReportParameter param in parameters)
			{
				if (param is ReportDataSource)
				{
					// The value is handed to the report engine as is; it is not converted.
					result.Add(new Microsoft.Reporting.WinForms.ReportDataSource(param.Name, param.Value));
				}
			}

			return result;
		}

		private ICollection<Microsoft.Reporting.WinForms.ReportParameter> _MakeTargetEngineParameters(ICollection<ReportParameter> parameters)
		{
			List<Microsoft.Reporting.WinForms.ReportParameter> result = new List<Microsoft.Reporting.WinForms.ReportParameter>();

			foreach (ReportParameter param in parameters)
			{
				if (param is ReportDataSource == false)
				{
					// Every parameter value is turned into its string form; a null value throws
					// here.
					result.Add(new Microsoft.Reporting.WinForms.ReportParameter(param.Name, param.Value.ToString()));
				}
			}

			return result;
		}
	}
}
