/*
 * Checks contractor bank accounts in the tax payer registry. It covers all of one contractor's
 * accounts, one account with a bool and optional date result, or a batch of
 * contractor-id/account-string pairs. The signatures match
 * ISynchronizationInTaxPayerRegistryServiceCMN.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Subjects.Contractors;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface IContractorChecksUIServiceCMN
    {
        void CheckContractorBankAccountsInTaxPayerRegistry(int contractorId);
        Tuple<bool, DateTime?> CheckContractorBankAccountInTaxPayerRegistry(int contractorId, int accountId);
        IList<ContractorSynchronizationResultCMN<bool>> CheckContractorBankAccountsInTaxPayersRegistry(IList<KeyValuePair<int, string>> contractorIdAccountPairs);
    }
}
