/*
 * Reads, saves, validates, compares and removes banking infos. A banking info is one BankingInfos
 * row, whose MainAccount column holds the main account's Guid as text, plus the Accounts rows that
 * point to it through BankingInfosGuid. The public methods check their parameters, often call
 * Initialize (once per session, under a per-session lock), run DAL requests, and turn exceptions
 * into entries of the returned result. SaveBankingInfo writes the header row first, then
 * _SyncAccounts reconciles the account rows, and only then is the main account resolved and
 * stored. Reads rebuild the accounts through _GetAccounts and choose the main one by Guid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    /// <summary>
    /// Dostęp do danych informacji bankowych osób, kontrahentów i firmy: wiersz BankingInfos (z odwołaniem
    /// MainAccount do Guid rachunku głównego) i jego rachunki w tabeli Accounts (BankingInfosGuid). Rachunek
    /// powiązany z elementem słownika (np. rachunek firmy w słowniku FCompanyBankAccounts) pamięta jego ElementId.
    /// </summary>
    public static partial class FBankingInfos
    {
        /// <summary>
        /// Guid słownika walut (elementy: skrót waluty jako Shortcut). Wartość nadana raz w tym kodzie:
        /// kod pierwszego wydania jej nie zawiera.
        /// </summary>
        public static readonly Guid CurrenciesDictGuid = new Guid("{6B1F0C52-8E37-4A9D-B3C4-27D95E0A41F8}");

        /// <summary>
        /// Per-session state, kept in the current session under the class name. Its only content is
        /// the initialization flag.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// This one object is both the lock target and the flag, so the check and set in
            /// Initialize and the reset in Deinitialize are serialized within one session.
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);
        }

        /// <summary>
        /// Creates the session data on first access and stores it in the session, so later calls in
        /// the same session get the same instance and therefore the same flag.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(FBankingInfos).Name;
                CSessionData res = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (res == null)
                {
                    res = new CSessionData();
                    FCommonServer.CurrentSession[key] = res;
                }
                return res;
            }
        }

        public static void StaticConstruct()
        {
        }

        /// <summary>
        /// Przygotowuje podsystem w sesji: elementy i słowniki (rachunki mogą być elementami słownika).
        /// Tabele BankingInfos i Accounts rejestruje DSSubjects (FContacts).
        /// </summary>
        public static IResult Initialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.Initialize);
            try
            {
                // The check and both initializer calls happen under the lock, so two concurrent
                // calls in one session cannot both run the initializers.
                lock (SessionData.Initialized)
                {
                    // When the flag is already set, the method returns the validation result and
                    // does not call the element and dictionary initializers again.
                    if (SessionData.Initialized)
                        return res;

                    // Elements are initialized before dictionaries.
                    res.CheckAndVerify(FElements.Initialize());
                    res.CheckAndVerify(FDicts.Initialize());

                    // The flag is set only when both steps succeeded, so a failed attempt is
                    // repeated on the next call instead of being remembered as done.
                    if (res.Success)
                        SessionData.Initialized.State = true;
                }
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        public static IResult Deinitialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.Deinitialize);
            try
            {
                lock (SessionData.Initialized)
                {
                    // Only the flag is cleared and nothing is torn down, so the next Initialize
                    // runs the element and dictionary initializers again.
                    SessionData.Initialized.State = false;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #region Install / Upgrade

        /// <summary>Nazwa i skrót słownika walut.</summary>
        public const string CurrenciesDictName = "Waluty";

        /// <summary>Instaluje słownik walut z walutą krajową.</summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult res = new CResult(FBankingInfosResource.Install);
            try
            {
                // The dictionary is installed only when the target version is at least
                // FirstCommonDatabaseVersion. For lower targets Install returns success without
                // doing anything.
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                    res.CheckAndVerify(_InstallCurrenciesDict());
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>Baza bez słownika walut dostaje go przy uaktualnieniu.</summary>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            CResult res = new CResult("FBankingInfos.Upgrade");
            try
            {
                // Runs only when the module is upgraded to its latest version. The existence check
                // by the fixed Guid means that repeated upgrades never create a second currencies
                // dictionary.
                if (upgradeParams.UpgradingModuleToLatestVersion)
                {
                    IDict dict;
                    // Only the out value is inspected, so any lookup that leaves the dictionary
                    // null leads to installing it.
                    new CResult(FDicts.GetDict(new CIdentifier(CurrenciesDictGuid), out dict));
                    if (dict == null)
                        res.CheckAndVerify(_InstallCurrenciesDict());
                }
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Creates the currencies dictionary under the fixed CurrenciesDictGuid, which Upgrade uses
        /// to detect it. It then adds one active element whose shortcut is PlnShorcut. The
        /// dictionary is saved before the element is created, because the element's ElementKind is
        /// set to the dictionary's Id.
        /// </summary>
        private static IResult _InstallCurrenciesDict()
        {
            CResult res = new CResult("FBankingInfos._InstallCurrenciesDict");
            IDict dict;
            res.CheckAndVerify(FDicts.NewDict(out dict));
            dict.Id.GuidId = CurrenciesDictGuid;
            dict.Shortcut = CurrenciesDictName;
            dict.Name = CurrenciesDictName;
            dict.Owner = "CMN";
            res.CheckAndVerify(FDicts.SaveDict(dict));

            IElement pln;
            res.CheckAndVerify(FElements.NewElement(out pln));
            pln.Active = true;
            pln.ElementKind = dict.Id;
            pln.Shortcut = PlnShorcut;
            pln.Title = "Złoty polski";
            pln.AccountNo = String.Empty;
            res.CheckAndVerify(FElements.SaveElement(pln));
            return res;
        }

        #endregion

        #region New / Get / Exists

        /// <summary>
        /// Builds an empty banking info in memory without touching the database and marks it as
        /// completely read.
        /// </summary>
        public static IResult NewBankingInfo(out IBankingInfo bankingInfo)
        {
            CResult res = new CResult(FBankingInfosResource.NewBankingInfo);
            bankingInfo = new CBankingInfo(string.Empty);
            bankingInfo.CompleteRead = true;
            return res;
        }

        /// <summary>
        /// Finds the header row by the int or Guid part of the identifier, loads its accounts by
        /// the row's Guid, and picks the main account among them.
        /// </summary>
        public static IResult GetBankingInfo(IIdentifier bankingInfoId, out IBankingInfo bankingInfo)
        {
            bankingInfo = null;
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.GetBankingInfo,
                new CParamValidator("bankingInfoId", bankingInfoId, null, CIdentifier.Empty));
            if (res.Error)
                return res;

            res.Check(Initialize());
            if (!res.Success)
                return res;

            try
            {
                var table = new DSSubjects.BankingInfosDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                    DALMaker.MakeIdentifierCondition(bankingInfoId, table.IdColumn, table.GuidColumn))));

                // A missing row is reported as a BankingInfosNotFoundException entry in the
                // result, not thrown, and the out value stays null.
                if (table.Count == 0)
                {
                    res.Add(new BankingInfosNotFoundException(bankingInfoId));
                    return res;
                }

                CBankingInfo bi = new CBankingInfo();
                bi.Id = new CIdentifier(table[0].Id, table[0].Guid);

                IAccount[] accounts;
                EVRIVIKUtility.Verify(_GetAccounts(table[0].Guid, out accounts));
                bi.Accounts = accounts;
                bi.MainAccount = _FindMainAccount(table[0], accounts);
                bi.CompleteRead = true;
                bankingInfo = bi;
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Looks up by Guid only. An empty Guid fails validation, and unlike GetBankingInfo this
        /// method does not call Initialize.
        /// </summary>
        public static IResult BankingInfoExists(Guid bankingInfoGuid, out bool exists)
        {
            exists = false;
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.BankingInfoExists,
                new CParamValidator("bankingInfoGuid", bankingInfoGuid, bankingInfoGuid != Guid.Empty));
            if (res.Error)
                return res;

            try
            {
                var table = new DSSubjects.BankingInfosDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                    new CCondition(table.GuidColumn, bankingInfoGuid))));
                exists = table.Count > 0;
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>Rachunki informacji bankowej (kolejność zapisu).</summary>
        public static IResult GetAccounts(IIdentifier bankingInfoId, out IAccount[] accounts)
        {
            accounts = null;
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.GetAccounts,
                new CParamValidator("bankingInfoId", bankingInfoId, null, CIdentifier.Empty));
            if (res.Error)
                return res;

            try
            {
                Guid guid;
                // Accounts are keyed by the header Guid, not its int Id, so the identifier is
                // first turned into a Guid. An identifier that already carries a Guid skips that
                // query.
                EVRIVIKUtility.Verify(_SupplyBankingInfoGuid(bankingInfoId, out guid));
                EVRIVIKUtility.Verify(_GetAccounts(guid, out accounts));
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>Rachunek główny informacji bankowej (null, gdy nie wskazano).</summary>
        public static IResult GetMainAccount(IIdentifier bankingInfoId, out IAccount account)
        {
            account = null;
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.GetAccounts,
                new CParamValidator("bankingInfoId", bankingInfoId, null, CIdentifier.Empty));
            if (res.Error)
                return res;

            try
            {
                var table = new DSSubjects.BankingInfosDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                    DALMaker.MakeIdentifierCondition(bankingInfoId, table.IdColumn, table.GuidColumn))));
                if (table.Count == 0)
                {
                    res.Add(new BankingInfosNotFoundException(bankingInfoId));
                    return res;
                }

                IAccount[] accounts;
                EVRIVIKUtility.Verify(_GetAccounts(table[0].Guid, out accounts));
                // Gives null when the MainAccount column is null, is not a parseable Guid, or
                // names a Guid that none of the loaded accounts has.
                account = _FindMainAccount(table[0], accounts);
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Czyta informację bankową z wiersza czytnika (pod przedrostkiem tabeli BankingInfos, złączenie lewostronne):
        /// bez wiersza zwraca informację o pustym identyfikatorze; rachunki doczytuje ona sama przy pierwszym użyciu.
        /// </summary>
        public static IResult ReadBankingInfos(DALDataReader dr, Dictionary<string, string> columns, out IBankingInfo bankingInfo)
        {
            // Reads only the Id and Guid columns, by the BankingInfosDataTable column names, and
            // sets no accounts.
            CResult res = new CResult("FBankingInfos_ReadBankingInfos");
            CBankingInfo bi = new CBankingInfo();
            bankingInfo = bi;
            try
            {
                var table = new DSSubjects.BankingInfosDataTable();
                // A null Id means the left join found no banking info, so the caller gets a
                // CBankingInfo with its default identifier and a successful result.
                if (dr.IsDBNull(table.IdColumn.ColumnName))
                    return res;

                bi.Id = new CIdentifier(dr.GetInt32(table.IdColumn.ColumnName), dr.GetGuid(table.GuidColumn.ColumnName));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region Save / Modify account / Remove

        /// <summary>
        /// Zapisuje informację bankową: nowa (pusty identyfikator lub brak wiersza) dostaje wiersz i Guid, istniejąca
        /// zmienia rachunek główny; rachunki są uzgadniane z zapisanymi (nowe dodane, zmienione poprawione, brakujące
        /// usunięte). Wszystko w jednej transakcji.
        /// </summary>
        public static IResult SaveBankingInfo(IBankingInfo bankingInfo)
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.SaveBankingInfo,
                new CParamValidator("bankingInfo", bankingInfo, null));
            if (res.Error)
                return res;

            res.Check(Initialize());
            if (!res.Success)
                return res;

            try
            {
                // Complete is reached only when res is successful and no exception escapes, so any
                // failure inside leaves the scope without completing it.
                using (TransScope ts = new TransScope())
                {
                    // A null Accounts list is treated as an empty one. _SyncAccounts then deletes
                    // every stored account of this banking info.
                    IAccount[] accounts = bankingInfo.Accounts ?? new IAccount[0];
                    IAccount mainAccount = bankingInfo.MainAccount;

                    var table = new DSSubjects.BankingInfosDataTable();
                    DSSubjects.BankingInfosRow row = null;
                    // The identifier is looked up only when it is not empty. An identifier with no
                    // matching row falls through to creating a new row.
                    if (!CIdentifier.IsNullOrEmpty(bankingInfo.Id))
                    {
                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                            DALMaker.MakeIdentifierCondition(bankingInfo.Id, table.IdColumn, table.GuidColumn))));
                        if (table.Count > 0)
                            row = table[0];
                    }

                    if (row == null)
                    {
                        row = table.NewBankingInfosRow();
                        // A caller-supplied Guid is kept, so an identifier the caller already
                        // holds stays valid. Otherwise a fresh Guid is generated.
                        row.Guid = (bankingInfo.Id != null && bankingInfo.Id.GuidId != Guid.Empty) ? bankingInfo.Id.GuidId : Guid.NewGuid();
                        // A new row starts without a main account. The main account is written
                        // only after the accounts have been saved and matched.
                        row[table.MainAccountColumn] = DBNull.Value;
                        table.AddBankingInfosRow(row);
                        // The header row is saved before its accounts are written. The row's Id is
                        // also read back into the identifier at the end.
                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));
                    }

                    // Besides writing rows, the sync stores new identifiers into the caller's
                    // account objects, and the main-account match below relies on those Guids.
                    EVRIVIKUtility.Verify(_SyncAccounts(row.Guid, accounts));

                    // For example, if MainAccount is the same object as a new entry in Accounts,
                    // it now carries that entry's fresh Guid and matches by Guid. A separate copy
                    // without a Guid matches by its undecorated account number instead.
                    IAccount savedMain = mainAccount == null ? null : _MatchAccount(accounts, mainAccount);
                    // The main account is stored as the Guid's string form, and as null when no
                    // account matched or the match has no Guid.
                    object mainValue = (savedMain != null && savedMain.Id != null && savedMain.Id.GuidId != Guid.Empty)
                        ? savedMain.Id.GuidId.ToString() : DBNull.Value;
                    // A second save happens only when the stored value changes. For example, a new
                    // row with no main account keeps DBNull and is not saved twice.
                    if (!object.Equals(row[table.MainAccountColumn], mainValue))
                    {
                        row[table.MainAccountColumn] = mainValue;
                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));
                    }

                    bankingInfo.Id = new CIdentifier(row.Id, row.Guid);
                    // When a match is found, the caller's MainAccount is replaced by the instance
                    // from the account list. An unmatched main account is left on the object but
                    // nothing is stored for it.
                    if (savedMain != null)
                        bankingInfo.MainAccount = savedMain;

                    if (res.Success)
                        ts.Complete();
                }
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Po zapisie elementu rachunku (słownik rachunków firmy) przenosi jego dane do rachunków informacji
        /// bankowych powiązanych z tym elementem (ElementId).
        /// </summary>
        public static IResult ModifyAccount(IAccount account)
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.ModifyAccount,
                new CParamValidator("account", account, null));
            if (res.Error)
                return res;

            try
            {
                // Only accounts tied to a dictionary element with a positive IntId are propagated.
                // Any other account returns success without touching the database.
                if (account.Element == null || CIdentifier.IsNullOrEmpty(account.Element.Id) || account.Element.Id.IntId <= 0)
                    return res;

                var table = new DSSubjects.AccountsDataTable();
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                    new CCondition(table.ElementIdColumn, account.Element.Id.IntId))));
                if (table.Count == 0)
                    return res;

                // Each row keeps its own BankingInfosGuid, so copying the data does not move
                // accounts between banking infos. Every other field, including ElementId, is
                // overwritten from the given account.
                foreach (DSSubjects.AccountsRow row in table)
                    _CopyAccountToRow(account, row.BankingInfosGuid, row);

                // All affected rows are written in one save, which this method does not wrap in a
                // transaction scope.
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        public static IResult RemoveBankingInfo(IBankingInfo bankingInfo)
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.RemoveBankingInfo,
                new CParamValidator("bankingInfo", bankingInfo, null));
            if (res.Error)
                return res;
            // The parameter is validated before bankingInfo.Id is read, so a null argument returns
            // a validation error instead of throwing.
            return RemoveBankingInfo(bankingInfo.Id);
        }

        /// <summary>Usuwa informację bankową razem z jej rachunkami.</summary>
        public static IResult RemoveBankingInfo(IIdentifier bankingInfoId)
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.RemoveBankingInfo,
                new CParamValidator("bankingInfoId", bankingInfoId, null, CIdentifier.Empty));
            if (res.Error)
                return res;

            try
            {
                using (TransScope ts = new TransScope())
                {
                    var table = new DSSubjects.BankingInfosDataTable();
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(table,
                        DALMaker.MakeIdentifierCondition(bankingInfoId, table.IdColumn, table.GuidColumn))));
                    if (table.Count == 0)
                    {
                        res.Add(new BankingInfosNotFoundException(bankingInfoId));
                        return res;
                    }

                    // The account rows are deleted first, inside the same transaction, so the
                    // header row has no account rows left when it is removed.
                    var accounts = new DSSubjects.AccountsDataTable();
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(accounts,
                        new CCondition(accounts.BankingInfosGuidColumn, table[0].Guid))));
                    if (accounts.Count > 0)
                    {
                        // The rows are iterated over a copied list because they are deleted during
                        // the loop.
                        foreach (DSSubjects.AccountsRow a in accounts.ToList())
                            a.Delete();
                        EVRIVIKUtility.Verify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", accounts));
                    }

                    table[0].Delete();
                    // Check is used instead of Verify, so a failed save stays in res and can be
                    // examined below instead of jumping to the catch.
                    res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));
                    if (!res)
                    {
                        // A foreign-key failure on the header row, for example a banking info
                        // still referenced elsewhere, may be turned into a user-facing result.
                        // That result is returned in its place, and the scope is not completed.
                        CResult userRes = UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                        if (userRes != null)
                            return userRes;
                    }

                    if (res.Success)
                        ts.Complete();
                }
            }
            catch (BadResultException ex)
            {
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region Validate / Compare

        public static IResult ValidateBankingInfo(IBankingInfo bankingInfo, out bool valid)
        {
            // NRB checking is always on in this overload, and valid becomes false only when the
            // result holds an error.
            CResult res = new CResult(ValidateBankingInfo(bankingInfo, true));
            valid = !res.Error;
            return res;
        }

        /// <summary>
        /// Sprawdza rachunki informacji bankowej: numer rachunku jest wymagany, rachunek VAT tylko w walucie
        /// krajowej; przy checkNRB numer rachunku w walucie krajowej (lub bez waluty) o postaci krajowej musi być
        /// poprawnym numerem NRB. Błędy są typu BankAccountValidationException (ObjectValidationException dla pola).
        /// </summary>
        public static IResult ValidateBankingInfo(IBankingInfo bankingInfo, bool checkNRB)
        {
            CResult res = EVRIVIKParamsValidator.Validate(FBankingInfosResource.SaveBankingInfo,
                new CParamValidator("bankingInfo", bankingInfo, null));
            if (res.Error)
                return res;

            try
            {
                foreach (IAccount account in bankingInfo.Accounts ?? new IAccount[0])
                {
                    if (account == null)
                        continue;

                    // The number is checked without separators. An empty result yields the
                    // "required" error, and the other checks are skipped for that account.
                    string plain = UndecorateAccountNo(account.AccountNo);
                    if (String.IsNullOrEmpty(plain))
                    {
                        res.Add(new ObjectValidationException("Numer rachunku bankowego nie został wprowadzony", "AccountNo"));
                        continue;
                    }

                    // An account counts as domestic when it has no currency or when its currency
                    // equals PlnShorcut, compared case-insensitively.
                    bool domestic = String.IsNullOrEmpty(account.Currency) || String.Compare(account.Currency, PlnShorcut, true) == 0;
                    if (account.VatAccount && !domestic)
                        res.Add(new ObjectValidationException(FCompanyBankAccounts.VatAccountAvailableCurrencyMessage, "VatAccount"));

                    // A number has NRB form when it is all digits or starts with PolandIbanCode,
                    // compared case-insensitively. A number with other letters in front is never
                    // checked against NRB.
                    bool nrbForm = plain.All(Char.IsDigit) || plain.StartsWith(PolandIbanCode, StringComparison.OrdinalIgnoreCase);
                    // Each account adds its own errors to res, so one call can report problems
                    // with several accounts.
                    if (checkNRB && domestic && nrbForm)
                        res.Add(ValidateAccountIsNRB(plain));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Dwie informacje bankowe są równe, gdy mają tę samą nazwę i te same rachunki (w tej samej kolejności,
        /// numery porównane bez separatorów).
        /// </summary>
        public static IResult CompareBankingInfos(IBankingInfo first, IBankingInfo second, out bool equal)
        {
            equal = false;
            CResult res = new CResult("FBankingInfos_CompareBankingInfos");
            try
            {
                if (first == null || second == null)
                {
                    // Two null infos are equal. A single null is unequal, and the method still
                    // returns success.
                    equal = first == null && second == null;
                    return res;
                }

                IAccount[] a1 = first.Accounts ?? new IAccount[0];
                IAccount[] a2 = second.Accounts ?? new IAccount[0];
                // Names are compared ordinally, with null treated the same as empty. Lists of
                // different length are unequal without looking at the accounts.
                if (!String.Equals(first.Name ?? string.Empty, second.Name ?? string.Empty) || a1.Length != a2.Length)
                    return res;

                // The comparison goes by position, so the same accounts in a different order are
                // unequal.
                for (int i = 0; i < a1.Length; i++)
                {
                    if (!_SameAccount(a1[i], a2[i]))
                        return res;
                }
                equal = true;
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        #endregion

        #region Private

        /// <summary>
        /// Turns an identifier into the header's Guid. When the identifier already carries a
        /// non-empty Guid, that Guid is returned without checking that the row exists.
        /// </summary>
        private static IResult _SupplyBankingInfoGuid(IIdentifier bankingInfoId, out Guid guid)
        {
            guid = Guid.Empty;
            CResult res = new CResult(FBankingInfosResource.SupplyBankingInfoGuid);
            if (bankingInfoId.GuidId != Guid.Empty)
            {
                guid = bankingInfoId.GuidId;
                return res;
            }

            var table = new DSSubjects.BankingInfosDataTable();
            res.Check(DALFExec.ExecuteCmd(new CDALRequest(table,
                DALMaker.MakeIdentifierCondition(bankingInfoId, table.IdColumn, table.GuidColumn))));
            if (res.Success)
            {
                // A lookup by the int part that finds no row adds a not-found entry and leaves the
                // Guid empty.
                if (table.Count == 0)
                    res.Add(new BankingInfosNotFoundException(bankingInfoId));
                else
                    guid = table[0].Guid;
            }
            return res;
        }

        /// <summary>
        /// Loads the accounts of one banking info, sorted by ascending Id, into new CAccount
        /// objects. When the query fails, the out array stays empty and the failed result is
        /// returned.
        /// </summary>
        private static IResult _GetAccounts(Guid bankingInfoGuid, out IAccount[] accounts)
        {
            accounts = new IAccount[0];
            CResult res = new CResult(FBankingInfosResource.GetAccounts);

            var table = new DSSubjects.AccountsDataTable();
            res.Check(DALFExec.ExecuteCmd(new CDALRequest(table,
                new CCondition(table.BankingInfosGuidColumn, bankingInfoGuid))));
            if (!res.Success)
                return res;

            List<IAccount> list = new List<IAccount>();
            foreach (DSSubjects.AccountsRow row in table.OrderBy(r => r.Id))
            {
                // Null text columns become empty strings. A non-bool Active reads as true, while
                // non-bool VatAccount and Electronic read as false. WhiteList and WhiteListDate
                // stay null when the column holds no value of the expected type.
                CAccount account = new CAccount(new CIdentifier(row.Id, row.Guid),
                    _Text(row, table.AccountNameColumn),
                    row.IsBankNameNull() ? string.Empty : row.BankName,
                    row.IsAccountNoNull() ? string.Empty : row.AccountNo,
                    _Text(row, table.SWIFT_BICColumn),
                    !(row[table.ActiveColumn] is bool) || (bool)row[table.ActiveColumn],
                    _Text(row, table.DescriptionColumn),
                    row[table.VatAccountColumn] is bool && (bool)row[table.VatAccountColumn],
                    row[table.WhiteListColumn] is bool ? (bool?)row[table.WhiteListColumn] : null,
                    row[table.WhiteListDateColumn] is DateTime ? (DateTime?)row[table.WhiteListDateColumn] : null);
                account.Currency = _Text(row, table.CurrencyColumn);
                account.Electronic = row[table.ElectronicColumn] is bool && (bool)row[table.ElectronicColumn];

                // The element is loaded by its int id only. A failed or empty lookup leaves
                // Element unset and does not fail the read.
                if (!row.IsElementIdNull())
                {
                    IElement element;
                    if (FElements.GetElement(new CIdentifier(row.ElementId, Guid.Empty), out element).Success && element != null)
                        account.Element = element;
                }
                list.Add(account);
            }
            accounts = list.ToArray();
            return res;
        }

        /// <summary>
        /// Uzgadnia zapisane rachunki informacji bankowej z podanymi: rachunek o znanym Guid jest poprawiany,
        /// nowy dodawany (dostaje identyfikator), zapisany, którego już nie ma na liście, usuwany.
        /// </summary>
        private static IResult _SyncAccounts(Guid bankingInfoGuid, IAccount[] accounts)
        {
            // Example: the stored rows are A and B and the given list is A' and C. A's row is
            // updated from A', a row is added for C, and B's row is deleted, all in one save.
            CResult res = new CResult(FBankingInfosResource.SyncBankingInfoAccounts);

            var table = new DSSubjects.AccountsDataTable();
            res.CheckAndVerify(DALFExec.ExecuteCmd(new CDALRequest(table,
                new CCondition(table.BankingInfosGuidColumn, bankingInfoGuid))));

            Dictionary<DSSubjects.AccountsRow, IAccount> added = new Dictionary<DSSubjects.AccountsRow, IAccount>();
            HashSet<Guid> kept = new HashSet<Guid>();
            foreach (IAccount account in accounts)
            {
                if (account == null)
                    continue;

                DSSubjects.AccountsRow row = null;
                // A row is matched only by Guid, among rows not already deleted. An account whose
                // Guid is unknown for this banking info is treated as new.
                if (account.Id != null && account.Id.GuidId != Guid.Empty)
                    row = table.FirstOrDefault(r => r.RowState != DataRowState.Deleted && r.Guid == account.Id.GuidId);

                if (row == null)
                {
                    row = table.NewAccountsRow();
                    // A new row always gets a freshly generated Guid, even when the caller's
                    // account carried an unmatched one. The caller's identifier is then replaced
                    // after the save.
                    row.Guid = Guid.NewGuid();
                    _CopyAccountToRow(account, bankingInfoGuid, row);
                    table.AddAccountsRow(row);
                    // New rows are remembered with their source accounts so that identifiers can
                    // be written back once the save has assigned Ids.
                    added.Add(row, account);
                }
                else
                {
                    _CopyAccountToRow(account, bankingInfoGuid, row);
                }
                // If the same Guid appears twice in the list, the row is updated twice and the
                // later account's values win.
                kept.Add(row.Guid);
            }

            foreach (DSSubjects.AccountsRow row in table.ToList())
            {
                // Rows added in this call are skipped. Every stored row whose Guid was not kept is
                // marked for deletion.
                if (row.RowState != DataRowState.Added && !kept.Contains(row.Guid))
                    row.Delete();
            }

            res.CheckAndVerify(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));

            // The caller's account objects receive the identifiers of the rows created for them.
            foreach (KeyValuePair<DSSubjects.AccountsRow, IAccount> pair in added)
                pair.Value.Id = new CIdentifier(pair.Key.Id, pair.Key.Guid);

            return res;
        }

        /// <summary>
        /// Null strings are stored as empty strings, and null WhiteList or WhiteListDate values as
        /// DBNull. ElementId is set only for an element with a positive IntId and is cleared
        /// otherwise.
        /// </summary>
        private static void _CopyAccountToRow(IAccount account, Guid bankingInfoGuid, DSSubjects.AccountsRow row)
        {
            var table = (DSSubjects.AccountsDataTable)row.Table;
            row.BankingInfosGuid = bankingInfoGuid;
            row.AccountNo = account.AccountNo ?? string.Empty;
            row.BankName = account.BankName ?? string.Empty;
            row[table.AccountNameColumn] = account.AccountName ?? string.Empty;
            row[table.CurrencyColumn] = account.Currency ?? string.Empty;
            row[table.SWIFT_BICColumn] = account.SWIFT_BIC ?? string.Empty;
            row[table.ActiveColumn] = account.Active;
            row[table.DescriptionColumn] = account.Description ?? string.Empty;
            row[table.ElectronicColumn] = account.Electronic;
            row[table.VatAccountColumn] = account.VatAccount;
            row[table.WhiteListColumn] = account.WhiteList.HasValue ? account.WhiteList.Value : DBNull.Value;
            row[table.WhiteListDateColumn] = account.WhiteListDate.HasValue ? account.WhiteListDate.Value : DBNull.Value;
            if (account.Element != null && account.Element.Id != null && account.Element.Id.IntId > 0)
                row.ElementId = account.Element.Id.IntId;
            else
                row[table.ElementIdColumn] = DBNull.Value;
        }

        private static IAccount _FindMainAccount(DSSubjects.BankingInfosRow row, IAccount[] accounts)
        {
            var table = (DSSubjects.BankingInfosDataTable)row.Table;
            Guid mainGuid;
            // The column holds the Guid as text. A null or unparseable value means there is no
            // main account.
            if (row.IsNull(table.MainAccountColumn) || !Guid.TryParse((string)row[table.MainAccountColumn], out mainGuid))
                return null;
            // Returns null when none of the given accounts has that Guid.
            return accounts.FirstOrDefault(a => a.Id != null && a.Id.GuidId == mainGuid);
        }

        /// <summary>Rachunek z listy odpowiadający wskazanemu: ten sam Guid, a bez niego ten sam numer.</summary>
        private static IAccount _MatchAccount(IAccount[] accounts, IAccount wanted)
        {
            // A match by Guid is tried first. A Guid that matches nothing falls back to matching
            // by number.
            if (wanted.Id != null && wanted.Id.GuidId != Guid.Empty)
            {
                IAccount byId = accounts.FirstOrDefault(a => a != null && a.Id != null && a.Id.GuidId == wanted.Id.GuidId);
                if (byId != null)
                    return byId;
            }
            // The first account with the same undecorated number wins. A null number is treated as
            // empty, so it matches the first account whose number undecorates to empty or null.
            string no = UndecorateAccountNo(wanted.AccountNo) ?? string.Empty;
            return accounts.FirstOrDefault(a => a != null && (UndecorateAccountNo(a.AccountNo) ?? string.Empty) == no);
        }

        /// <summary>
        /// Two null accounts are equal, and a single null is not. Currency is compared
        /// case-insensitively and the other text fields ordinally, with null equal to empty.
        /// Element, WhiteList and WhiteListDate are ignored.
        /// </summary>
        private static bool _SameAccount(IAccount a, IAccount b)
        {
            if (a == null || b == null)
                return a == null && b == null;
            return (UndecorateAccountNo(a.AccountNo) ?? string.Empty) == (UndecorateAccountNo(b.AccountNo) ?? string.Empty)
                && (a.BankName ?? string.Empty) == (b.BankName ?? string.Empty)
                && (a.AccountName ?? string.Empty) == (b.AccountName ?? string.Empty)
                && String.Compare(a.Currency ?? string.Empty, b.Currency ?? string.Empty, true) == 0
                && (a.SWIFT_BIC ?? string.Empty) == (b.SWIFT_BIC ?? string.Empty)
                && (a.Description ?? string.Empty) == (b.Description ?? string.Empty)
                && a.Active == b.Active
                && a.Electronic == b.Electronic
                && a.VatAccount == b.VatAccount;
        }

        /// <summary>
        /// A null column value is returned as an empty string, and any other value is cast to
        /// string.
        /// </summary>
        private static string _Text(DataRow row, DataColumn column)
        {
            return row.IsNull(column) ? string.Empty : (string)row[column];
        }

        #endregion
    }
}
