/*
 * Declares InventoryDocumentCorrectionService, implementing the local
 * IInventoryDocumentCorrectionService, with no members.
 */
namespace PrilaDex.Handel.ApplicationLayer.Documents.Services
{
    public class InventoryDocumentCorrectionService : IInventoryDocumentCorrectionService
    {
    }
}
