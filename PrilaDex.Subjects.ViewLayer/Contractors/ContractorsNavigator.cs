/*
 * Implements IContractorsNavigator with no members or logic of its own.
 */
using PrilaDex.Handel.Interfaces.Navigation.Contractors;

namespace PrilaDex.Subjects.ViewLayer.Contractors
{
    public class ContractorsNavigator : IContractorsNavigator
    {
    }
}
