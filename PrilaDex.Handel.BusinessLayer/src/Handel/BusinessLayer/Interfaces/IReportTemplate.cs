/*
 * A read-only view of a stored report template, with the template file held as raw bytes.
 */
namespace PrilaDex.Handel.BusinessLayer.Interfaces
{
    public interface IReportTemplate
    {
        int Id { get; }
        string Name { get; }
        int Type { get; }
        bool Irremovable { get; }
        byte[] ReportTemplateFile { get; }
    }
}
