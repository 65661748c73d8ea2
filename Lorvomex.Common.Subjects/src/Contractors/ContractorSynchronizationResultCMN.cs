/*
 * Generic result of a contractor synchronization, pairing the caller's data with bank-account
 * check details; every property stays settable after construction.
 */
using System;

namespace Lorvomex.Common.Subjects.Contractors
{
  public class ContractorSynchronizationResultCMN<TResultData>
  {
    public ContractorSynchronizationResultCMN(TResultData resultData, string bankAccountNumber, bool areNotCheckedTodayBankAccounts, DateTime? checkTime)
    {
      ResultData = resultData;
      BankAccountNumber = bankAccountNumber;
      AreNotCheckedTodayBankAccounts = areNotCheckedTodayBankAccounts;
      CheckTime = checkTime;
    }

    public TResultData ResultData { get; set; }
    public string BankAccountNumber { get; set; }
    public bool AreNotCheckedTodayBankAccounts { get; set; }
    /// <summary>
    /// Null when no check time is available.
    /// </summary>
    public DateTime? CheckTime { get; set; }
  }
}
