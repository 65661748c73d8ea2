/*
 * An interface with no members; implementing it requires no code.
 */
namespace PrilaDex.Handel.Interfaces.Services.Reports
{
    public interface IReportTemplateService
    {
    }
}
