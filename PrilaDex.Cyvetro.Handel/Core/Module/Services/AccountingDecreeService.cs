/*
 * Implements IAccountingDecreeService with a class that declares no members of its own.
 */
using PrilaDex.Handel.Interfaces.Services.AccountingDecree;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class AccountingDecreeService : IAccountingDecreeService
    {
    }
}
