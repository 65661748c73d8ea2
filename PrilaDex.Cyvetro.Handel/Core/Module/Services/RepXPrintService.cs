/*
 * Declares RepXPrintService as an IRepXDocumentPrintService and adds no members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.RepX;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class RepXPrintService : IRepXDocumentPrintService
    {
    }
}
