/*
 * A generic interface over a type parameter T that declares no members.
 */
namespace PrilaDex.Handel.Interfaces.ViewModels.Documents
{
    public interface IDocumentContractorAndDeliveryDataViewModel<T>
    {
    }
}
