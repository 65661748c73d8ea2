/*
 * Lets documents expose an Id and set or read an optional catalog id.
 */
namespace PrilaDex.Handel.BusinessLayer.Entities.Documents {

    public interface IDocumentBase {
        int Id { get; }
        void SetCatalogId(int catalogId);
        int? GetCatalogId();
    }

}
