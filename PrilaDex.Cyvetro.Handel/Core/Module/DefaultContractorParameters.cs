/*
 * Implements IDefaultContractorParameters with a class that declares no members of its own.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class DefaultContractorParameters : IDefaultContractorParameters
    {
    }
}
