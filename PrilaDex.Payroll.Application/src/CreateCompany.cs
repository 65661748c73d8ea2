/*
 * Creates a new payroll company: it builds its database and administrator user, fills in company
 * and user data, grants the administrator rights and stores one setting row. The public
 * CompanyCreate overloads drive the whole run, calling FillCompanyData, FillUsersData and
 * AddRightsForUser in that order between opening and closing the new company. Work runs inside one
 * session marked by the static mainSessionId, which turns away a second run while one is in
 * progress. The ZENTEDEX and CMN administration modules are loaded first and unloaded in the
 * finally block, and dependent background loaders are paused the same way. Errors gather in a
 * CResult, are copied into the caller's models, and decide the boolean result.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Unity;
using PrilaDex.Administration.ApplicationLayer;
using PrilaDex.Administration.BusinessLayer.Managers;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Models;
using PrilaDex.Payroll.Application.Resources;
using PrilaDex.Payroll.Interfaces;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Subjects.Contractors;
using Lorvomex.Common.Subjects.Employees;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Users;
using PrilaDex.BankTransfer.Service;
using PrilaDex.Defs;
using PrilaDex.DocumentsSystem;
using PrilaDex.Payroll.Reminders.Interfaces;
using PrilaDex.Payroll.HRsys.Interfaces;
using PrilaDex.Payroll.eZLA.Interfaces;
using PrilaDex.Payroll.Common.Interfaces.PPK;
using Lorvomex.Common.StructTree.Struct;
using Cyvetro.Kadry.X3;
using Cyvetro.Modules.Administration.CMN;
using Cyvetro.Modules.Administration.ZENTEDEX;
using Cyvetro.Modules.Administration.ZENTEDEX.Common;
using Cyvetro.CyvetroVersions;
using Cyvetro.Kadry.ZENTEDEXAppServices;
using PrilaDex.OnlineLicencing.Interfaces;


namespace PrilaDex.Payroll.Application
{
    public class CreateCompany : ICreateCompany
    {
        /// <summary>
        /// Unity container supplied by the caller. The four optional loaders are resolved only when
        /// registered, but ILicencingManager is resolved without that check whenever licence
        /// registration is requested.
        /// </summary>
        private IUnityContainer container;

        /// <summary>
        /// Keeps the container for later resolution; nothing else is set up here, so modules and
        /// sessions are handled per call.
        /// </summary>
        public CreateCompany(IUnityContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Shared by every instance because it is static. A non-empty value means a company
        /// creation is running; it is set just before the try block and reset to an empty string in
        /// its finally block.
        /// </summary>
        static string mainSessionId;
        /// <summary>
        /// Reset to an empty string together with mainSessionId when a creation run ends.
        /// </summary>
        static string magicSessionTag;

        /// <summary>
        /// Returns true between the moment CompanyCreate stores a session id and the moment its
        /// finally block clears it. Both null and the empty string count as no session.
        /// </summary>
        public static bool IsSessionOpened()
        {
            return !String.IsNullOrEmpty(mainSessionId);
        }



        /// <summary>
        /// Convenience overload. It opens a progress scope sized 100 and passes it to the main
        /// overload, which reports into it at 90 (nested), 92, 95, 98 and 100. The using block
        /// disposes the scope after the call returns.
        /// </summary>
        public bool CompanyCreate(IAddCompanyData data, bool createDemoData = false)
        {
            using (OperationProgressScope progress = new OperationProgressScope("Tworzenie firmy", 100.0))
            {
                return this.CompanyCreate(data, createDemoData, progress);
            }          
        }


        /// <summary>
        /// Blokowanie zewnętrznych eventów na wypadek zmian uprawnien dodawanych
        /// </summary>
        public bool CompanyCreate(IAddCompanyData data, bool createDemoData, OperationProgressScope progress)
        {
            // Collects the outcome of every step. The method returns false when this result ends
            // up holding an error, and its short text is what gets copied into the models' error
            // and log fields.
            CResult result = new CResult("MainCreateComapny");
           
            // Permission events stay off for the whole run because rights are added during
            // creation. They are turned back on in the finally block below.
            ManagePermissionsHelper.ManagePermissionsEvents(false);
            using (new KIPAdministrationScope(true))
            {
                // The nested segment of 90 covers database and company creation. It is closed with
                // EndNested right after CreateDBAndCompany.
                if (progress != null)
                {
                    progress.BeginNested(90.0);
                }
                
                // The first parameter set depends on LoggingChecked. When it is true, both
                // user-name and password pairs are passed as empty strings, so only the flag
                // carries the logon mode. Otherwise the server model's UserName and UserPassword
                // fill both pairs. For example, LoggingChecked true gives ("", "", ..., "", "").
                var SQLserverPluginParameters = DBAdministrator.SetMSSQLServerDALPluginParameters(data.DServerDataModel.ServerName, data.DServerDataModel.DatabaseName, true, data.DServerDataModel.LoggingChecked == true ? true : false, data.DServerDataModel.LoggingChecked == true ? "" : data.DServerDataModel.UserName, 
                                                                                                  data.DServerDataModel.LoggingChecked == true ? "" : data.DServerDataModel.UserPassword, data.DServerDataModel.LoggingChecked, data.DServerDataModel.LoggingChecked == true ? "" : data.DServerDataModel.UserName, data.DServerDataModel.LoggingChecked == true ? "" : data.DServerDataModel.UserPassword);

                // The second parameter set ignores LoggingChecked and always passes false for it.
                // It takes the admin and user credentials from DLogParametersModel, and both sets
                // go to CreateDBAndCompany together.
                var SQLserverPluginParameters2 = DBAdministrator.SetMSSQLServerDALPluginParameters(data.DServerDataModel.ServerName, data.DServerDataModel.DatabaseName, true, false, data.DLogParametersModel.DBAdminName, data.DLogParametersModel.DBAdminPassword, 
                                                                                                   false, data.DLogParametersModel.DBUserName, data.DLogParametersModel.DBUserPassword);

                // In demo mode the short name, admin login, full name and NIP come from resources,
                // and the admin password and licence are empty. Otherwise each value is read from
                // DCompanyDataModel.
                string short_name =  createDemoData  ? Resources.Resource.ZENTEDEXDemoShortName   : data.DCompanyDataModel.ShortCompanyName;
                string admin_name =  createDemoData  ? Resources.Resource.ZENTEDEXDemoAdminName   : data.DCompanyDataModel.AdminName;
                string admin_password = createDemoData  ? String.Empty : data.DCompanyDataModel.AdminPassword;
                string name =        createDemoData  ? Resources.Resource.ZENTEDEXDemoName        : data.DCompanyDataModel.CompanyName;
                string nip =         createDemoData  ? Resources.Resource.ZENTEDEXDemoNIP         : data.DCompanyDataModel.NIP;
                string licence =     createDemoData  ? String.Empty                          : data.DCompanyDataModel.LicenceNumber;
                

                // Because this stays false here, the administrator user built below gets
                // UsingIntegratedLogon.
                bool weakAdminPassword = false;

                // A run already in progress, in this or any other instance, makes the call return
                // false before any module or database work starts.
                if (IsSessionOpened()) { return false; }
                // The id is a fixed prefix plus a fresh GUID. IsSessionOpened only checks that the
                // value is non-empty, so the exact text does not matter to this class.
                mainSessionId = EVRIVIKUtility.FormatString("SAD_MainSession_{0}", Guid.NewGuid()).ToString();

                // Product line, resource parameters and the administration flag are set before any
                // module is loaded. The module loads below run with these values in place.
                FResources.ProductLine = SageProductLine.PayrollAndHR;
                FApplication.SetResourcesParametersFromApplicationInfo();
                FApplication.Info.AdministrationModule = true;

                
                try
                {
                    
                    // Each optional loader present in the container is told not to start its
                    // service (false) during creation. The finally block passes true to the same
                    // four loaders, and unregistered ones are skipped in both places.
                    if (container.IsRegistered<IRemindersLoader>()) container.Resolve<IRemindersLoader>().AddServiceToInitialize(false);

                    if (container.IsRegistered<IHRsysLoader>()) container.Resolve<IHRsysLoader>().AddServiceToInitialize(false);

                    if (container.IsRegistered<IEzlaLoader>()) container.Resolve<IEzlaLoader>().AddServiceToInitialize(false);

                    if (container.IsRegistered<IPpkLoader>()) container.Resolve<IPpkLoader>().AddServiceToInitialize(false);

                    // System versions are registered before modules are loaded, because the module
                    // names below are built from assembly versions.
                    FModulesVersions.RegisterSystemVersions(FCyvetroVersions.SystemVersions);

                    // When no progress scope is given, the base administration module is loaded as
                    // well. Its assembly name is built from the core version with a fixed culture
                    // and key token, and the call goes through AddAndVerify like the other steps.
                    if (progress == null)
                    {
                        string parameters = $", Version = {EVRIVIKUtility.GetCoreVersion().ToString()}, Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";                        
                        result.AddAndVerify(FModules.Load(new IModuleToLoad[] { new CModuleToLoad(new System.Reflection.AssemblyName("Lorvomex.Modules.Administration" + parameters), true) }));                        
                    }

                    // The CMN and ZENTEDEX administration modules must be loaded before the company and
                    // rights are created. They are unloaded in finally.
                    result.AddAndVerify(FModules_Load());
                    
                    // The password policy scope stays open while the user is created and through
                    // every later step up to closing the company, and is disposed after that.
                    using (PasswordPolicyScope passwordPolicyScope = new PasswordPolicyScope(new CPasswordPolicy()))
                    {
                        // Only the short and full names are set before creation. NIP and the other
                        // company data are written later by FillCompanyData, after the company has
                        // been opened.
                        ICompany newCompany = new CCompany();
                        newCompany.ShortName = short_name;
                        newCompany.Name = name;

                        // The administrator's login and password come from the values chosen
                        // above; in demo mode the password is empty.
                        IUser user = new CUser();
                        user.LoginName = admin_name;
                        user.Password = admin_password;
                        user.Authentication = weakAdminPassword ? UserAuthenticationMode.UsingStandardLogon : UserAuthenticationMode.UsingIntegratedLogon;
                        user.Disabled = false;

                        // Creates the database and company in one call, using both parameter sets,
                        // the new company and its administrator. The createDemoData flag is passed
                        // on unchanged.
                        result.AddAndVerify(FCompany.CreateDBAndCompany(SQLserverPluginParameters, SQLserverPluginParameters2, newCompany, user, true, true, createDemoData ));

                        if (progress != null)
                        {
                            // Closes the nested 90 segment opened at the start, so later End calls
                            // report against the outer scope.
                            progress.EndNested();
                        }
                        // Opens the new company as its administrator, with a new empty identifier
                        // and the same plain password. Later steps such as GetCompany and the
                        // permission calls act on this open company.
                        result.AddAndVerify(FCompany.OpenCompany(data.DServerDataModel.ServerName, data.DServerDataModel.DatabaseName, new CIdentifier(), admin_name, false, new CUserPassword(admin_password)));

                        if (progress != null)
                        {
                            // Progress moves to 92 once the company is open.
                            progress.End(92.0, result);
                        }                        
                        try
                        {
                            // Built from the admin credentials in DLogParametersModel with a
                            // 15-second connect timeout. FillCompanyData uses it in demo mode, and
                            // so does the settings insert below.
                            string connstr = String.Format("Data Source={0};Initial Catalog={1};User id={2};Password={3};Connection Timeout=15;", data.DServerDataModel.ServerName, data.DServerDataModel.DatabaseName, data.DLogParametersModel.DBAdminName, data.DLogParametersModel.DBAdminPassword);
                            // Filling company and user data, and licence registration, run only
                            // when both name and NIP are non-null. FillCompanyData also skips its
                            // work when either one is empty.
                            if (name != null && nip != null)
                            {
                                using (new DatabaseCreatingScope())
                                {
                                    // Company data is filled before user data, and both run inside
                                    // the database-creating scope.
                                    result.AddAndVerify(FillCompanyData(createDemoData, name, nip, connstr));
                                    result.AddAndVerify(FillUsersData(createDemoData));
                                }
                                // Registration runs only when it is enabled and registration data
                                // is present.
                                if (data.LicenceRegistrationModel.IsRegistrationEnabled && data.LicenceRegistrationModel.RegistrationData != null )
                                {
                                    try
                                    {
                                        // A failure here does not change result. Its message goes
                                        // only into LicenceRegistrationError, so the company is
                                        // still created.
                                        container.Resolve<ILicencingManager>().SendRegistration(data.LicenceRegistrationModel.RegistrationData);
                                    }
                                    catch (Exception ex)
                                    {
                                        data.DCompanyDataModel.LicenceRegistrationError = ex.Message;
                                    }
                                }
                            }

                            // Progress moves to 95 before rights are granted and to 98 afterwards.
                            if (progress != null)
                            {
                                progress.End(95.0, result);
                            }
                            // Rights are added after the user data is filled. AddRightsForUser
                            // grants them to the user that GetCurrentUserIdWithoutLogon reports.
                            result.AddAndVerify(AddRightsForUser(createDemoData));

                            if (progress != null)
                            {
                                progress.End(98.0, result);
                            }
                            // Writes one row to kd.INIFILE with fixed file, section and key
                            // values, through its own connection built from connstr.
                            using (SqlConnection conn = new SqlConnection(connstr))
                            {
                                try
                                {
                                    conn.Open();
                                    if (conn.State == System.Data.ConnectionState.Open)
                                    {
                                        using (SqlCommand cmd = new SqlCommand(@"INSERT INTO kd.INIFILE (plik,sekcja,klucz,napis) VALUES (@plik,@sekcja, @klucz, @napis)", conn))
                                        {
                                            cmd.Parameters.Add("@plik", System.Data.SqlDbType.NChar).Value = "Lorvomex.ini";
                                            cmd.Parameters.Add("@sekcja", System.Data.SqlDbType.NChar).Value = "KDNewFirmReports";
                                            cmd.Parameters.Add("@klucz", System.Data.SqlDbType.NChar).Value = "MedicalInsurance";
                                            // The value is "1" only when CompanyLicenced is true.
                                            // Both false and null give "0".
                                            var k = data.DCompanyDataModel.CompanyLicenced == true ? "1" : "0";
                                            cmd.Parameters.Add("@napis", System.Data.SqlDbType.NChar).Value = k;
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                                // Errors from opening the connection or running the insert are
                                // caught inside this using block and are not added to result.
                                conn.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is added only when result holds no error yet, so an
                            // error recorded earlier stays the one reported. Demo runs write the
                            // text to the server model, other runs write it to the company model,
                            // and both write it to the summary log. CloseCompany still runs after
                            // this catch.
                            if (!result.Error)
                            {
                                result.Add(ex);
                            }
                            if (createDemoData)
                            {
                                data.DServerDataModel.ErrorMessage = result.ToStringShort();
                            }
                            else
                            {
                                data.DCompanyDataModel.ErrorMessage = result.ToStringShort();
                            }
                            
                            data.DCompanySummaryModel.LogText = result.ToStringShort();
                        }
                        try
                        {
                            // Closing runs whether or not the block above failed, so the company
                            // opened earlier is released in both cases.
                            result.AddAndVerify(FCompany.CloseCompany());
                        }
                        catch (Exception)
                        {
                            // On a close failure the current result text goes to the same fields
                            // as in the other catch blocks. The exception itself is not added to
                            // result here.
                            if (createDemoData )
                            {
                                data.DServerDataModel.ErrorMessage = result.ToStringShort();
                            }
                            else
                            {
                                data.DCompanyDataModel.ErrorMessage = result.ToStringShort();
                            }
                            
                            data.DCompanySummaryModel.LogText = result.ToStringShort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures from module loading, creation or opening. The first error
                    // is kept and sent to the same fields as in the inner catch.
                    if (!result.Error)
                    {
                        result.Add(ex);
                    }
                    if (createDemoData)
                    {
                        data.DServerDataModel.ErrorMessage = result.ToStringShort();
                    }
                    else
                    {
                        data.DCompanyDataModel.ErrorMessage = result.ToStringShort();
                    }
                    data.DCompanySummaryModel.LogText = result.ToStringShort();
                }
                finally
                {
                    // Clearing the session lets the next call pass the IsSessionOpened guard.
                    // After that, modules are unloaded, loaders are switched back to true and
                    // permission events are turned on again, even when an exception occurred.
                    mainSessionId = string.Empty;
                    magicSessionTag = string.Empty;
                    FModules_UnLoad();
                    if (container.IsRegistered<IRemindersLoader>()) container.Resolve<IRemindersLoader>().AddServiceToInitialize(true);
                    if (container.IsRegistered<IHRsysLoader>()) container.Resolve<IHRsysLoader>().AddServiceToInitialize(true);
                    if (container.IsRegistered<IEzlaLoader>()) container.Resolve<IEzlaLoader>().AddServiceToInitialize(true);
                    if (container.IsRegistered<IPpkLoader>()) container.Resolve<IPpkLoader>().AddServiceToInitialize(true);
                    ManagePermissionsHelper.ManagePermissionsEvents(true);
                }

            }
            // Progress is completed at 100 after the administration scope is left.
            if (progress != null)
            {
                progress.End(100.0, result);
            }

            // Success is judged only by whether result holds an error. A caught licence
            // registration error or a caught settings-insert error does not count.
            if (result.Error)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// When the name or NIP is null or empty, nothing is done and an empty result is returned.
        /// Otherwise the open company gets the given name and NIP. In demo mode its address, phones
        /// and bank accounts are also read from the database through the connection string, and
        /// finally the company is saved.
        /// </summary>
        private IResult FillCompanyData(bool createDemoData, String companyName, String companyNip, String connectionString)
        {
            CResult result = new CResult("FillCompanyData");
            if (!String.IsNullOrEmpty(companyName) && !String.IsNullOrEmpty(companyNip))
            {
                ICompany company;
                // Acts on the company opened by CompanyCreate, so it must run after OpenCompany
                // and before CloseCompany.
                FCompany.GetCompany(out company);
                company.Name = companyName;
                company.NIP = companyNip;

                if (createDemoData)
                {
                    using (SqlConnection conn = new SqlConnection(connectionString))
                    {
                        try
                        {
                            conn.Open();
                            if (conn.State == System.Data.ConnectionState.Open)
                            {
                                using (SqlCommand cmd = new SqlCommand(Resources.SQL.commandSQL.ReadCompany_info_for_cdb, conn))
                                {
                                    using (SqlDataReader dr = cmd.ExecuteReader())
                                    {
                                        // An empty result set throws. The catch below adds the
                                        // exception to result, and the final SaveCompany still
                                        // stores the name and NIP.
                                        if (!dr.HasRows)
                                        {
                                            throw new Exception("Nie odnaleziono danych firmy do konwersji!");
                                        }

                                        // Only the first row is used when the query returns
                                        // several.
                                        if (dr.Read())
                                        {
                                            // Each column is read with 'as String', so a database
                                            // null or a non-string value becomes null.
                                            // IfIsNullSetEmpty then turns it into "", which means
                                            // no address or phone field is left null.
                                            company.REGON = IfIsNullSetEmpty(dr["Regon"] as String);
                                            if (company.REGON == null)
                                            {
                                                company.REGON = "";
                                            }
                                            company.Contact.MainPostOfficeAddress.Street = IfIsNullSetEmpty(dr["AdrUlica"] as String);
                                            company.Contact.MainPostOfficeAddress.HouseNo = IfIsNullSetEmpty(dr["AdrNrDomu"] as String);
                                            company.Contact.MainPostOfficeAddress.ApartmentNo = IfIsNullSetEmpty(dr["AdrNrLokalu"] as String);
                                            company.Contact.MainPostOfficeAddress.Commune = IfIsNullSetEmpty(dr["AdrGmina"] as String);
                                            company.Contact.MainPostOfficeAddress.District = IfIsNullSetEmpty(dr["AdrPowiat"] as String);
                                            company.Contact.MainPostOfficeAddress.PostCode = IfIsNullSetEmpty(dr["AdrKodPocztowy"] as String);
                                            company.Contact.MainPostOfficeAddress.PostOffice = IfIsNullSetEmpty(dr["AdrPoczta"] as String);
                                            company.Contact.MainPostOfficeAddress.Place = IfIsNullSetEmpty(dr["AdrMiejscowosc"] as String);
                                            company.Contact.MainPostOfficeAddress.Province = IfIsNullSetEmpty(dr["AdrWojewodztwo"] as String);
                                            company.Contact.MainPostOfficeAddress.Country = IfIsNullSetEmpty(dr["AdrKraj"] as String);
                                            company.Contact.MainPostOfficeAddress.PostOfficeBox = IfIsNullSetEmpty(dr["AdrSkrytka"] as String);
                                            company.Contact.MainTeleITContact.Telephone1 = IfIsNullSetEmpty(dr["Telefon1"] as String);
                                            company.Contact.MainTeleITContact.Telephone2 = IfIsNullSetEmpty(dr["Telefon2"] as String);
                                            company.Contact.MainTeleITContact.Telephone3 = IfIsNullSetEmpty(dr["Telefon3"] as String);
                                            company.Contact.MainTeleITContact.Fax = IfIsNullSetEmpty(dr["Fax1"] as String);
                                            company.Contact.MainTeleITContact.Fax2 = IfIsNullSetEmpty(dr["Fax2"] as String);
                                        }
                                        dr.Close();
                                    }
                                }

                                // The company is saved with its address data and then read again,
                                // so the banking step starts from the stored state.
                                result.AddAndVerify(FCompany.SaveCompany(company));

                                FCompany.GetCompany(out company);

                                using (SqlCommand cmd = new SqlCommand(Resources.SQL.commandSQL.ReadCompany_banks_for_cdb, conn))
                                {
                                    using (SqlDataReader dr = cmd.ExecuteReader())
                                    {
                                        // A company without banking info gets a new CBankingInfo,
                                        // so the Accounts array can be assigned below.
                                        if (company.BankingInfo == null)
                                        {
                                            company.BankingInfo = new CBankingInfo();
                                        }

                                        List<IAccount> accountList = new List<IAccount>();

                                        // Each row becomes an electronic account, saved through
                                        // FCompanyBankAccounts. When the saved account has
                                        // extended attributes, each is marked inherited and its
                                        // element saved again. A copy of the account goes into the
                                        // list.
                                        while (dr.Read())
                                        {
                                            String NazwaRachunku = dr["NazwaRachunku"] as String;
                                            String NazwaBanku = dr["NazwaBanku"] as String;
                                            String NrRachunku = dr["NumerRachunku"] as String;

                                            IAccount account = null;
                                            account = new CAccount(NazwaRachunku, NazwaBanku, NrRachunku, true, "");
                                            account.Electronic = true;
                                            result.CheckAndVerify(FCompanyBankAccounts.SaveAccount(account));

                                            if (account.Element != null && account.Element.ExtendedAttributes != null)
                                            {
                                                foreach (IExAttribute exdef in account.Element.ExtendedAttributes) { exdef.InheritedFlag = true; }
                                                result.Check(FElements.SaveElement(account.Element));
                                            }
                                            accountList.Add(new CAccount(account));
                                        }
                                        // The accounts array is replaced, not extended. With no
                                        // rows it becomes an empty array.
                                        company.BankingInfo.Accounts = accountList.ToArray();
                                        dr.Close();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any database or save error in demo mode is recorded here and does
                            // not stop the final save below.
                            result.Add(ex);
                        }
                        conn.Close();
                    }
                }

                // Runs in both modes. In non-demo mode this is the only save, and it stores just
                // the name and NIP.
                result.AddAndVerify(FCompany.SaveCompany(company));
            }
            return result;
        }


        /// <summary>
        /// Does work only in demo mode; otherwise it returns an empty result. It finds the user
        /// logged in as "Admin" and, if no person is linked to it, links one found by fixed surname
        /// and first name. When no such person exists, it creates one first.
        /// </summary>
        private IResult FillUsersData(bool createDemoData)
        {
            CResult result = new CResult("FillUsersData");

            if (createDemoData)
            {    
                string login = "Admin";
                IUser user = null;

                result.Add(FUsers.GetUser(login, out user));
                // Continues only when result evaluates as true and the user was found.
                if (result && user != null)
                {
                    IPerson person;
                    result.Add(FPersons.GetPersonByUserId(user.Id, out person));
                    // A person already linked to the user leaves everything unchanged, so repeated
                    // runs do not add a second link.
                    if (result && person == null)
                    {
                        DSSubjects dssSubjects = new DSSubjects();
                        ICondition surNameCondition = new CCondition(dssSubjects.Persons.SurnameColumn, SSOperationType.Equal, "Testowa");
                        ICondition firstNameCondition = new CCondition(dssSubjects.Persons.FirstnameColumn, SSOperationType.Equal, "Ewa");

                        List<ICondition> conditions = new List<ICondition>() { surNameCondition, firstNameCondition };
                        DREnumerable<CPerson> drenpersons;
                        result.Add(FPersons.GetPersons(out drenpersons, conditions));
                        // When GetPersons gives null, no person is created or linked, and the
                        // method returns whatever result holds.
                        if (drenpersons != null)
                        {
                            person = drenpersons.FirstOrDefault();
                            if (person == null)
                            {
                                person = new CPerson() {Firstname = "Ewa",  Surname = "Testowa" };
                                result.Add(FPersons.SavePerson(person));
                            }
                            // Links the person to the user, passing the user's id both as the user
                            // and as the third argument.
                            result.Add(FPersons.AddUserToPerson(person.Id, user.Id, user.Id));
                        }
                        
                    }
                    
                }
            }
            
            return result;
        }

        /// <summary>
        /// Grants the current user, read without logon, access to module operations and several
        /// global roles. It also adds a set of operations to the salary-management role and grants
        /// a long list of module operations. Demo runs add more EDX, bank transfer and document
        /// rights. Any exception is added to the returned result.
        /// </summary>
        private IResult AddRightsForUser(bool createDemoData)
        {
            CResult result = new CResult("AddRightsForUser");
            try
            {
                // The operation and role GUIDs are read by key from resources in the ZENTEDEX
                // administration assembly. Renaming a key there breaks the lookup here.
                var modulePermis = new System.Resources.ResourceManager("Cyvetro.Modules.Administration.ZENTEDEX.Common.ModuleResource", typeof(KDCyvetroAdminModuleExtensions).Assembly);
                // Role GUIDs come from this resource set by key, from the same administration
                // assembly as the module permissions.
                var roleRess = new System.Resources.ResourceManager("Cyvetro.Modules.Administration.ZENTEDEX.Common.RoleRes", typeof(KDCyvetroAdminModuleExtensions).Assembly);
                IIdentifier userId;
                IOperation operation;
                ///Logowanie bez weryfikacji
                FLoginService.GetCurrentUserIdWithoutLogon(out userId);
                ///Uprawnienie ogólne do modułu kadr i płac
                FEKOperations.GetOperation(new CIdentifier(modulePermis.GetString("ModulePermissionOperationGUID")), out operation);
                // Only the grant is checked through result, not the operation lookup just before
                // it. Demo mode and normal runs both get this general module operation.
                result.AddAndVerify(FOPermissions.GrantAccess(userId, new IOperation[] { operation }, true));
                // Only demo companies get the EDX module right and the bank transfer module right.
                if (createDemoData)
                {
                    FEKOperations.GetOperation(PermissionData.ModuleRight_EDX, out operation); // uprawnienie do modułu "Wysyłka deklaracji podatkowych EDX"
                    result.AddAndVerify(FOPermissions.GrantAccess(userId, new IOperation[] { operation }, true));

                    FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.ModuleRightShortcut), out operation); // uprawnienie do modułu "Wymiana bankowa"
                    result.AddAndVerify(FOPermissions.GrantAccess(userId, new IOperation[] { operation }, true));
                }

                // Every run gets this module right, whatever the mode.
                FEKOperations.GetOperation(PermissionData.ModuleRight_RDF, out operation); // uprawnienie do modułu "Elektroniczny obieg dokumentów"
                result.AddAndVerify(FOPermissions.GrantAccess(userId, new IOperation[] { operation }, true));

                // The user is added to six global roles, each GUID read from the role resources by
                // key. A missing key gives a null string to CIdentifier.
                var userGuid = new CIdentifier(roleRess.GetString("AdministratorprogramuKadryiPłaceGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, userGuid));

                var urek = new CIdentifier(roleRess.GetString("WgladWDanePodstawoweGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, urek));

                var u = new CIdentifier(roleRess.GetString("WglądWeWszystkieDaneGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, u));

                u = new CIdentifier(roleRess.GetString("ModyfikowanieDanychGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, u));

                u = new CIdentifier(roleRess.GetString("ZarządzanieWynagrodzeniamiGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, u));

                u = new CIdentifier(roleRess.GetString("WdrazanieProgramuGUID"));
                result.AddAndVerify(FRoles.AddUserToGlobalRole(userId, u));

                // Collects 14 operation ids for the salary-management role: five constants and
                // nine looked-up operations.
                List<IIdentifier> operations = new List<IIdentifier>();
                operations.Add(new CIdentifier(ZENTEDEXConstants.DokumentZUSGuidOperation));
                operations.Add(new CIdentifier(PermisionRes.ZarzadzanieKopiamiZapasowymiGuid));
                operations.Add(new CIdentifier(PermisionRes.ZarzadzanieWyslkaMailemGuid));
                operations.Add(new CIdentifier(PermisionRes.PulpitNieobecnosciGUID));
                operations.Add(new CIdentifier(PermisionRes.DostepDoETeczkiGuid));
                // The shortcut format is filled with a number, for example 48, and the matching
                // operation is looked up. The numbers used are 48, 38, 7, 6, 25, 33 and 23, and
                // each id is read from the 'operation' variable right after its lookup.
                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 48), out operation));
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(FDocumentsPK.StaticDocumentsGenerateOperation, out operation)); // Generowanie dokumentów
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(FDocumentsPK.StaticDocumentsSendOperation, out operation)); // Wysyłanie dokumentów
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 38), out operation));
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 7), out operation));
                operations.Add( operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 6), out operation));
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 25), out operation));
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 33), out operation));
                operations.Add(operation.Id);

                result.AddAndVerify(FEKOperations.GetOperation(string.Format(RoleRes.ShorcutUzupelnienieFormat, 23), out operation));
                operations.Add(operation.Id);

                ICollection<IIdentifier> roleIds;
                // The role id is looked up by GUID, and only the first match is used when the
                // operations are added to the role.
                result.AddAndVerify(FRoles.GetRolesIdsByGuids(new List<Guid>() { ZENTEDEXPermissions.Roles.ZarządzanieWynagrodzeniamiGUID }, out roleIds));

                result.AddAndVerify(FRoles.AddOperToRole(roleIds.FirstOrDefault(), operations));

                // Gathers the operations granted in one call at the end: 19 in every run, and 41
                // in demo mode.
                List<IOperation> moduleOperations = new List<IOperation>();

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FClasifications.DefineClasificationDimsOperationGuid), out operation));// Definicje wymiarów analitycznych
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.Access), out operation));// KsiegaHandlowaPK - Wejście do PK
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.EditIdentify), out operation));// KsiegaHandlowaPK - Edycja pól identyfikacyjnych karty PKPU
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.View), out operation));// KsiegaHandlowaPK - Podgląd pól identyfikacyjnych karty PKPU         
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.Remove), out operation));// KsiegaHandlowaPK - Usuwanie KPU
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.Activity), out operation));// KsiegaHandlowaPK - Zmiana aktywności KPU
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FContractors.OperationsGuids.Edit), out operation));// KsiegaHandlowaPK - Edycja rozszerzonych cech danych KPU
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FPersons.OperationsGuids.Access), out operation));// KsiegaHandlowaPK - Dostęp do osób fizycznych
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FEmployees.OperationsGuids.Access), out operation));// KsiegaHandlowaPK - Dostęp do pracowników
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FEmployees.OperationsGuids.SecurePD), out operation));// KsiegaHandlowaPK - Uprawnienie do zaawansowanego modyfikowania danych personalnych
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FEmployees.OperationsGuids.Activity), out operation));// KsiegaHandlowaPK - Zmiana aktywności pracowników
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FPersons.OperationsGuids.Anonymization), out operation));// KsiegaHandlowaPK - Anonimizacja danych osób fizycznych
                moduleOperations.Add(operation);

                // Added as a ready operation object, without a GetOperation lookup.
                moduleOperations.Add(FDicts.Operations.AddDict);

                // Demo mode adds 22 more operations: 4 EDX declaration rights, 13 bank transfer
                // rights and 5 document and JPK rights.
                if (createDemoData)
                {
                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.EDX_Permission_DeclarationSign, out operation)); // uprawnienia do podpisu deklaracji
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.EDX_Permission_Deployment, out operation)); // uprawnienie do rozmieszczenia deklaracji EDX
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.EDX_Permission_DeclarationDelete, out operation)); // uprawnienie do usunięcia deklaracji podatkowych EDX
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.EDX_Permission_DeclarationSend, out operation)); // uprawnienie do wysłania deklaracji podatkowych EDX
                    moduleOperations.Add(operation);
                    
                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.AcceptTransferRightShortcut), out operation)); // uprawnienie do akceptacji wymiany
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.CancelTransferRightShortcut), out operation)); // uprawnienie do anulowania wymiany
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.AccessToTransfersRightShortcut), out operation)); // uprawnienie do dostępu do wymian
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.AccessToStatementsAndOpersRightShortcut), out operation)); // uprawnienie do dostępu do operacji i wyciągów
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.EditTransferRightShortcut), out operation)); // uprawnienie do edytowania wymiany
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.EditBankSystemsRightShortcut), out operation)); // uprawnienie do wprowadzania systemów bankowosci elektronicznej
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.ImportTransferRightShortcut), out operation)); // uprawnienie do importowania wymiany bankowej
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.LinkingTransfersRightShortcut), out operation)); // uprawnienie do powiązania wymian
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.ImportOpersAndStatementsRightShortcut), out operation)); // uprawnienie do wprowadzenia i importu operacji i wyciągów na wymiane bankową
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.RemoveOperationOrStatementRightShortcut), out operation)); // uprawnienie do usuwania operacji i wyciągów
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.RemoveTransferRightShortcut), out operation)); // uprawnienie do usuwania wymiany
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.SendTransferRightShortcut), out operation)); // uprawnienie do wysłania wymiany
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(new CIdentifier(FBankTransferPermissions.Operations.OrderTransferRightShortcut), out operation)); // uprawnienie do zlecania wymiany bankowej
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_PoohUsing, out operation)); // Uprawnienie do korzystania modułu POOH

                    moduleOperations.Add(operation);
                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_JpkDelete, out operation)); // Uprawnienie do usuwania obiektów JPK
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_RemoveContractorAlignment, out operation)); // Uprawnienie do usuwania wyrównania kontrahentów
                    moduleOperations.Add(operation);

                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_DocumentsSend, out operation)); // Uprawnienia do wysyłania dokumentów

                    moduleOperations.Add(operation);
                    result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_JpkSend, out operation)); // uprawnienie do wysyłania obiektów JPK
                    moduleOperations.Add(operation);
                }

                result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_DocumentAcceptation, out operation)); // Uprawnienie do zatwierdzania dokumentów
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_DocumentsEdit, out operation)); // Uprawnienia do edytowania dokumentów
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_DocumentsImport, out operation)); // Uprawnienia do importu dokumentów
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_UnknownDocumentsConversion, out operation)); // Uprawnienia do konwersji nieznanych dokumentów
                moduleOperations.Add(operation);

                result.AddAndVerify(FEKOperations.GetOperation(PermissionData.RDF_Permission_DocumentsDelete, out operation)); // Uprawnienie do usuwania dokumentów
                moduleOperations.Add(operation);

                // This is the last operation collected before the whole list is granted in one
                // GrantAccess call.
                result.AddAndVerify(FEKOperations.GetOperation(CorePermissions.ParametersManagement, out operation)); // ZarządzanieParametrami
                moduleOperations.Add(operation);
                ///Globalna operacja dostępu do modułu - wszytskie uprawnienia do branża kadrowa
                result.AddAndVerify(FOPermissions.GrantAccess(userId, moduleOperations, true));
            }
            catch (Exception ex)
            {
                // The exception goes into this method's result, which CompanyCreate then passes to
                // AddAndVerify.
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// Loads the CMN administration module and then the ZENTEDEX one. Each name is built from the
        /// version of the assembly already loaded, with its own public key token.
        /// </summary>
        private IResult FModules_Load()
        {
            // The CMN module is loaded before the ZENTEDEX one. Both results go through
            // AddAndVerify into this method's result.
            CResult result = new CResult("OnMenuLoadZENTEDEXModule");
            // The version comes from the CMN assembly already loaded in the process. If that
            // version is null, the name has an empty Version part.
            string parameters = $", Version = {typeof(CMNCyvetroAdminModule).Assembly.GetName().Version?.ToString()}, Culture = neutral, PublicKeytoken = 0caf12c287a8ddfa";
            result.AddAndVerify(FModules.Load(new IModuleToLoad[] { new CModuleToLoad(new System.Reflection.AssemblyName("Cyvetro.Modules.Administration.CMN" + parameters), true) }));
            // The ZENTEDEX name uses the version of the assembly holding KDCyvetroAdminModule,
            // with a different key token from CMN.
            parameters = $", Version = {typeof(KDCyvetroAdminModule).Assembly.GetName().Version?.ToString()}, Culture = neutral, PublicKeytoken = 3342f0000400c525";
            result.AddAndVerify(FModules.Load(new IModuleToLoad[] { new CModuleToLoad(new System.Reflection.AssemblyName("Cyvetro.Modules.Administration.ZENTEDEX" + parameters), true) }));
            return result;
        }

        /// <summary>
        /// Public wrapper that lets callers load the same modules and get only a success flag.
        /// </summary>
        public bool FModulesLoad()
        {
            IResult result = FModules_Load();
            return result.Success;
            
        }

        /// <summary>
        /// Unloads two modules by fixed GUIDs, one call each and in this order. GC.Collect then
        /// runs so memory held by the unloaded modules can be reclaimed. CompanyCreate calls this
        /// in its finally block and ignores the result.
        /// </summary>
        private IResult FModules_UnLoad()
        {
            CResult result = new CResult("OnMenuUnLoadZENTEDEXModule");
            result.AddAndVerify(FModules.Unload(new Guid[] { new Guid("{4E1BAFE3-279F-487D-8E18-E7F5A047A9C3}") }));
            result.AddAndVerify(FModules.Unload(new Guid[] { new Guid("{0367CF4A-EA1B-4c60-95B6-E9FDA9EA16FC}") }));
            GC.Collect();
            return result;
        }

        /// <summary>
        /// Public wrapper around the unload, returning only the success flag.
        /// </summary>
        public bool FModulesUnLoad()
        {
            IResult result = FModules_UnLoad();
            return result.Success ;
            
        }


        /// <summary>
        /// Returns "" for null and the same string otherwise, so the address and phone fields set
        /// from the reader are never null.
        /// </summary>
        private static string IfIsNullSetEmpty(String dane)
        {
            if (dane == null) return "";
            return dane;
        }

    }
}
