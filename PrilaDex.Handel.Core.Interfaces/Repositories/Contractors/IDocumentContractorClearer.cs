/*
 * Declares IDocumentContractorClearer with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.Core.Interfaces.Repositories.Contractors
{
    public interface IDocumentContractorClearer
    {
    }
}
