/*
 * Creates a company record inside a transaction and, on a larger scale, builds a new database,
 * installs module resources, creates and authenticates the first administrator, logs into the firm
 * and stores the company there. The public CreateDBAndCompany overloads only turn plain arguments
 * into a company and a user and forward to the last overload, which runs the whole sequence under
 * one progress scope. _CreateCompany saves a Company row first, reads its Id back, saves banking
 * info and contact, then writes the CompanyData row. The DataBaseCreated handler sets
 * SessionData.WasDataBaseCreated, which the main flow resets before initializing plugins, checks
 * afterwards and unsubscribes in its outer finally. The two events keep their handlers in
 * SessionData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Company
{
    public static partial class FCompany
    {
        /// <summary>Tworzy nowy obiekt typu <see cref="CCompany"/> z podaną nazwą skróconą
        /// i <paramref name="nip"/>, zapisuje go i zwraca wynik.
        /// </summary>
        private static IResult _CreateCompany(string shortName, string nip, out ICompany company)
        {
            // The out parameter is cleared first so it is defined even when Initialize fails and
            // the method returns before any object is built.
            company = null;
            // Every sub-result is merged into this CResult; an Error after Initialize ends the
            // call with company still null.
            CResult result = new CResult(FCompanyResource.CreateCompany);
            result.Add(Initialize());
            if (result.Error)
                return result;

            try
            {
                company = new CCompany();
                // Two separate GUIDs are generated: Id becomes the Guid of the CompanyData row and
                // CompanyId the Guid of the Company row, as the three-argument overload uses them.
                company.Id.GuidId = Guid.NewGuid();
                company.CompanyId.GuidId = Guid.NewGuid();
                // Fields the caller cannot pass here are filled with empty strings or false, so
                // the row columns get defined values instead of nulls.
                company.Name = string.Empty;
                company.ShortName = shortName;
                company.REGON = string.Empty;
                company.NIP = nip;
                company.NIP_UE = string.Empty;
                company.VIES = false;
                // The validity range spans EVRIVIKDateTime.MinValue to MaxValue, so the new record
                // has no effective start or end limit.
                company.BeginDate = EVRIVIKDateTime.MinValue;
                company.EndDate = EVRIVIKDateTime.MaxValue;
                company.ArchCompanyId = String.Empty;
                
                // askSubscribers is false, so OnCompanyDataChanging cannot veto this creation;
                // OnCompanyDataChanged is still raised by that overload when the save succeeds.
                result.Add(_CreateCompany(company, false));
            }
            catch (Exception ex)
            {
                // Exceptions become part of the result rather than propagating; in that case
                // company still refers to the object built above, not null.
                result.Add(ex);
            }
            return result;
        }
        /// <summary>Tworzy nową firmę.</summary>
        /// <param name="company">Obiekt firmy.</param>
        private static IResult _CreateCompany(ICompany company)
        {
            // This path passes true, so change subscribers are asked before anything is written.
            return _CreateCompany(company, true);
        }
        /// <summary>Tworzy nową firmę.</summary>
        /// <param name="company">Obiekt firmy.</param>
        /// <param name="askSubscribers">Informuje, czy podczas zapisywania powiadamiani
        /// są subskrybenci zmian w danych firmy.
        /// </param>
        private static IResult _CreateCompany(ICompany company, bool askSubscribers)
        {
            // Same guard as the short-name overload: nothing is saved unless Initialize reports no
            // error.
            CResult result = new CResult(FCompanyResource.CreateCompany);
            result.Add(Initialize());
            if (result.Error)
                return result;

            try
            {
                // With askSubscribers true, a non-success from OnCompanyDataChanging(Add) is
                // merged into the result and the method returns before a transaction scope is
                // opened.
                if (askSubscribers && !result.Check(OnCompanyDataChanging(company, DataChangeType.Add)).Success)
                    return result;

                // Complete is called further down only when result is successful; every early
                // return inside this block leaves the scope without Complete.
                using (TransScope ts = new TransScope(TransactionScopeOption.Required))
                {
                    DSCompany.CompanyDataDataTable companyDataDataTable = new DSCompany.CompanyDataDataTable();
                    DSCompany.CompanyDataTable companyDataTable = new DSCompany.CompanyDataTable();

                    // Empty GUIDs are replaced, so callers may pass a company without identifiers,
                    // while identifiers already set are kept and written as given.
                    if (company.CompanyId.GuidId == Guid.Empty)
                        company.CompanyId.GuidId = Guid.NewGuid();
                    if (company.Id.GuidId == Guid.Empty)
                        company.Id.GuidId = Guid.NewGuid();

                    // The Company row carries only the GUID; it is saved before the CompanyData
                    // row because its Id is read back after the save and the data row refers to it
                    // through CompanyGuid.
                    DSCompany.CompanyRow rowCompany = companyDataTable.NewCompanyRow();
                    rowCompany.Guid = company.CompanyId.GuidId;
                    companyDataTable.AddCompanyRow(rowCompany);

                    // The same EVRIVIKReservedCommandSave request is used for both tables; a
                    // failed save here stops before banking info or contact are touched.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", companyDataTable)));
                    if (!result.Success)
                        return result;

                    // CompanyId.IntId is taken from rowCompany.Id after the save, so it relies on
                    // the save filling in that column.
                    company.CompanyId.IntId = rowCompany.Id;
                    // The CompanyData row copies the company fields one to one; Guid links it to
                    // company.Id and CompanyGuid to the Company row saved above.
                    DSCompany.CompanyDataRow row = companyDataDataTable.NewCompanyDataRow();
                    row.Guid = company.Id.GuidId;
                    row.CompanyGuid = company.CompanyId.GuidId;
                    row.Name = company.Name;
                    row.ShortName = company.ShortName;
                    row.PESEL = company.PESEL;
                    row.REGON = company.REGON;
                    row.NIP = company.NIP;
                    row.NIP_UE = company.NIP_UE;
                    row.Vies = company.VIES;
                    row.BDO = company.BDO;
                    row.KRS = company.KRS;
                    // The column is a byte, so the value must fit 0..255; Convert.ToByte throws
                    // otherwise and the catch below turns that into an error result.
                    row.CompanyPersonKind = Convert.ToByte(company.CompanyPersonKind);
                    row.PersonFirstName = company.PersonFirstName;
                    row.PersonSurname = company.PersonSurname;
                    row.PersonBirthDate = company.PersonBirthDate;
                    row.ArchCompanyId = company.ArchCompanyId;
                    // Banking info is saved only when non-empty and gets a fresh GUID if it has
                    // none; its result is merged here and checked together with the contact save
                    // below.
                    if (!CBankingInfo.IsNullOrEmpty(company.BankingInfo))
                    {
                        if (CIdentifier.IsNullOrEmpty(company.BankingInfo.Id))
                            company.BankingInfo.Id.GuidId = Guid.NewGuid();

                        result.Add(FBankingInfos.SaveBankingInfo(company.BankingInfo));
                        row.BankingInfoGuid = company.BankingInfoId.GuidId;
                    }
                    else
                        row.SetBankingInfoGuidNull();

                    // A missing contact is created through FContacts.NewContact so that a contact
                    // is always saved with the company.
                    if (company.Contact == null)
                    {
                        result.CheckAndVerify(FContacts.NewContact(out IContact contact));
                        company.Contact = contact;
                    }

                    // Missing main post-office address and tele-IT contact are replaced by new
                    // objects with fresh identifiers, so SaveContact receives both parts.
                    if (company.Contact.MainPostOfficeAddress == null)
                    {
                        company.Contact.MainPostOfficeAddress = new CPostOfficeAddress();
                        company.Contact.MainPostOfficeAddress.Id = new CIdentifier(Guid.NewGuid());
                    }
                    if (company.Contact.MainTeleITContact == null)
                    {
                        company.Contact.MainTeleITContact = new CTeleITContact();
                        company.Contact.MainTeleITContact.Id = new CIdentifier(Guid.NewGuid());
                    }
                    result.Add(FContacts.SaveContact(company.Contact));
                    // ContactGuid is assigned before the check; any failure from the banking info
                    // or contact save stops here, before the CompanyData row is added or saved.
                    row.ContactGuid = company.ContactId.GuidId;
                    if (!result.Success)
                        return result;

                    row.BeginDate = company.BeginDate;
                    row.EndDate = company.EndDate;
                    companyDataDataTable.AddCompanyDataRow(row);

                    // The CompanyData row is saved inside the same scope, after the Company row it
                    // refers to.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", companyDataDataTable)));

                    // Licences are synchronized only after a successful save, when temporary
                    // online licensing is off and FLicencing accepts both the name and the NIP;
                    // with the short-name overload Name is an empty string, so CheckFirmName
                    // decides on that.
                    if (result.Success && !FTemporaryOnlineLicencing.Settings.Online && FLicencing.CheckFirmName(company.Name).Success && FLicencing.CheckNIP(company.NIP).Success)
                        result.Add(FLicencing.SynchronizeLicencesWithCompany(company.Name, company.NIP, company.Id.GuidId));

                    // Only a fully successful run completes the transaction scope.
                    if (result.Success)
                        ts.Complete();

                    // The CompanyData Id is copied back from the row whatever the result was.
                    company.Id.IntId = row.Id;

                    // The change notification passes the company as both arguments with Add, only
                    // on success, and runs before the transaction scope is disposed.
                    if (result.Success)
                        OnCompanyDataChanged(company, company, DataChangeType.Add, false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including the Convert.ToByte overflow, are added to
                // the result and the method still returns normally.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>Tworzy bazę danych, tworzy nową firmę, loguje administratora firmy.</summary>
        /// <param name="paramsForCreateDB">Parametry połączeniowe, które są niezbędne przy tworzeniu bazy danych, czyli docelowo wykorzystywane tylko przy próbie założenia nowej bazy danych i są zwracane do stanu "empty" po zakończeniu tworzenia bazy.</param>
        /// <param name="paramsForInstallTables">Parametry połączeniowe, docelowe, które będą ustawione w aktualnie śledzonych dostawcach bazodanowych.</param>
        /// <param name="shortName">Skrótowa nazwa tworzonej firmy.</param>
        /// <param name="cyvetroAdminName">Nazwa kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminPwd">Hasło kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminIntegrated">Flaga ozanczająca czy nowy użytkownik ma być tworzony jako zintegrowany (true) czy nie (false).</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult CreateDBAndCompany(DALPluginParameterHolderList paramsForCreateDB, DALPluginParameterHolderList paramsForInstallTables,
                                                 string shortName, string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated)
        {
            // Builds a company holding only ShortName and an enabled admin user, then uses the
            // main overload with its defaults: createFirm and installServerLogins true,
            // createDemoData false.
            ICompany company = new CCompany();
            company.ShortName = shortName;
            IUser admin = new CUser();
            admin.LoginName = cyvetroAdminName;
            admin.Password = cyvetroAdminPwd;
            // true maps to UsingIntegratedLogon and false to UsingStandardLogon; the same mapping
            // is repeated in the other overloads.
            admin.Authentication = cyvetroAdminIntegrated ? UserAuthenticationMode.UsingIntegratedLogon : UserAuthenticationMode.UsingStandardLogon;
            admin.Disabled = false;
            return CreateDBAndCompany(paramsForCreateDB, paramsForInstallTables, company, admin);
        }
        /// <summary>Tworzy bazę danych, tworzy nową firmę, loguje administratora firmy.</summary>
        /// <param name="paramsForCreateDB">Parametry połączeniowe, które są niezbędne przy tworzeniu bazy danych, czyli docelowo wykorzystywane tylko przy próbie założenia nowej bazy danych i są zwracane do stanu "empty" po zakończeniu tworzenia bazy.</param>
        /// <param name="paramsForInstallTables">Parametry połączeniowe, docelowe, które będą ustawione w aktualnie śledzonych dostawcach bazodanowych.</param>
        /// <param name="company">Dane tworzonej firmy.</param>
        /// <param name="cyvetroAdminName">Nazwa kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminPwd">Hasło kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminIntegrated">Flaga ozanczająca czy nowy użytkownik ma być tworzony jako zintegrowany (true) czy nie (false).</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult CreateDBAndCompany(DALPluginParameterHolderList paramsForCreateDB, DALPluginParameterHolderList paramsForInstallTables,
                                                 ICompany company, string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated)
        {
            // Same as the short-name overload, but the caller supplies the full company object.
            IUser admin = new CUser();
            admin.LoginName = cyvetroAdminName;
            admin.Password = cyvetroAdminPwd;
            admin.Authentication = cyvetroAdminIntegrated ? UserAuthenticationMode.UsingIntegratedLogon : UserAuthenticationMode.UsingStandardLogon;
            admin.Disabled = false;
            return CreateDBAndCompany(paramsForCreateDB, paramsForInstallTables, company, admin);
        }
        /// <summary>Tworzy bazę danych, tworzy nową firmę, loguje administratora firmy.</summary>
        /// <param name="paramsForCreateDB">Parametry połączeniowe, które są niezbędne przy tworzeniu bazy danych, czyli docelowo wykorzystywane tylko przy próbie założenia nowej bazy danych i są zwracane do stanu "empty" po zakończeniu tworzenia bazy.</param>
        /// <param name="paramsForInstallTables">Parametry połączeniowe, docelowe, które będą ustawione w aktualnie śledzonych dostawcach bazodanowych.</param>
        /// <param name="shortName">Skrótowa nazwa tworzonej firmy.</param>
        /// <param name="cyvetroAdminName">Nazwa kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminPwd">Hasło kolejnego utworzonego użytkownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="cyvetroAdminIntegrated">Flaga ozanczająca czy nowy użytkownik ma być tworzony jako zintegrowany (true) czy nie (false).</param>
        /// <param name="createFirm">Flaga określająca, czy będzie tworzona także firma (true) czy ma być tworzona tylko baza danych (false).</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult CreateDBAndCompany(DALPluginParameterHolderList paramsForCreateDB, DALPluginParameterHolderList paramsForInstallTables,
                                                 string shortName, string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated, bool createFirm)
        {
            // With createFirm false company stays null; the main overload validates company only
            // when createFirm is true, so null is accepted there.
            ICompany company = null;
            if (createFirm)
            {
                company = new CCompany();
                company.ShortName = shortName;
            }
            IUser admin = new CUser();
            admin.LoginName = cyvetroAdminName;
            admin.Password = cyvetroAdminPwd;
            admin.Authentication = cyvetroAdminIntegrated ? UserAuthenticationMode.UsingIntegratedLogon : UserAuthenticationMode.UsingStandardLogon;
            admin.Disabled = false;
            // createFirm is forwarded explicitly; installServerLogins and createDemoData keep
            // their defaults.
            return CreateDBAndCompany(paramsForCreateDB, paramsForInstallTables, company, admin, createFirm);
        }

        /// <summary>Tworzy bazę danych, tworzy nową firmę, loguje administratora firmy.</summary>
        /// <param name="paramsForCreateDB">Parametry połączeniowe, które są niezbędne przy tworzeniu bazy danych, czyli docelowo wykorzystywane tylko przy próbie założenia nowej bazy danych i są zwracane do stanu "empty" po zakończeniu tworzenia bazy.</param>
        /// <param name="paramsForInstallTables">Parametry połączeniowe, docelowe, które będą ustawione w aktualnie śledzonych dostawcach bazodanowych.</param>
        /// <param name="company">Dane tworzonej firmy.</param>
        /// <param name="cyvetroAdmin">Obiekt użtykownika, którego grupa dostępu zostanie automatycznie zmieniona na administratorów firmy "Cyvetro11".</param>
        /// <param name="createFirm">Flaga określająca, czy będzie tworzona także firma (true) czy ma być tworzona tylko baza danych (false).</param>
        /// <param name="installServerLogins">Informuje, czy logowanie na serwer dla nowo tworzonej bazy danych powinny być założone.</param>
        /// <param name="createDemoData">Informacja, że trzeba utworzyć dane demonstracyjne do przetestowania działania, przekazywane do modułów.</param>
        /// <returns>Wynik operacji.</returns>
        public static IResult CreateDBAndCompany(DALPluginParameterHolderList paramsForCreateDB, DALPluginParameterHolderList paramsForInstallTables,
                                                 ICompany company, IUser cyvetroAdmin, bool createFirm = true, bool installServerLogins = true, bool createDemoData = false)
        {
            // Both parameter lists and the admin are validated up front; an invalid argument
            // returns before any event subscription or database work.
            CResult result = EVRIVIKParamsValidator.Validate(FCompanyResource.CreateDBAndCompany,
                new CParamValidator("paramsForCreateDB", paramsForCreateDB),
                new CParamValidator("paramsForInstallTables", paramsForInstallTables),
                new CParamValidator("cyvetroAdmin", cyvetroAdmin));
            if (!result.Success)
                return result;

            // companyName stays empty when no firm is created; otherwise it holds ShortName and is
            // used later when the database is added to the configuration.
            string companyName = string.Empty;
            if (createFirm)
            {
                result = EVRIVIKParamsValidator.Validate(FCompanyResource.CreateDBAndCompany,
                    new CParamValidator("company", company));
                if (!result.Success)
                    return result;

                companyName = company.ShortName;
            }

            try
            {
                // The thrown exception is caught by the outer catch and returned as a failed
                // result; nothing has been created at this point.
                if (FApplication.State != ApplicationState.Loaded)
                    throw new CompanyException("Do utworzenia firmy aplikacja musi być w stanie 'Loaded'.");

                // The flag is reset before subscribing, so only a creation raised during this call
                // can set it.
                SessionData.WasDataBaseCreated = false;
                DALFInitialization.DataBaseCreated += new DataBaseCreatedEventHandler(DALFInitialization_DataBaseCreated);
                // The progress scope totals 100.0; the positions given to End, AddResult and
                // BeginNested below rise from 1.0 to 100.0 in step order.
                using (var databaseCreateScope = new DatabaseCreatingScope())
                using (OperationProgressScope ps = new OperationProgressScope("Tworzenie firmy", 100.0))
                {
                    try
                    {
                        // Session-scoped configuration entries are cleared before connecting to
                        // the server for the new database.
                        result.Check(FConfig.ClearScope(ConfigEntryScope.Session));

                        ps.Begin("Weryfikacja parametrów połączeniowych");

                        CResult result1;
                        // result1 holds the main plugin lookup; its RuntimeRegUId is kept so later
                        // calls can set parameters on that plugin.
                        result1 = new CResult(FDALPlugin.GetMainPluginRegistrationInfo(out IDALPluginRegistrationInfo dalPlugin));
                        Guid dalPluginID = dalPlugin.RuntimeRegUId;

                        // The clone has Database held as null, so the main plugins are first
                        // initialized against the server without a target database; the changes
                        // are made on the clone.
                        DALPluginParameterHolderList paramsList = paramsForCreateDB.Clone();
                        paramsList.HoldOnStringValue("Database", null);
                        result.CheckAndVerify(DALFInitialization.InitializeMainDALPlugins(paramsList));
                        // Server properties and the user's right to create the database are
                        // checked before anything is created; installServerLogins is passed to the
                        // user check.
                        result.CheckAndVerify(FDatabase.ValidateServerProperties());
                        result.CheckAndVerify(FDatabase.VerifyUserForCreateDB(installServerLogins));

                        // The plugin lookup result is reported to progress first and only then
                        // verified into the main result.
                        ps.End(1.0, result1);
                        result.CheckAndVerify(result1);

                        ps.Begin("Ustawianie parametrów połączeniowych");
                        // Now the full creation parameters, including the database name, are set
                        // on the main plugin.
                        result1.Check(FDALPlugin.SetPluginParameters(dalPluginID, paramsForCreateDB));
                        ps.End(2.0, result1);
                        result.CheckAndVerify(result1);

                        ps.Begin("Zakładanie bazy danych");
                        // InitializeDALPlugins is the step after which DataBaseCreated must have
                        // fired; if the flag is still false an error is added even when the call
                        // itself reported success.
                        result1 = new CResult(DALFInitialization.InitializeDALPlugins());
                        if (!SessionData.WasDataBaseCreated)
                            result1.Add(new CompanyException("Błąd. Baza danych nie została utworzona."));

                        ps.End(6.0, result1);
                        result.CheckAndVerify(result1);

                        // SA* values from the target parameters are the credentials for the
                        // package tables, while Integrated, UserName and Password are those for
                        // the company tables.
                        bool packageTablesIntegrated = paramsForInstallTables.GetHoldedBoolValue("SAIntegrated");
                        string packageTablesLoginName = paramsForInstallTables.GetHoldedStringValue("SAUser");
                        string packageTablesPassword = paramsForInstallTables.GetHoldedStringValue("SAPwd");

                        //logowanie na serwer dla tabel firmy
                        bool tablesIntegrated = paramsForInstallTables.GetHoldedBoolValue("Integrated");
                        string tablesLoginName = paramsForInstallTables.GetHoldedStringValue("UserName");
                        string tablesPassword = paramsForInstallTables.GetHoldedStringValue("Password");

                        IResult checkResult = null;
                        // With installServerLogins, logins for both credential sets are created;
                        // otherwise the existing logins' default language is fixed using the SA
                        // credentials from paramsForCreateDB.
                        if (installServerLogins)
                        {
                            ps.Begin("Tworzenie loginów na serwerze");
                            checkResult = FDatabase.InstallServerLogins(packageTablesLoginName, packageTablesPassword, tablesLoginName, tablesPassword);
                        }
                        else
                        {
                            ps.Begin("Weryfikacja domyślnego języka dla loginów na serwerze");
                            // SAIntegrated falls back to false when the entry or its value is
                            // null.
                            bool saIntegrated = Convert.ToBoolean(paramsForCreateDB["SAIntegrated"]?.Value ?? false);
                            string saLoginName = paramsForCreateDB["SAUser"].Value.ToString();
                            string saPassword = paramsForCreateDB["SAPwd"].Value.ToString();
                            checkResult = FDatabase.FixDBUsersDefaultLanguage(saIntegrated, saLoginName, saPassword, packageTablesLoginName, tablesLoginName);
                        }
                        ps.End(8.0, checkResult);
                        result.CheckAndVerify(checkResult);

                        //tworzenie użytkowników
                        var curWI = System.Security.Principal.WindowsIdentity.GetCurrent();
                        if (curWI != null)
                        {
                            if (packageTablesIntegrated) packageTablesLoginName = curWI.Name;
                            if (tablesIntegrated) tablesLoginName = curWI.Name;
                        }

                        ps.Begin("Dodawanie użytkowników do bazy danych");
                        checkResult = FDatabase.CreateDBUsers(packageTablesLoginName, tablesLoginName, false, false);
                        ps.End(10.0, checkResult);
                        result.CheckAndVerify(checkResult);

                        //ustawienie parametrów połączeniowych dla dalewj pracy
                        ps.Begin("Ustawianie docelowych parametrów połączeniowych");

                        // CreateMisingDB is set to false on the target parameters before they are
                        // applied and the plugins are initialized again with them.
                        paramsForInstallTables.HoldOnBoolValue("CreateMisingDB", false);
                        result1 = new CResult(FDALPlugin.SetPluginParameters(dalPluginID, paramsForInstallTables));
                        result1.Append(DALFInitialization.InitializeDALPlugins());

                        ps.End(11.0, result1);
                        result.CheckAndVerify(result1);


                        //przygotowanie modułów do instalacji
                        result1 = new CResult("Przygotowanie wersji modułów do instalacji");

                        // The system version starts in Upgrading state with no previous version;
                        // the finally block below rewrites its state and info.
                        var systemVersion = new CModuleDataBaseVersion();
                        systemVersion.Version = FModulesVersions.SystemVersion;
                        systemVersion.PreviousVersion = null;
                        systemVersion.SystemVersion = FModulesVersions.SystemVersion;
                        systemVersion.InstallDate = EVRIVIKDateTime.Now;
                        systemVersion.VersionState = EVersionState.Upgrading;

                        // An empty set of registered modules is an error, since there would be
                        // nothing to install.
                        result1.Check(FModulesVersions.GetRegisteredModules(out Dictionary<string, IRegisteredModule> registeredModules));
                        if (result1 && registeredModules.Count == 0)
                            result1.Add(new ModulesVersionsException("Brak zarejestrowanych modułów {0}", FResources.SystemNameInMessage_D));

                        // Each registered module gets a target version in Upgrading state, keyed
                        // by its Code; with createDemoData a "CreateDemoData" key with a null
                        // value is added to its AdditionalParams.
                        var modulesInstallParams = new CModulesInstallParams();
                        modulesInstallParams.TargetSystemVersion = FModulesVersions.SystemVersion;

                        if (result1)
                        {
                            foreach (IRegisteredModule registeredModule in registeredModules.Values)
                            {
                                CModuleDataBaseVersion targetVersion = new CModuleDataBaseVersion(registeredModule);
                                targetVersion.PreviousVersion = null;
                                targetVersion.InstallDate = EVRIVIKDateTime.Now;
                                targetVersion.VersionState = EVersionState.Upgrading;

                                var moduleInstallParams = new CModuleInstallParams(targetVersion);
                                if (createDemoData)
                                    moduleInstallParams.AdditionalParams.Add("CreateDemoData", null);
                                modulesInstallParams.Add(targetVersion.Code, moduleInstallParams);
                            }
                        }
                        // A failure in preparing versions is reported at position 11.0 and then
                        // stops the flow through CheckAndVerify.
                        if (!result1)
                            ps.AddResult(11.0, result1.FinishedOperationDescription, result1);

                        result.CheckAndVerify(result1);


                        // Database resources of all modules are installed as a nested operation
                        // ending at 60.0.
                        ps.BeginNested(60.0);
                        result.CheckAndVerify(FDALInstaller.InstallDBResources(modulesInstallParams));
                        ps.EndNested();
                        


                        //oznaczenie wersji jako zainstalowane
                        result1 = new CResult("Zapisywanie informacji o instalacji");
                        // Versions are first saved in Upgrading state, so a failure in the later
                        // steps leaves records that the finally block updates to InstallError.
                        result1.Check(FModulesVersions.SaveSystemVersion(systemVersion));
                        foreach (IModuleInstallParams installParams in modulesInstallParams.Values)
                        {
                            result1.Append(FModulesVersions.SaveModuleVersion(installParams.TargetVersion));
                        }
                        if (!result1)
                            ps.AddResult(60.0, result1.FinishedOperationDescription, result1);

                        result.CheckAndVerify(result1);


                        // The finally part below finalizes version states and logs out of the firm
                        // even when admin creation, module installation or firm creation fail or
                        // throw.
                        try
                        {
                            using(new AllowUndefinedStateScope())
                            {
                                //tworzenie użytkownika admina i logowanie
                                string checkDescription = EVRIVIKUtility.FormatString("Utworzenie i uwierzytelnienie administratora {0}", FResources.SystemNameInMessage_D);
                                ps.Begin(checkDescription);

                                result1 = new CResult(checkDescription);
                                IIdentifier userId = null;
                                // The admin is looked up by LoginName only when one is given; if a
                                // user is found, no admin is created or authenticated and result1
                                // is reported as is.
                                if (result1 && !String.IsNullOrEmpty(cyvetroAdmin.LoginName))
                                    result1.Check(FUsers.GetUser(cyvetroAdmin.LoginName, out userId));
                                if (result1 && CIdentifier.IsNullOrEmpty(userId))
                                {
                                    // For an integrated admin the login name is replaced by the
                                    // current Windows identity name; after AddFirstAdminUser the
                                    // admin is authenticated in "FirmGroup" with the integrated
                                    // flag and the given password.
                                    if (cyvetroAdmin.Authentication == UserAuthenticationMode.UsingIntegratedLogon && curWI != null)
                                        cyvetroAdmin.LoginName = curWI.Name;

                                    result1.Check(FRoles.AddFirstAdminUser(cyvetroAdmin));
                                    if (result1)
                                        result1.Add(FLoginService.AuthenticateUser("FirmGroup", cyvetroAdmin.LoginName, (cyvetroAdmin.Authentication == UserAuthenticationMode.UsingIntegratedLogon), new CUserPassword(cyvetroAdmin.Password)));

                                    // On success a fresh CResult with only the description is
                                    // reported, so progress shows the step without its
                                    // sub-results.
                                    if (!result1.Success)
                                        ps.End(65.0, result1);
                                    else
                                        ps.End(65.0, new CResult(checkDescription));
                                }
                                else
                                    ps.End(65.0, result1);

                                result.CheckAndVerify(result1);
                            }

                            // Modules are installed as a nested operation ending at 70.0, after
                            // the admin is authenticated.
                            ps.BeginNested(70.0);
                            //instalowanie modułów
                            var result3 = new CResult(FModules.InstallModules(modulesInstallParams));                            
                            ps.EndNested();
                            result.CheckAndVerify(result3);


                            ps.Begin("Wejście do firmy");
                            //wejście do firmy
                            result1 = new CResult(FApplication.FirmLogOn());
                            ps.End(80.0, result1);
                            result.CheckAndVerify(result1);


                            if (createFirm)
                            {
                                ps.Begin("Tworzenie danych firmy");
                                result1 = new CResult(ps.CurrentOperation);
                                // The passed company is saved only if _GetCompany finds none, and
                                // then without asking subscribers; an existing company is kept.
                                result.CheckAndVerify(_GetCompany(out ICompany c));
                                if (c == null)
                                    result1.Check(_CreateCompany(company, false));

                                ps.End(90.0, result1);
                                result.CheckAndVerify(result1);
                            }
                        }
                        finally
                        {
                            //zaznaczanie, że instalacja się zakończyła
                            result1 = new CResult("Zapisywanie wersji modułów");
                            // Each module version becomes OK or InstallError from the overall
                            // result; VersionInfo is filled only when still null, with the result
                            // text when the state is warning or worse, so a result that converts
                            // to true with a warning records OK plus that text.
                            foreach (IModuleInstallParams installParams in modulesInstallParams.Values)
                            {
                                installParams.TargetVersion.VersionState = result ? EVersionState.OK : EVersionState.InstallError;
                                if (installParams.TargetVersion.VersionInfo == null)
                                    installParams.TargetVersion.VersionInfo = result.State >= EResultStatus.warning ? result.ToString() : String.Empty;
                                installParams.TargetVersion.InstallDate = EVRIVIKDateTime.Now;
                                result1.Append(FModulesVersions.SaveModuleVersion(installParams.TargetVersion));
                            }

                            // Unlike the module versions, the system version's VersionInfo is
                            // always overwritten.
                            systemVersion.VersionState = result ? EVersionState.OK : EVersionState.InstallError;
                            systemVersion.VersionInfo = result.State >= EResultStatus.warning ? result.ToString() : String.Empty;
                            systemVersion.InstallDate = EVRIVIKDateTime.Now;
                            // The product line is saved into the main result, while the version
                            // saves go into result1 and are reported at 91.0.
                            result.Check(FDatabase.SaveDatabaseProductLine());
                            result1.Append(FModulesVersions.SaveSystemVersion(systemVersion));

                            if (!result1)
                                ps.AddResult(91.0, result1.FinishedOperationDescription, result1);

                            result.Check(result1);


                            // The database is added to the configuration only when a firm was
                            // requested and both results are successful; server and database come
                            // from the target parameters and the name from companyName.
                            if (createFirm && result1 && result)
                            {
                                ps.Begin("Dołączenie firmy do konfiguracji");

                                CConfiguredDatabaseInfo configuredDatabase = new CConfiguredDatabaseInfo(paramsForInstallTables.GetHoldedStringValue("SQLServer"),
                                    paramsForInstallTables.GetHoldedStringValue("Database"), companyName);

                                result1.Check(configuredDatabase.FetchInfoFromDatabase());
                                result1.Check(configuredDatabase.InitializeSelectedModulesWithAllRegistered());
                                // The configured database gets the database type FDatabase expects
                                // before it is added to the main plugin's configured databases.
                                configuredDatabase.SageDatabaseType = FDatabase.GetExpectedDatabaseType();

                                //inicjalizacja dalplugina dla konfiguracji
                                checkResult = FDALPlugin.AddParametersToMainPluginConfiguredDatabases(configuredDatabase, paramsForInstallTables);

                                ps.End(93.0, checkResult);
                                result.Check(checkResult);

                                // The opening trace records the admin login, authentication mode
                                // and this application instance; the adding trace records the
                                // server from the creation parameters.
                                result.Check(SaveCompanyOpeningTrace(new CCompanyOpeningTrace(cyvetroAdmin.LoginName, cyvetroAdmin.Authentication, EVRIVIKDateTime.Now, FApplication.InstanceId, configuredDatabase)));
                                result.Check(SaveCompanyAddingTrace(new CCompanyAddingTrace(paramsForCreateDB.GetHoldedStringValue("SQLServer"))));
                            }


                            ps.Begin("Wyjście z firmy");
                            result1 = new CResult("Wyjście z firmy");
                            // Any authenticated user is reset first, inside
                            // AllowUndefinedStateScope.
                            if (FLoginService.IsAnyUserLoggedIn())
                            {
                                using(new AllowUndefinedStateScope())
                                {
                                    result1.Check(FLoginService.ResetAuthenticatedUser());
                                }
                            }
                            // On success, or while the application is still Loaded, the firm is
                            // logged off; otherwise modules are cleaned and all DAL resources
                            // released instead.
                            if (result || FApplication.State == ApplicationState.Loaded)
                                result1.Append(FApplication.FirmLogOff());
                            else
                            {
                                result.Check(FModules.CleanModulesAfterError());
                                result1.Append(DALFInitialization.ReleaseAllResources());
                            }
                            // Active connections are verified after logging off, whatever the
                            // outcome.
                            result.CheckAndVerify(DbConnectionsMonitor.VerifyActiveConnections());

                            ps.End(100.0, result1);
                            result.Check(result1);


                            // The list-change event is raised whenever this finally block reaches
                            // this point, including after failures.
                            OnCompaniesListChange(CompaniesListChangeType.NewAdded);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from any step inside the scopes are added to the result, and
                        // the finally below still runs.
                        result.Add(ex);
                    }
                    finally
                    {
                        // Plugin parameters are emptied in every case, and the final progress
                        // entry names success or failure with the scope duration.
                        result.Check(FDALPlugin.SetPluginsParametersEmpty());
                        ps.AddResult(String.Concat(result ? "Firma została utworzona" : "Błąd tworzenia firmy", ", czas: ", ps.ScopeDurationString), result);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches the Loaded-state exception and anything thrown while opening the scopes.
                result.Add(ex);
            }
            finally
            {
                // The handler is detached in every case, so a later database creation elsewhere
                // cannot set the flag.
                DALFInitialization.DataBaseCreated -= DALFInitialization_DataBaseCreated;
            }

            return result;
        }
        /// <summary>
        /// The server and database names are ignored; only the flag checked after
        /// InitializeDALPlugins is set.
        /// </summary>
        private static void DALFInitialization_DataBaseCreated(string serverName, string dataBaseName)
        {
            SessionData.WasDataBaseCreated = true;
        }

        #region Event UpgradeDBAndCompanyNeeded
        /// <summary>Zdarzenie następujące przy starcie aplikacji, kiedy aktualizuje bazę danych i firmę.
        /// </summary>
        public static event ResultEventHandler<UpgradeDBAndCompanyNeededEventArgs> UpgradeDBAndCompanyNeeded
        {
            // Handlers are stored in SessionData, so the event lives with the session data rather
            // than with this class.
            add { SessionData.UpgradeDBAndCompanyNeeded += value; }
            remove { SessionData.UpgradeDBAndCompanyNeeded -= value; }
        }
        /// <summary>Wyłącza możliwość obsługiwania zdarzenia <see cref="UpgradeDBAndCompanyNeeded"/>.
        /// </summary>
        public static void NoNoNoUpgrade()
        {
            // Subtracting the whole delegate from itself leaves no handler at all, so every
            // subscriber is removed; later subscriptions still work.
            if (SessionData.UpgradeDBAndCompanyNeeded != null)
                SessionData.UpgradeDBAndCompanyNeeded -= SessionData.UpgradeDBAndCompanyNeeded;
        }
        #endregion //Event UpgradeDBAndCompanyNeeded

        #region Event CantStartDBAndCompanyUpgrade
        /// <summary>Zdarzenie następujące przy starcie aplikacji, kiedy nie uruchomiono automatycznej
        /// instalacji modułów w bazie danych i firmie.
        /// </summary>
        public static event ResultEventHandler<CantStartDBAndCompanyUpgradeEventArgs> CantStartDBAndCompanyUpgrade
        {
            // Handlers are kept in SessionData, in the same way as UpgradeDBAndCompanyNeeded.
            add { SessionData.CantStartDBAndCompanyUpgrade += value; }
            remove { SessionData.CantStartDBAndCompanyUpgrade -= value; }
        }
        #endregion //Event CantStartDBAndCompanyUpgrade
    }
}
