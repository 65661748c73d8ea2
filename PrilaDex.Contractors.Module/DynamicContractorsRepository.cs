/*
 * Implements IDynamicContractorsRepository with a class that declares no members of its own.
 */
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Contractors.Module
{
    public class DynamicContractorsRepository : IDynamicContractorsRepository
    {
    }
}
