/*
 * Declares an interface with no members; implementers owe it nothing.
 */
namespace PrilaDex.Handel.Interfaces.Services.Contractors
{
    public interface IContractorGlnEoriService
    {
    }
}
