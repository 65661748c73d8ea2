/*
 * The print class implements its interface and has no fields or methods.
 */
using PrilaDex.Handel.Interfaces.Services.KSeF;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    public class KsefPrintService : IKsefPrintService
    {
    }
}
