/*
 * Registry checks with the same three signatures as IContractorChecksUIServiceCMN. They cover one
 * contractor's accounts, a single account returning a flag and an optional date, and a batch of
 * pairs.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Subjects.Contractors;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface ISynchronizationInTaxPayerRegistryServiceCMN
    {
        void CheckContractorBankAccountsInTaxPayerRegistry(int contractorId);
        Tuple<bool, DateTime?> CheckContractorBankAccountInTaxPayerRegistry(int contractorId, int accountId);
        IList<ContractorSynchronizationResultCMN<bool>> CheckContractorBankAccountsInTaxPayersRegistry(IList<KeyValuePair<int, string>> contractorIdAccountPairs);
    }
}
