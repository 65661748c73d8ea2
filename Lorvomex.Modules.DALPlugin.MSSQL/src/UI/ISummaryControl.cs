namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Wizard page that shows the summary of the wizard: on showing it, AttachFirmWizard hands it the
    /// summaries of its pages (ISummaryProviderControl), one line each.
    /// </summary>
    public interface ISummaryControl
    {
        /// <summary>
        /// Summary to show.
        /// </summary>
        string Summary { set; }
    }
}
