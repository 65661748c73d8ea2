/*
 * Declares a catalog type for foreign orders that adds nothing to CardIndexCatalog.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Interfaces.Entities;



    public class ForeignOrderCatalog : CardIndexCatalog
    {
    }

}
