/*
 * The class implements the classic report printing interface with an empty body.
 */
using PrilaDex.Handel.Interfaces.Metadata.Services;

namespace PrilaDex.Handel.ApplicationLayer.Services.Reports
{
    public class PrintClassicReportService : IPrintClassicReportService
    {
    }
}
