/*
 * Writes a KsefInvoices set to an XML file and returns a string.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKSeFInvoicesXmlRepository
    {
        string SaveInvoicesToXmlFile(KsefInvoices invoices);
    }
}
