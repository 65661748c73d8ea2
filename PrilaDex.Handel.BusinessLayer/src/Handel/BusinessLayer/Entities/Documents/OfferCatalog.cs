using PrilaDex.Common.Interfaces.Entities;


namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    /// <summary>
    /// Оферта.
    /// </summary>
    public class OfferCatalog : CardIndexCatalog
    {
    }
}
