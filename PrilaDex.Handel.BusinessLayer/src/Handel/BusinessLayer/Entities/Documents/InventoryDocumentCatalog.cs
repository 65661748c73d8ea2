using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    /// <summary>
    /// Документ за разчин.
    /// </summary>
    public class InventoryDocumentCatalog : CardIndexCatalog
    {
    }
}
