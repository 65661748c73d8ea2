namespace PrilaDex.Handel.BusinessLayer.Entities.ReportTemplates
{
    /// <summary>
    /// A report template: its name and the report definition file (.repx) as bytes, as the report
    /// designer saves it.
    /// </summary>
    public class ReportTemplate
    {
        public string Name { get; set; }

        public byte[] ReportTemplateFile { get; set; }
    }
}
