/*
 * The class implements the import and export interface with an empty body.
 */
using PrilaDex.Handel.Interfaces.Services;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    public class KsefInvoiceImportEksportService : IKsefInvoiceImportEksportService
    {
    }
}
