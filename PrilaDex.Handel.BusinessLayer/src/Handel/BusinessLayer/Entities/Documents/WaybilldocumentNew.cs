/*
 * Wraps a single WaybillDocumentDTO in a Document property, which stays null until a caller
 * assigns it.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using PrilaDex.Common.Interfaces.Entities;
    using PrilaDex.Handel.BusinessLayer.DTO;

    public class WaybilldocumentNew
    {
        public WaybillDocumentDTO Document { get; set; }
    }
}
