/*
 * Declares ReportTemplateService as an IReportTemplateService implementation with an empty body.
 */
using PrilaDex.Handel.Interfaces.Services.Reports;

namespace PrilaDex.Handel.ApplicationLayer.Services.Reports
{
    public class ReportTemplateService : IReportTemplateService
    {
    }
}
