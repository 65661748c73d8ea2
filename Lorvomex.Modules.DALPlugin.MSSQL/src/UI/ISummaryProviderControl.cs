namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Wizard page that gives a text summary of what it was set to; AttachFirmWizard appends the
    /// summaries of its pages, one after another.
    /// </summary>
    public interface ISummaryProviderControl
    {
        /// <summary>
        /// Summary of the page, one or more lines.
        /// </summary>
        string Summary { get; }
    }
}
