/*
 * Declares an interface with no members; implementing it requires no code.
 */
namespace PrilaDex.Handel.Interfaces.Repositories.Contractors
{
    public interface IContractorBankAccountRepository
    {
    }
}
