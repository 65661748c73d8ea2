namespace PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates
{
    /// <summary>
    /// A row of the document report templates list, the type the list's commands (open, new,
    /// remove, load, preview) are registered for.
    /// </summary>
    public class DocumentReportTemplate
    {
    }
}
