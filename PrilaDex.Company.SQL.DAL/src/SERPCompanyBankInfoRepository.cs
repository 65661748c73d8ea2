/*
 * Converts the company's bank accounts between the BankAccount DTO and IAccount elements so they
 * can be listed, read, added, changed and removed. Every read maps IAccount values through
 * GetBankAccount, which also asks FCompany whether the account is the default company account.
 * Every write builds or fetches an IAccount, copies the DTO fields onto it and passes it to
 * FCompanyBankAccounts.SaveAccount. Lookups and removal identify an account only by its integer
 * Id, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.SQL.DAL;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Company;

namespace PrilaDex.Company.SQL.DAL
{
    /// <summary>
    /// Maps the firm's bank accounts between BankAccount and IAccount; every data-layer call goes
    /// through EVRIVIKUtility.Verify.
    /// </summary>
    public class SERPCompanyBankInfoRepository : ICompanyBankInfoRepository
    {
        #region ICompanyBankInfoRepository

        #region GetCompanyBankAccounts
        public IList<BankAccount> GetCompanyBankAccounts()
        {
            IList<IAccount> accountList;
            EVRIVIKUtility.Verify(FCompanyBankAccounts.GetAccounts(out accountList));

            // The result keeps the count and order of the data layer's list, so an empty list maps
            // to an empty result.
            return accountList.Select(x => GetBankAccount(x)).ToList();
        }
        #endregion

        #region GetCompanyBankAccount
        public BankAccount GetCompanyBankAccount(int bankAccountId)
        {
            IAccount account;
            // Accounts are looked up by integer Id only; the Guid part is passed as Guid.Empty.
            EVRIVIKUtility.Verify(FCompanyBankAccounts.GetAccountByElementId(new CIdentifier(bankAccountId, Guid.Empty), out account));

            // The returned DTO already carries IsDefault, since GetBankAccount looks it up.
            return GetBankAccount(account);
        }
        #endregion

        #region AddCompanyBankAccount
        public void AddCompanyBankAccount(BankAccount bankAccount)
        {
            // Name, bank name and number go through the constructor; unlike
            // SERPCompanyRepository.ModifyCompanyData, a null BankName is passed on unchanged
            // rather than turned into an empty string.
            IAccount newElement = new CAccount(bankAccount.AccountName, bankAccount.BankName, bankAccount.AccountNo)
            {
                Currency = bankAccount.Currency,
                Active = bankAccount.IsActive,
                Description = bankAccount.Description,
                VatAccount = bankAccount.IsVatAccount,
                Electronic = bankAccount.IsElectronic,
                SWIFT_BIC = bankAccount.Swift_Bic,
            };

            EVRIVIKUtility.Verify(FCompanyBankAccounts.SaveAccount(newElement));
            // Id and Guid are copied back only after the save, since the element's identifiers are
            // assigned by it.
            bankAccount.Id = newElement.Element.Id.IntId;
            bankAccount.Guid = newElement.Element.Id.GuidId;
        }
        #endregion

        #region ModifyCompanyBankAccount
        public void ModifyCompanyBankAccount(BankAccount bankAccount)
        {
            IAccount element;
            // The stored account is fetched and overwritten field by field, so any IAccount
            // property not copied below keeps its stored value.
            EVRIVIKUtility.Verify(FCompanyBankAccounts.GetAccountByElementId(new CIdentifier(bankAccount.Id, Guid.Empty), out element));

            element.AccountName = bankAccount.AccountName;
            element.AccountNo = bankAccount.AccountNo;
            element.Currency = bankAccount.Currency;
            element.Active = bankAccount.IsActive;
            // Like AddCompanyBankAccount, this also writes VatAccount.
            element.VatAccount = bankAccount.IsVatAccount;
            element.BankName = bankAccount.BankName;
            element.Description = bankAccount.Description;
            element.Electronic = bankAccount.IsElectronic;
            element.SWIFT_BIC = bankAccount.Swift_Bic;

            EVRIVIKUtility.Verify(FCompanyBankAccounts.SaveAccount(element));
        }
        #endregion

        #region RemoveCompanyBankAccount
        public void RemoveCompanyBankAccount(BankAccount bankAccount)
        {
            // Only bankAccount.Id is used to identify the account; the DTO's Guid and other fields
            // play no part in the removal.
            EVRIVIKUtility.Verify(FCompanyBankAccounts.RemoveAccount(new CIdentifier(bankAccount.Id, Guid.Empty)));
        }
        #endregion
        #endregion

        #region Tools

        #region GetBankAccount
        private BankAccount GetBankAccount(IAccount account)
        {
            // Id and Guid come from account.Id, while the default check below uses
            // account.Element.Id, a separate identifier on the element.
            var result = new BankAccount()
            {
                Id = account.Id.IntId,
                Guid = account.Id.GuidId,
                AccountName = account.AccountName,
                AccountNo = account.AccountNo,
                Currency = account.Currency,
                BankName = account.BankName,
                Description = account.Description,
                Swift_Bic = account.SWIFT_BIC,
                IsActive = account.Active,
                IsVatAccount = account.VatAccount,
                IsElectronic = account.Electronic
            };

            var isDefault = false;
            // Each mapped account costs one extra call to learn whether it is the default company
            // account.
            EVRIVIKUtility.Verify(FCompany.IsElementUsedAsDefaultCompanyDataAccount(account.Element.Id, out isDefault));

            // IsDefault is set after the initializer because its value comes from the call above.
            result.IsDefault = isDefault;

            return result;
        }
        #endregion

        #endregion
    }
}
