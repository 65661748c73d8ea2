/*
 * An interface with no members; implementing it requires no code.
 */
namespace PrilaDex.Handel.Interfaces.Navigation.Contractors
{
    public interface IContractorsNavigator
    {
    }
}
