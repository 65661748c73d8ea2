/*
 * Two import switches: ImportByXML defaults to false, UseDispatcher to true.
 */
namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class KSeFInvoicesImportArgs
    {
        public bool ImportByXML { get; set; }
        public bool UseDispatcher { get; set; } = true;
    }
}
