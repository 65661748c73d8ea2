using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Users;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Company bank accounts for electronic banking: the accounts are those of the company's bank accounts dictionary
    /// (FCompanyBankAccounts, "FromDict"); each account's electronic banking settings (bank system, folders of transfer
    /// and statement files) are kept in the company database's configuration store (FConfigDB, entry
    /// <see cref="ConfigName"/>), by the account's dictionary element.
    /// </summary>
    public static class FBankAccounts
    {
        /// <summary>
        /// Name of the configuration entry holding the accounts' electronic banking settings.
        /// </summary>
        public const string ConfigName = "PrilaDex.BankTransfer.BankAccounts";

        /// <summary>
        /// All accounts of the company's bank accounts dictionary with their settings.
        /// </summary>
        public static IResult GetAllBankAccountsFromDict(out IList<IBankAccount> bankAccounts)
        {
            CResult result = new CResult("FBankAccounts.GetAllBankAccountsFromDict");
            bankAccounts = new List<IBankAccount>();
            try
            {
                IList<IAccount> accounts;
                Dictionary<string, BankAccountSettings> settings;
                if (result.Check(FCompanyBankAccounts.GetAccounts(out accounts)).Success
                    && result.Check(LoadSettings(out settings)).Success)
                    bankAccounts = accounts.Select(a => (IBankAccount)new CBankAccount(a, SettingsOf(settings, a.Element))).ToList();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The account of the dictionary element; null when there is none.
        /// </summary>
        public static IResult GetBankAccountByIdFromDict(IIdentifier elementId, out IBankAccount bankAccount)
        {
            CResult result = new CResult("FBankAccounts.GetBankAccountByIdFromDict");
            bankAccount = null;
            try
            {
                IAccount account;
                Dictionary<string, BankAccountSettings> settings;
                if (result.Check(FCompanyBankAccounts.GetAccountByElementId(elementId, out account)).Success && account != null
                    && result.Check(LoadSettings(out settings)).Success)
                    bankAccount = new CBankAccount(account, SettingsOf(settings, account.Element));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The dictionary account of the name (letter case and surrounding spaces aside); null when there is none.
        /// </summary>
        public static IResult GetBankAccountByNameFromDict(string accountName, out IBankAccount bankAccount)
        {
            string name = (accountName ?? string.Empty).Trim();
            return FindInDict("FBankAccounts.GetBankAccountByNameFromDict",
                a => String.Equals((a.AccountName ?? string.Empty).Trim(), name, StringComparison.CurrentCultureIgnoreCase),
                out bankAccount);
        }

        /// <summary>
        /// The dictionary account of the number (separators aside); null when there is none.
        /// </summary>
        public static IResult GetBankAccountByAccountNoFromDict(string accountNo, out IBankAccount bankAccount)
        {
            string number = FBankingInfos.UndecorateAccountNo(accountNo) ?? string.Empty;
            return FindInDict("FBankAccounts.GetBankAccountByAccountNoFromDict",
                a => String.Equals(FBankingInfos.UndecorateAccountNo(a.AccountNo) ?? string.Empty, number, StringComparison.OrdinalIgnoreCase),
                out bankAccount);
        }

        /// <summary>
        /// The company's default bank account: the dictionary account used as the default account of the company's
        /// data (FCompany); null when none is.
        /// </summary>
        public static IResult GetDefaultBankAccount(out IBankAccount bankAccount)
        {
            CResult result = new CResult("FBankAccounts.GetDefaultBankAccount");
            bankAccount = null;
            try
            {
                IList<IBankAccount> all;
                if (result.Check(GetAllBankAccountsFromDict(out all)).Error)
                    return result;
                foreach (IBankAccount account in all)
                {
                    if (account.Element == null || CIdentifier.IsNullOrEmpty(account.Element.Id))
                        continue;
                    bool used;
                    if (result.Check(FCompany.IsElementUsedAsDefaultCompanyDataAccount(account.Element.Id, out used)).Error)
                        return result;
                    if (used)
                    {
                        bankAccount = account;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The dictionary accounts marked as electronic.
        /// </summary>
        public static IResult GetAllElectronicBankAccounts(out IList<IBankAccount> bankAccounts)
        {
            CResult result = new CResult("FBankAccounts.GetAllElectronicBankAccounts");
            IList<IBankAccount> all;
            result.Check(GetAllBankAccountsFromDict(out all));
            bankAccounts = all.Where(a => a.Electronic).ToList();
            return result;
        }

        /// <summary>
        /// The company's accounts, one per account number (the company data's accounts are the elements of the
        /// company's bank accounts dictionary), with their settings.
        /// </summary>
        public static IResult GetBankAccountsByAccountNoFromAllCompanyData(out IList<IBankAccount> bankAccounts)
        {
            CResult result = new CResult("FBankAccounts.GetBankAccountsByAccountNoFromAllCompanyData");
            IList<IBankAccount> all;
            result.Check(GetAllBankAccountsFromDict(out all));
            bankAccounts = all
                .GroupBy(a => FBankingInfos.UndecorateAccountNo(a.AccountNo) ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                .Select(g => g.First())
                .ToList();
            return result;
        }

        /// <summary>
        /// Whether the logged-in user has access to the account (the bank accounts access operation of
        /// FCompanyBankAccounts on the account's dictionary element). No user or an account not in the dictionary
        /// gives no access.
        /// </summary>
        public static IResult VerifyAccessToBankAcount(IBankAccount bankAccount, out bool hasAccess)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankAccounts.VerifyAccessToBankAcount", new CParamValidator("bankAccount", bankAccount));
            hasAccess = false;
            if (result.Error)
                return result;
            try
            {
                if (bankAccount.Element == null || CIdentifier.IsNullOrEmpty(bankAccount.Element.Id))
                    return result;

                IIdentifier userId;
                if (!result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out userId)).Success || CIdentifier.IsNullOrEmpty(userId))
                    return result;

                result.Check(FPermissions.VerifyAccessToElement(userId, bankAccount.Element.Id,
                    new CIdentifier(FCompanyBankAccounts.BankAccountsAccessOperationGuid), out hasAccess));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Whether the logged-in user has access to the dictionary account of the number; with activeOnly an inactive
        /// account, with electronicOnly an account that is not electronic, gives no access.
        /// </summary>
        public static IResult VerifyAccessToBankAcount(string accountNo, bool activeOnly, bool electronicOnly, out bool hasAccess)
        {
            CResult result = new CResult("FBankAccounts.VerifyAccessToBankAcount");
            hasAccess = false;
            IBankAccount bankAccount;
            if (!result.Check(GetBankAccountByAccountNoFromDict(accountNo, out bankAccount)).Success || bankAccount == null)
                return result;
            if ((activeOnly && !bankAccount.Active) || (electronicOnly && !bankAccount.Electronic))
                return result;
            result.Check(VerifyAccessToBankAcount(bankAccount, out hasAccess));
            return result;
        }

        /// <summary>
        /// Whether the format can carry transfers in the account's currency; without a format nothing limits it.
        /// </summary>
        public static bool IsAccountCurrencySupportedByPlugin(IBankAccount bankAccount, IBankFormat bankFormat)
        {
            if (bankAccount == null || bankFormat == null)
                return true;
            return bankFormat.IsCurrencySupported(bankAccount.Currency);
        }

        /// <summary>
        /// Saves the account in the company's bank accounts dictionary (a new one gets its element there) and its
        /// electronic banking settings, in one transaction.
        /// </summary>
        public static IResult SaveBankAccount(IBankAccount bankAccount)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankAccounts.SaveBankAccount", new CParamValidator("bankAccount", bankAccount));
            if (result.Error)
                return result;
            try
            {
                using (TransScope ts = new TransScope())
                {
                    if (result.Check(FCompanyBankAccounts.SaveAccount(bankAccount)).Error)
                        return result;
                    if (CIdentifier.IsNullOrEmpty(bankAccount.Id))
                        bankAccount.Id = bankAccount.Element.Id;

                    Dictionary<string, BankAccountSettings> settings;
                    bool stored;
                    if (result.Check(LoadSettings(out settings, out stored)).Error)
                        return result;
                    settings[KeyOf(bankAccount.Element.Id)] = new BankAccountSettings
                    {
                        BankSystemGuid = bankAccount.BankSystemGuid,
                        TransfersFolder = bankAccount.TransfersFolder,
                        StatementsFolder = bankAccount.StatementsFolder
                    };
                    if (result.Check(FConfigDB.SaveData(ConfigName, settings, !stored)).Success)
                        ts.Complete();
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Removes the account (its dictionary element) and its electronic banking settings, in one transaction.
        /// </summary>
        public static IResult RemoveBankAccount(IIdentifier id)
        {
            CResult result = EVRIVIKParamsValidator.Validate("FBankAccounts.RemoveBankAccount", new CParamValidator("id", id));
            if (result.Error)
                return result;
            try
            {
                using (TransScope ts = new TransScope())
                {
                    if (result.Check(FCompanyBankAccounts.RemoveAccount(id)).Error)
                        return result;

                    Dictionary<string, BankAccountSettings> settings;
                    bool stored;
                    if (result.Check(LoadSettings(out settings, out stored)).Error)
                        return result;
                    if (stored && settings.Remove(KeyOf(id)))
                        result.Check(FConfigDB.SaveData(ConfigName, settings, false));
                    if (result.Success)
                        ts.Complete();
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The elements of the documents system's account dimensions (a transfer's client account, a statement's
        /// account number): the elements of the company's bank accounts dictionary, one per account.
        /// </summary>
        public static IResult Registration_GetElementsForAccountDimension(out IList<Lorvomex.Common.StructTree.Struct.IElement> elements)
        {
            CResult result = new CResult("FBankAccounts.Registration_GetElementsForAccountDimension");
            IList<IBankAccount> all;
            result.Check(GetAllBankAccountsFromDict(out all));
            elements = all.Where(a => a.Element != null).Select(a => a.Element).ToList();
            return result;
        }

        private static IResult FindInDict(string name, Func<IBankAccount, bool> match, out IBankAccount bankAccount)
        {
            CResult result = new CResult(name);
            IList<IBankAccount> all;
            result.Check(GetAllBankAccountsFromDict(out all));
            bankAccount = all.FirstOrDefault(match);
            return result;
        }

        private static string KeyOf(IIdentifier elementId)
        {
            return elementId.GuidId != Guid.Empty ? elementId.GuidId.ToString() : elementId.IntId.ToString();
        }

        private static BankAccountSettings SettingsOf(Dictionary<string, BankAccountSettings> settings, Lorvomex.Common.StructTree.Struct.IElement element)
        {
            BankAccountSettings found = null;
            if (element != null && !CIdentifier.IsNullOrEmpty(element.Id))
                settings.TryGetValue(KeyOf(element.Id), out found);
            return found;
        }

        private static IResult LoadSettings(out Dictionary<string, BankAccountSettings> settings)
        {
            bool stored;
            return LoadSettings(out settings, out stored);
        }

        private static IResult LoadSettings(out Dictionary<string, BankAccountSettings> settings, out bool stored)
        {
            CResult result = new CResult("FBankAccounts.LoadSettings");
            Dictionary<string, BankAccountSettings> data;
            result.Check(FConfigDB.LoadData(ConfigName, out data));
            stored = data != null;
            settings = data ?? new Dictionary<string, BankAccountSettings>();
            return result;
        }
    }
}
