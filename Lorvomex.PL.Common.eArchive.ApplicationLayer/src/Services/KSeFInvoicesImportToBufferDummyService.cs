/*
 * Implements the KSeF buffer-import interface with a method that does nothing, so any call has no
 * effect.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class KSeFInvoicesImportToBufferDummyService : IKSeFInvoicesImportToBufferService
    {
        public void ImportKSeFInvoicesToBuffer(KsefInvoices ksefInvoices, KSeFInvoicesImportArgs importArgs)
        {
        }
    }
}
