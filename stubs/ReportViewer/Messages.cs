// Stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms), which no registry here serves.
// Only the members Lorvomex.Common.UI calls. The viewer holds the report definition, parameters and data
// sources and renders nothing: it is a plain WinForms control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Declares the viewer's processing mode and the two interfaces through which a host supplies
    /// toolbar and prompt texts. The stubbed ReportViewer only stores its Messages object, unlike
    /// the real viewer, which shows these texts on its toolbar and prompts.
    /// </summary>
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    /// <summary>
    /// Texts of the viewer's toolbar and prompts, supplied by the host.
    /// </summary>
    public interface IReportViewerMessages
    {
        string BackButtonToolTip { get; }
        string BackMenuItemText { get; }
        string ChangeCredentialsText { get; }
        string CurrentPageTextBoxToolTip { get; }
        string DocumentMapButtonToolTip { get; }
        string DocumentMapMenuItemText { get; }
        string ExportButtonToolTip { get; }
        string ExportMenuItemText { get; }
        string FalseValueText { get; }
        string FindButtonText { get; }
        string FindButtonToolTip { get; }
        string FindNextButtonText { get; }
        string FindNextButtonToolTip { get; }
        string FirstPageButtonToolTip { get; }
        string LastPageButtonToolTip { get; }
        string NextPageButtonToolTip { get; }
        string NoMoreMatches { get; }
        string NullCheckBoxText { get; }
        string NullCheckBoxToolTip { get; }
        string NullValueText { get; }
        string PageOf { get; }
        string PageSetupButtonToolTip { get; }
        string PageSetupMenuItemText { get; }
        string ParameterAreaButtonToolTip { get; }
        string PasswordPrompt { get; }
        string PreviousPageButtonToolTip { get; }
        string PrintButtonToolTip { get; }
        string PrintLayoutButtonToolTip { get; }
        string PrintLayoutMenuItemText { get; }
        string PrintMenuItemText { get; }
        string ProgressText { get; }
        string RefreshButtonToolTip { get; }
        string RefreshMenuItemText { get; }
        string SearchTextBoxToolTip { get; }
        string SelectAValue { get; }
        string SelectAll { get; }
        string StopButtonToolTip { get; }
        string StopMenuItemText { get; }
        string TextNotFound { get; }
        string TotalPagesToolTip { get; }
        string TrueValueText { get; }
        string UserNamePrompt { get; }
        string ViewReportButtonText { get; }
        string ViewReportButtonToolTip { get; }
        string ZoomControlToolTip { get; }
        string ZoomMenuItemText { get; }
        string ZoomToPageWidth { get; }
        string ZoomToWholePage { get; }
    }

    /// <summary>
    /// Further texts of the viewer's toolbar and prompts.
    /// </summary>
    public interface IReportViewerMessages2
    {
        string AllFilesFilter { get; }
        string DateToolTip { get; }
        string ExportErrorTitle { get; }
        string FloatToolTip { get; }
        string HyperlinkErrorTitle { get; }
        string IntToolTip { get; }
        string MessageBoxTitle { get; }
        string ProcessingStopped { get; }
        string PromptAreaErrorTitle { get; }
        string StringToolTip { get; }
    }
}
