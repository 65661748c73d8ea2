/*
 * Runs the contacts module: per-session start-up that caches the countries and cities dictionaries
 * and guards them against edits, their installation, and reading, saving, syncing, validating and
 * removing contacts with their post office addresses and tele-IT contacts. Most public methods
 * validate their arguments, call Initialize, take the firm-logged-on state lock and hand over to a
 * private underscore method that does the DAL work and reports failures in an IResult. Detail rows
 * point at their contact by its GUID, and the contact row points at its main address and main
 * tele-IT contact by theirs. Saves go through a registered stored procedure or through row-by-row
 * TransScope writes, steered by the ObjectWriteScope action.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Contacts
{
    public static class FContacts
    {
        public const string DefaultMainPostOfficeAddressName = "adres domyślny";
        public const string DefaultMainTeleITContactName = "domyślny adres IT";

        /// <summary>
        /// Thread-static so that the internal-call flag set by Install on one thread does not let
        /// other threads past the dictionary and element guards.
        /// </summary>
        [ThreadStatic]
        private static bool m_InternalCall;

        /// <summary> This class store datasession variables </summary>
        private class CSessionData
        {
            /// <summary> 
            /// This flag indicating that contacts in this session 
            /// was initialized
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);

            /// <summary>
            /// Set and cleared only by Initialize. Any caller of Initialize that finds it true gets
            /// the validator result back at once, whether it is a nested call on the setup thread
            /// or another thread of the same session arriving while setup is still running.
            /// </summary>
            public BoolLock Initializying = new BoolLock(false);

            /// <summary> Contains countries dictionary if donwloaded </summary>
            public IDict DictCountries;

            /// <summary> Contains cities dictionary if donwloaded </summary>
            public IDict DictCities;
        }

        /// <summary> Helper method for quick access to session data object </summary>
        private static CSessionData SessionData
        {
            // The session data object is created on first access and stored under the class name,
            // so every session has its own flags and dictionary cache.
            get
            {
                // The class name is the key for both the lookup and the store, so every access
                // within one session resolves to the same CSessionData instance and therefore to
                // the same flags and cache.
                string name = typeof(FContacts).Name;
                CSessionData res =
                    FCommonServer.CurrentSession.GetData<CSessionData>(name);
                if (res == null)
                {
                    res = new CSessionData();
                    FCommonServer.CurrentSession[name] = res;
                }

                return res;
            }
        }

        /// <summary>
        /// Has no body. Calling any static member makes the runtime run the static constructor
        /// first if it has not run yet, so calling this is enough to get the SessionOpened
        /// subscription in place.
        /// </summary>
        public static void StaticConstruct()
        {
        }

        static FContacts()
        {
            // Only the thread that runs the static constructor sees this assignment. On every
            // other thread the thread-static field starts at its default of false anyway, so the
            // guards are active by default everywhere.
            m_InternalCall = false;
            // A handler is attached on every opened session. Registration, logon and logoff events
            // get one more subscription each time a session opens.
            FCommonServer.SessionOpened += 
                new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// Wires the module into each opened session: the DAL registration event registers the
        /// contacts commands, and firm logon and logoff drive Initialize and Deinitialize.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            DALFRegistration.RegisterEntitiesEvent += 
                new DALFRegistration.RegisterEntitiesEventHandler(
                DALFRegistration_RegisterEntitiesEvent);
            
            // The logon and logoff handlers return an IResult, so the outcome of start-up and
            // clean-up goes back to whatever raises these events.
            FApplication.FirmLoggedOn +=
                FApplication_FirmLoggedOn;

            FApplication.FirmLoggedOff +=
                FApplication_FirmLoggedOff;
        }

        /// <summary>
        /// Logging on to a firm initialises the contacts module; logging off clears its session
        /// cache.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(
            object sender, 
            EventArgs args)
        {
            // The Initialize result is wrapped in a new CResult and returned as the logon
            // handler's own outcome. A failed start-up leaves Initialized false, so the next
            // public call in the session retries it.
            return new CResult(Initialize());
        }

        private static IResult FApplication_FirmLoggedOff(
            object sender,
            EventArgs args)
        {
            // Deinitialize is returned unchanged; on a session that was never initialised it does
            // nothing and reports success.
            return Deinitialize();
        }

        /// <summary> 
        /// This method is registered in event for register available SQL commands 
        /// </summary>
        /// 
        /// <param name="e"> This parameter is ignored </param>
        /// 
        private static IResult DALFRegistration_RegisterEntitiesEvent(
            DALFRegistration.RegisterEntitiesEventArgs e)
        {
            // The result is named after this handler, so errors raised while registering commands
            // are labelled with it.
            CResult res =
                CResult.New("DALFRegistration_RegisterEntitiesEvent");

            // A fresh DSSubjects dataset supplies the table definitions for the default
            // registration and the contacts table name for the stored-procedure command below.
            var tableSubReg = new DSSubjects();
            res.Check(
                DALFRegistration.RegisterEntitiesDefault(
                tableSubReg));
            
            // Registers the stored procedure for the contacts table, which __SaveContact checks
            // before it chooses the single-call save path.
            res.Check(
                DALFRegistration.AddCommand(
                tableSubReg.Contacts.TableName,
                FContactsResource.sp_SaveContactWithDetails));

            return res;
        }

        /// <summary>
        /// Prepares the module once per session: element, dictionary and role modules first, then
        /// the countries and cities dictionaries into the session cache, then the dictionary guard
        /// and the foreign-key message. Almost every public method here calls it first, so the
        /// first use in a session pays the cost and later calls return right after the Initialized
        /// check.
        /// </summary>
        public static IResult Initialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.Initialize);

            // Returning while Initializying is set prevents re-entry: the dictionary lookups below
            // call Initialize again on the same thread, and the lock alone would let them in.
            if (res.Error || SessionData.Initializying)
            {
                return res;
            }

            try
            {
                // Initialized is the lock object for all threads of the session, so initialisation
                // runs once even with parallel callers.
                lock (SessionData.Initialized)
                {
                    if (SessionData.Initialized)
                    {
                        return res;
                    }

                    // Raised inside the lock and after the Initialized check, so only the thread
                    // that actually performs the setup sets it.
                    SessionData.Initializying.State = true;

                    // The three module initialisations come before the dictionary reads, because
                    // GetCountriesDict and GetCitiesDict fetch through FDicts.
                    res.CheckAndVerify(FElements.Initialize());
                    res.CheckAndVerify(FDicts.Initialize());
                    res.CheckAndVerify(FRoles.Initialize());

                    // Cache fields are cleared before the lookups so that GetCountriesDict and
                    // GetCitiesDict read from the database instead of an old cache.
                    SessionData.DictCountries = null;
                    SessionData.DictCities = null;

                    IDict dictCountries;
                    // Trace: GetCountriesDict calls Initialize, which sees Initializying set and
                    // returns at once; DictCountries was just cleared, so it then reads the
                    // dictionary from the database by its fixed GUID.
                    res.CheckAndVerify(GetCountriesDict(out dictCountries));
                    
                    IDict dictCities;
                    res.CheckAndVerify(GetCitiesDict(out dictCities));

                    // The cache is filled only after both lookups, so a failure leaves at most one
                    // field set.
                    SessionData.DictCountries = dictCountries;
                    SessionData.DictCities = dictCities;

                    // The dictionary guard is attached here and detached in Deinitialize.
                    // Initialized stays false on failure, so a later call tries again and attaches
                    // the handler once more.
                    FDicts.DictionaryChanging +=
                        ContactsDictLock;

                    // Maps the named foreign-key constraint to a user message. The remove methods
                    // pass failed saves to AnalyzeDALSaveFKConstraintException, which can then
                    // hand back that message. This registration runs on every attempt that gets
                    // this far, retries included.
                    UserInfosUtility.AddDALExceptionUserInfo
                        (new DALExceptionUserInfo(
                        "FK_PostOfficeAddresses_Contacts",
                        SubjectsResource.FK_PostOfficeAddresses_Contacts_UserInfo));

                    // Initialisation is marked done only when every step succeeded, so a failed
                    // attempt is repeated on the next call.
                    if (res.Success)
                    {
                        SessionData.Initialized.State = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is kept in the result rather than rethrown, so callers only see
                // the failure through the returned IResult.
                res.Add(ex);
            }
            finally
            {
                // Cleared in finally so that an exception does not leave the session thinking
                // initialisation is still running.
                SessionData.Initializying.State = false;
            }

            return res;
        }

        /// <summary>
        /// Undoes the session side of Initialize: detaches the dictionary guard, drops the cached
        /// dictionaries and clears Initialized, so the next Initialize reloads everything. It locks
        /// the same object as Initialize, so a clean-up waits for a running setup to finish and the
        /// two never overlap within one session.
        /// </summary>
        public static IResult Deinitialize()
        {
            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.Deinitialize);
            
            if (res.Error)
            {
                return res;
            }

            try
            {
                lock (SessionData.Initialized)
                {
                    // On a session that was never initialised, or on a second call in a row, this
                    // returns the empty result without touching the handler or the cache.
                    if (!SessionData.Initialized)
                    {
                        return res;
                    }

                    if (res.Success)
                    {
                        // The dictionary guard is removed before the cache is cleared; once the
                        // cache is null the guard could no longer recognise the guarded
                        // dictionaries.
                        FDicts.DictionaryChanging -=
                            ContactsDictLock;

                        if (res.Success)
                        {
                            SessionData.DictCountries = null;
                            SessionData.DictCities = null;
                            // The flag is cleared last, so an exception above leaves the session
                            // still marked as initialised.
                            SessionData.Initialized.State = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Cancels element changes unless m_InternalCall is set. Install sets it while filling the
        /// cities dictionary.
        /// </summary>
        static void ContactsElemsLock(
            IElement element, 
            DataChangeType changeType, 
            out string resultMessage, 
            ref bool cancel)
        {
            // The out message must be assigned on every path; a change that is let through carries
            // an empty message.
            resultMessage = String.Empty;

            if (!m_InternalCall)
            {
                resultMessage = FContactsResource.ELEMS_LOCK_TEXT;
                // cancel is only ever set to true here and never back to false, so a cancel
                // already raised by another handler survives this one.
                cancel = true;
            }
        }

        /// <summary>
        /// Blocks user changes to the countries and cities dictionaries. Internal calls, database
        /// processing and session-wide saves pass through, as do modifications that leave the
        /// dictionary equal once the default, suggested and empty elements are taken from the old
        /// version.
        /// </summary>
        static void ContactsDictLock(object sender, CancelDictionaryChangingEventArgs args)
        {
            // Database processing and saving of common session data must be able to write these
            // dictionaries, so the guard steps aside then.
            if (FDatabase.Processing || 
                FCommonServer.CurrentSession.CommonDataSessionState ==
                CommonDataState.CommonData)
            {
                return;
            }

            if (!m_InternalCall)
            {
                // For Add only the new dictionary exists; for Modify and Delete the old one is
                // used to decide whether it is guarded.
                IDict sud = (args.ChangeType == DataChangeType.Add) ?
                    args.NewDict : args.OldDict;

                if (sud != null)
                {
                    // Only the two cached dictionaries are guarded. A change to any other
                    // dictionary falls through without a cancel.
                    if (sud.Id.Equals(SessionData.DictCountries.Id) || 
                        sud.Id.Equals(SessionData.DictCities.Id))
                    {
                        // Add and Delete on a guarded dictionary never enter this block and are
                        // always cancelled. Only a Modify can pass, and only through the
                        // comparison below.
                        if (args.ChangeType == DataChangeType.Modify)
                        {
                            // A Modify whose new dictionary is null skips the comparison and is
                            // cancelled as well.
                            if (args.NewDict != null)
                            {
                                // The new version is a copy with the old special elements, so a
                                // change only to the default, suggested or empty element still
                                // compares equal and is allowed.
                                CDict newDict = new CDict(args.NewDict);
                                newDict.DefaultElement = args.OldDict.DefaultElement;
                                newDict.SuggestedElement = args.OldDict.SuggestedElement;
                                newDict.EmptyElement = args.OldDict.EmptyElement;
                                bool areSame;
                                // The old dictionary is compared with the adjusted copy, not with
                                // args.NewDict itself, and the verdict comes back through areSame.
                                IResult compareRes = FDicts.CompareDicts(args.OldDict, newDict, false, out areSame);
                                // A failed comparison counts as a change, so the edit is
                                // cancelled.
                                if (compareRes.Success && areSame)
                                {
                                    return;
                                }
                            }
                        }
                        // The cancel carries the DICT_LOCK_TEXT resource message back to whoever
                        // raised the change.
                        args.CancelEvent(FContactsResource.DICT_LOCK_TEXT);
                    }
                }
            }
        }

        #region FNPOSTCOD: string Install(ModuleInstallParams installParams)
        /// <summary>
        /// Creates the countries and cities dictionaries for a database at or above the first
        /// common database version. For a lower target version nothing is written and an empty
        /// successful result is returned.
        /// </summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult res = new CResult("Install");
            try
            {
                // Upewniamy się że funkcja instalacji była wywołana dla odpowiedniej wersji modułu
                if (installParams.TargetVersion.Version >=
                    Lorvomex.Common.DAL.FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    // The flag lets the dictionary guards allow the install writes. The finally
                    // below resets it even when installation throws.
                    m_InternalCall = true;

                    try
                    {
                        // Instalacja słowników krajów i miejscowości dostępnych w module contcats
                        res.CheckAndVerify(_InstallCountriesDict());
                        res.CheckAndVerify(_InstallCitiesDict());
                    }
                    finally
                    {
                        m_InternalCall = false;
                    }
                }
            }
            catch (Exception err)
            {
                res.Add(err);
            }
            return res;
        }

        /// <summary>
        /// Creates an empty countries dictionary under its fixed GUID, shortcut and name, owned by
        /// "CMN". Unlike the cities dictionary, no elements are added to it here.
        /// </summary>
        private static IResult _InstallCountriesDict()
        {
            CResult res = new CResult("FContacts._InstallCountriesDict");
            IDict dict;
            res.CheckAndVerify(FDicts.NewDict(out dict));
            
            // The fixed GUID is set before saving, so later lookups by dictCountriesGuid in
            // GetCountriesDict find this dictionary.
            dict.Id.GuidId = dictCountriesGuid;
            dict.Shortcut = dictCountriesShortcut;
            dict.Name = dictCountriesName;
            dict.Owner = "CMN";
            
            // Check, not CheckAndVerify: a failed save is recorded in the result that Install then
            // merges into its own.
            res.Check(FDicts.SaveDict(dict));
            return res;
        }
        #endregion

        #region FNPOSTCOD: string Upgrade(ModuleUpgradeParams upgradeParams)
        /// <summary>
        /// This module has no upgrade steps, so every upgrade reports plain success without
        /// touching the database.
        /// </summary>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            return new CResult("Upgrade");
        }
        #endregion

        #region Dictionary Management

        /// <summary> 
        /// GUID of Countries dictionary 
        /// </summary>
        static public readonly Guid dictCountriesGuid = new Guid("{B4B8932D-E1DC-4150-9604-6DA76F492970}");

        /// <summary> 
        /// Name of Countries dictionary 
        /// </summary>
        public const string dictCountriesName = "Kraje";

        /// <summary> 
        /// Shortcut of Countries dictionary 
        /// </summary>
        public const string dictCountriesShortcut = "Kraje";


        /// <summary>
        /// GUID of cities dictionary 
        /// </summary>
        static public readonly Guid dictCitiesGuid = new Guid("{A1D37FC1-A851-411A-94E9-4924CD0E4ED1}");

        /// <summary> 
        /// Name of cities dictionary 
        /// </summary>
        public const string dictCitiesName = "Miejscowości";

        /// <summary> 
        /// Shortcut of cities dictionary 
        /// </summary>
        public const string dictCitiesShortcut = "Miejscowości";

        #endregion

        #region Countries dictionary

        /// <summary>
        /// Returns the countries dictionary, from the session cache when it is filled and otherwise
        /// from the database. Initialize itself calls it to fill that cache, which is why the cache
        /// check comes before the read.
        /// </summary>
        public static IResult GetCountriesDict(out IDict dict)
        {
            dict = null;
            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.GetCountriesDict);

            // Start-up runs first. When this call comes from Initialize, start-up returns at once
            // because setup is already in progress.
            res.Check(Initialize());
            if (!res.Success)
            {
                return res;
            }

            try
            {
                // The using block disposes whatever AcquireStateLockIf returns on every exit, the
                // early return below included.
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    // The cached dictionary is handed out as a copy, so changes by the caller do
                    // not reach the cache.
                    if (SessionData.DictCountries != null)
                    {
                        dict = new CDict(SessionData.DictCountries);
                    }
                    else
                    {
                        // Check keeps the lookup's errors in res. If the lookup also leaves dict
                        // null, the not-found exception is added on top of them.
                        res.Check(FDicts.GetDictByGuid(dictCountriesGuid, out dict));
                    }

                    // A missing dictionary becomes an exception in the result, so callers never
                    // get success with a null dictionary.
                    if (dict == null) 
                    {
                        return res.Add(new CountriesDictNotFoundException());
                    }
                }
            }
            catch (BadResultException ex)
            {
                // A BadResultException carries a whole result, which is merged in instead of
                // wrapping the exception itself.
                res.Add(ex.Result);
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        #endregion

        #region Cities dictionary
        /// <summary>
        /// Creates the cities dictionary under its fixed GUID and fills it with elements parsed
        /// from a resource string. It runs only from Install, where m_InternalCall is set so the
        /// guards let the writes through.
        /// </summary>
        private static IResult _InstallCitiesDict()
        {
            CResult res = new CResult(FContactsResource.CreateAndFillCitiesDict);

            try
            {
                IDict colDict = null;
                res.CheckAndVerify(FDicts.NewDict(out colDict));

                colDict.Id.GuidId = dictCitiesGuid;
                colDict.Shortcut = dictCitiesShortcut;
                colDict.Name = dictCitiesName;
                colDict.Owner = "CMN";

                // The dictionary is saved before any element, because each element refers to it
                // through ElementKind.
                res.Check(FDicts.SaveDict(colDict));

                // Entries are separated by '#'. Each one starts with a 38-character GUID in
                // braces, followed by the name, which is used as both the title and the shortcut.
                string[] arrColCities = FContactsResource.DefaultCitiesStringCollection.Split('#');
                // Each entry becomes one active element of the cities dictionary, with the GUID
                // taken from the entry itself.
                foreach (string strCity in arrColCities)
                {
                    IElement iElement;
                    res.CheckAndVerify(FElements.NewElement(out iElement));
                    iElement.Active = true;
                    // Setting ElementKind to the dictionary id is what makes the element belong to
                    // the cities dictionary.
                    iElement.ElementKind = colDict.Id;                    
                    // An entry shorter than 38 characters, or a trailing empty one after a final
                    // '#', throws here and stops the loop; the exception is added to the result.
                    iElement.Id.GuidId = new Guid(strCity.Substring(0, 38));
                    // Substring(38, Length - 38) is everything after the GUID; a 45-character
                    // entry yields a 7-character title, and the same text becomes the shortcut.
                    iElement.Title = strCity.Substring(38, strCity.Length - 38);
                    iElement.Shortcut = strCity.Substring(38, strCity.Length - 38);
                    // AccountNo is set to an empty string rather than left unset.
                    iElement.AccountNo = String.Empty;

                    // Elements are saved one at a time and no transaction encloses the loop, so
                    // elements saved before a failure remain stored.
                    res.CheckAndVerify(FElements.SaveElement(iElement));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Same as GetCountriesDict, for the cities dictionary and its own not-found exception.
        /// </summary>
        public static IResult GetCitiesDict(out IDict dict)
        {
            dict = null;
            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.GetCitiesDict);

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    if (SessionData.DictCities != null)
                    {
                        dict = new CDict(SessionData.DictCities);
                    }
                    else
                    {
                        res.Check(FDicts.GetDictByGuid(dictCitiesGuid, out dict));
                    }

                    if (dict == null)
                    {
                        return res.Add(new CitiesDictNotFoundException());
                    }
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

        #region Operacje na kontaktach

        /// <summary>
        /// Collects a contact's post office addresses followed by its tele-IT contacts into one
        /// list. Unlike most public methods here, it takes no state lock around the read.
        /// </summary>
        internal static IResult GetContactDetails(
            IIdentifier contactId,
            out List<IContactDetail> details)
        {
            // details is non-null on every return, so callers can iterate it even after a failure.
            details = new List<IContactDetail>();

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.GetContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            // Start-up runs before the read; if it fails, the caller gets the empty list.
            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                // Add merges the inner result. After a partial failure the list can hold the
                // addresses without the tele-IT contacts.
                res.Add(_GetContactDetails(contactId, out details));
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Reads both detail kinds through their own getters. Verify ends the try block on a failed
        /// result, and the BadResultException catch merges that result into res.
        /// </summary>
        private static IResult _GetContactDetails(
            IIdentifier contactId,
            out List<IContactDetail> details)
        {
            details = new List<IContactDetail>();

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.GetContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                List<IPostOfficeAddress> plAddrs;
                // _GetPostOfficeAddresses requires an identifier with a GUID, so a contact given
                // only by its numeric id fails here and no details are returned.
                EVRIVIKUtility.Verify(_GetPostOfficeAddresses(contactId, out plAddrs));
                details.AddRange(plAddrs.ToArray());

                List<ITeleITContact> teleITCons;
                // This is the public List overload, so it calls Initialize and takes the state
                // lock again from inside this read.
                EVRIVIKUtility.Verify(GetTeleItContacts(contactId, out teleITCons));
                details.AddRange(teleITCons.ToArray());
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
        /// Reports whether any contact row matches the identifier. Unlike ContactExists, two
        /// matching rows still count as existing.
        /// </summary>
        private static IResult _ContactExist(IIdentifier contactId, out bool exist)
        {   
            exist = false;

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.GetContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                // The read request fills this typed table, and its row count gives the answer.
                var table = new DSSubjects.ContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                    table,
                    DALMaker.MakeIdentifierCondition(contactId, table.IdColumn, table.GuidColumn))));

                if (table.Count > 0)
                {
                    exist = true;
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
        /// Reads one contact with its main address and main tele-IT contact in one joined query and
        /// marks it as completely read. Only these main details are filled here, not the detail
        /// lists.
        /// </summary>
        private static IResult _GetContact(IIdentifier contactId, out IContact contact)
        {
            contact = null;

            // Sprawdzanie parametrów
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.GetContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                // One DSSubjects instance supplies all three tables, so their columns can be
                // combined in one request.
                var drCmp = new DSSubjects();

                List<IResultColumn> resultCols =
                    CDALRequest.GetResCols(true, drCmp.Contacts, drCmp.PostOfficeAddresses, drCmp.TeleItContacts);

                // Contacts columns keep their plain names; the joined columns get a table prefix
                // so that equal column names do not clash.
                foreach (IResultColumn col in resultCols)
                {
                    if (col.Table.TableName == drCmp.Contacts.TableName)
                    {
                        col.Alias = col.Column.ColumnName;
                    }
                    else
                    {
                        col.Alias = col.Table.TableName + "_" + col.Column.ColumnName;
                    }
                }

                // Both joins are left joins, so a contact without a main address or tele-IT
                // contact is still returned.
                var dalRequest = new CDALRequest(
                    null,
                    null,
                    resultCols,
                    new IJoinCriteria[]
                        {
                            new CJoinCriteria(
                                drCmp.Contacts.MainPostOfficeAddressColumn,
                                drCmp.PostOfficeAddresses.GuidColumn,
                                SSJoinType.LeftOuter),
                            new CJoinCriteria(
                                drCmp.Contacts.MainTeleITContactColumn,
                                drCmp.TeleItContacts.GuidColumn,
                                SSJoinType.LeftOuter)
                        },
                    new ICondition[]
                        {
                            DALMaker.MakeIdentifierCondition(contactId, drCmp.Contacts.IdColumn, drCmp.Contacts.GuidColumn)
                        },
                    null,
                    null,
                    null,
                    null,
                    ResultSetModifiers.None);

				// Columns of joined tables are aliased "Table_Column", the prefix that ReadContact
				// pushes before it reads main details.
				IDALResult idalres = DALFExec.ExecuteCmd(dalRequest);

                if (res.Check(idalres))
                {
                    using (DALDataReader dataReader = idalres.DataReader)
                    {
                        // Only the first row is read; any further matching rows are ignored.
                        if (dataReader.Read())
                        {
                            // The contact object is created only once a row exists, so a missing
                            // contact leaves contact null.
                            EVRIVIKUtility.Verify(_NewContact(out contact));

                            // An empty column dictionary is passed; the read methods look columns
                            // up by name through the reader.
                            res.Check(ReadContact(dataReader, new Dictionary<string, string>(), contact));
                        }
                        else
                        {
                            // A missing contact is only a warning and the contact stays null.
                            // Callers must check contact, not only the result.
                            res.Add(new ContactNotFoundWarning(contactId));
                        }
                    }
                }

                if (contact != null)
                {
                    // Only the main details are loaded here, yet CompleteRead is set.
                    contact.CompleteRead = true;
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
        /// Public read of one contact with its main details under the state lock; the query and the
        /// not-found handling are in _GetContact.
        /// </summary>
        public static IResult GetContact(IIdentifier contactId, out IContact contact)
        {
            contact = null;
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.GetContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            res.Check(Initialize());
            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetContact(contactId, out contact));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Checks existence by a numeric or GUID identifier. Validation runs before Initialize
        /// here, so a bad id is rejected without starting the module.
        /// </summary>
        public static IResult ContactExists(IIdentifier id, out bool exists)
        {
            exists = false;

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.ContactExistsID,
                new CParamValidator(
                "id", id, null, CIdentifier.Empty));

            if (!res.Success)
            {
                return res;
            }

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

			IDALResult idalres = null;

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    // The table supplies only its name and columns; the rows are read straight
                    // from the returned DataReader, not loaded into the table.
                    var table = new DSSubjects.ContactsDataTable();

					// This request hands back an open reader, which is why the reader is closed in
					// the finally block below.
					idalres =
                        DALFExec.ExecuteCmd(new CDALRequest(
                        table,
                        ResultSetModifiers.None,
                        DALMaker.MakeIdentifierCondition(id, table.IdColumn, table.GuidColumn)));

                    // The contact exists only when exactly one row is read; none or two rows give
                    // false.
                    if (idalres.Success)
                    {
                        if (idalres.DataReader.Read())
                        {
                            if (!idalres.DataReader.Read())
                            {
                                exists = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                // The reader is closed in finally; an error while closing is ignored so it does
                // not replace the result.
                try
                {
                    if (idalres != null && idalres.DataReader != null)
                    {
                        idalres.DataReader.Close();
                    }
                }
                catch
                {
                }
            }

            return res;
        }

        /// <summary>
        /// The true argument makes every compiled call to this overload an error, so callers must
        /// use the IIdentifier overload.
        /// </summary>
        [Obsolete("Używać ContactExists(IIdentifier, out bool)", true)] 
        public static IResult ContactExists(Guid guid, out bool exists)
        {
            exists = false;

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.ContactExists,
                new CParamValidator(
                "guid", guid, null, Guid.Empty));

            if (!res.Success)
            {
                return res;
            }

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

			IDALResult idalres = null;

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    var table = new DSSubjects.ContactsDataTable();

					// This overload matches on the GUID column only; the rest follows the
					// IIdentifier overload.
					idalres =
                        DALFExec.ExecuteCmd(new CDALRequest(
                        table,
                        ResultSetModifiers.None,
                        new CCondition(table.GuidColumn, guid)));

					if (idalres.Success)
					{
						if (idalres.DataReader.Read())
						{
							if (!idalres.DataReader.Read())
							{
								exists = true;
							}
						}
					}
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            finally
            {
                try
                {
                    if (idalres != null && idalres.DataReader != null)
                    {
                        idalres.DataReader.Close();
                    }
                }
                catch
                {
                }
            }

            return res;
        }

		/// <summary>
		/// Reports whether the text looks like an e-mail address. correct stays false after any
		/// failure, a failed Initialize included.
		/// </summary>
		public static IResult CheckEmail(string email, out bool correct)
		{
			correct = false;

			CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.CheckEMail);

			if (!res.Success)
			{
				return res;
			}

			res.Check(Initialize());

			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
          Regex regex = new Regex("^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\\]?)$");

					// Regex.IsMatch throws ArgumentNullException for a null email; the catch below
					// turns that into an error and correct stays false.
					correct = regex.IsMatch(email);
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

        public static IResult ValidateContact(IContact ic, out bool correct)
        {
            correct = true;
            // Validation errors are turned into correct=false and removed from the result, so only
            // failures such as initialisation or exceptions stay in it.
            var result = new CResult(ValidateContact(ic));
            var errs = result.GetErrors(true, typeof(ObjectValidationException));
            if (errs.Length > 0)
            {
                correct = false;
            }
            
            // Removing the collected validation errors leaves a result that succeeds even when
            // correct is false.
            result.RemoveError(errs);
            return result;
        }

		/// <summary>
		/// Collects every length and e-mail problem of a contact and its details as
		/// ObjectValidationException errors instead of stopping at the first one.
		/// </summary>
		public static IResult ValidateContact(IContact ic)
		{
            CResult res = EVRIVIKParamsValidator.Validate("ValidateContact");
            
            res.Check(Initialize());

			if (res.Error)
			{
				return res;
			}

			if (ic == null)
			{
				// A null contact is reported as a validation error, so the boolean overload turns
				// it into correct = false rather than a failed call.
				res.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IContact"));

                return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					// The data table is created only to read each column's MaxLength, so the
					// limits follow the dataset schema.
					DSSubjects.ContactsDataTable dataTable = new DSSubjects.ContactsDataTable();
                    if (!String.IsNullOrEmpty(ic.Name))
                    {
                        // With a MaxLength of 50, a 51-character name gives one error naming the
                        // Name field. Null and empty names are not checked.
                        if (ic.Name.Length > dataTable.NameColumn.MaxLength)
                        {
                            res.Add(new ObjectValidationException("Długość nazwy nie może przekraczać "
                                + dataTable.NameColumn.MaxLength + " znaków", "Name"));
                        }
                    }

                    if (ic.MainPostOfficeAddress != null)
                    {
                        CResult res_de = new CResult(ValidatePostOfficeAddres(ic.MainPostOfficeAddress));
                        res.Add(res_de);
                        // Errors of the nested address stay in the result, and one more error
                        // names the main address field.
                        if (res_de.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
                        {
                            res.Add(new ObjectValidationException("Główny adres pocztowy jest nieprawidłowy", "MainPostOfficeAddress"));
                        }
                    }

                    if (ic.MainTeleITContact != null)
                    {
                        CResult res_de = new CResult(ValidateTeleITContact(ic.MainTeleITContact));
                        res.Add(res_de);
                        if (res_de.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
                        {
                            res.Add(new ObjectValidationException("Główny kontakt teleinformatyczny jest nieprawidłowy", "MainTeleITContact"));
                        }
                    }

					// idx counts positions for the messages: the third address, if it fails, is
					// reported as PostOfficeAddressesTable[2].
					int idx = 0;
					// The loop variable is typed CPostOfficeAddress, so any other
					// IPostOfficeAddress implementation in the table throws InvalidCastException,
					// which the catch records.
					foreach (CPostOfficeAddress poa in ic.PostOfficeAddressesTable)
					{
						CResult res_de = new CResult(ValidatePostOfficeAddres(poa));
                        res.Add(res_de);

						if (res_de.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							res.Add(new ObjectValidationException("Adres pocztowy o indeksie " + idx + " w talicy adresów pocztowych jest nieprawidłowy",
								"PostOfficeAddressesTable[" + idx + "]"));
						}

						++idx;
					}

					idx = 0;
					// The same cast rule applies here: every entry must be a CTeleITContact.
					foreach (CTeleITContact tic in ic.TeleITContactsTable)
					{
                        // Unlike addresses, the nested tele-IT errors are not added; only the
                        // summary error for the index is kept.
                        CResult res_de = new CResult(ValidateTeleITContact(tic));
                        if (res_de.GetErrors(true, typeof(ObjectValidationException)).Length > 0)
						{
							res.Add(new ObjectValidationException("Kontakt o indeksie " + idx + " w talicy kontaktów teleinformatycznych jest nieprawidłowy",
								"TeleITContactsTable[" + idx + "]"));
						}

						++idx;
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Checks the length of each non-empty address field against its column. CountryElementId
		/// is not checked.
		/// </summary>
		public static IResult ValidatePostOfficeAddres(IPostOfficeAddress poa)
		{
			CResult res = EVRIVIKParamsValidator.Validate("ValidatePostOfficeAddres");
			res.Check(Initialize());

			if (res.Error)
			{
				return res;
			}

			if (poa == null)
			{
				res.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IPostOfficeAddress"));

				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					DSSubjects.PostOfficeAddressesDataTable dataTable = new DSSubjects.PostOfficeAddressesDataTable();

					// Every field follows one pattern: skipped when null or empty, one error
					// naming the field when it is longer than the column allows, and checking goes
					// on with the next field.
					if (!String.IsNullOrEmpty(poa.AddressName))
					{
						if (poa.AddressName.Length > dataTable.AddressNameColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy adresu nie może przekraczać "
								+ dataTable.AddressNameColumn.MaxLength + " znaków", "AddressName"));
						}
					}

					if (!String.IsNullOrEmpty(poa.ApartmentNo))
					{
						if (poa.ApartmentNo.Length > dataTable.ApartmentNoColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość numeru mieszkania w adresie nie może przekraczać "
								+ dataTable.ApartmentNoColumn.MaxLength + " znaków", "ApartmentNo"));
						}
					}

					if (!String.IsNullOrEmpty(poa.Commune))
					{
						if (poa.Commune.Length > dataTable.CommuneColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy gminy w adresie nie może przekraczać "
								+ dataTable.CommuneColumn.MaxLength + " znaków", "Commune"));
						}
					}

					if (!String.IsNullOrEmpty(poa.District))
					{
						if (poa.District.Length > dataTable.DistrictColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy powiatu w adresie nie może przekraczać "
								+ dataTable.DistrictColumn.MaxLength + " znaków", "District"));
						}
					}


					if (!String.IsNullOrEmpty(poa.HouseNo))
					{
						if (poa.HouseNo.Length > dataTable.HouseNoColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość numeru domu w adresie nie może przekraczać "
								+ dataTable.HouseNoColumn.MaxLength + " znaków", "HouseNo"));
						}
					}

					if (!String.IsNullOrEmpty(poa.Place))
					{
						if (poa.Place.Length > dataTable.PlaceColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy miejscowości w adresie nie może przekraczać "
								+ dataTable.PlaceColumn.MaxLength + " znaków", "Place"));
						}
					}

					if (!String.IsNullOrEmpty(poa.PostCode))
					{
						if (poa.PostCode.Length > dataTable.PostCodeColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość kodu pocztowego w adresie nie może przekraczać "
								+ dataTable.PostCodeColumn.MaxLength + " znaków", "PostCode"));
						}
					}

					if (!String.IsNullOrEmpty(poa.PostOffice))
					{
						if (poa.PostOffice.Length > dataTable.PostOfficeColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy urzędu pocztowego w adresie nie może przekraczać "
								+ dataTable.PostOfficeColumn.MaxLength + " znaków", "PostOffice"));
						}
					}

					if (!String.IsNullOrEmpty(poa.Province))
					{
						if (poa.Province.Length > dataTable.ProvinceColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy województwa w adresie nie może przekraczać "
								+ dataTable.ProvinceColumn.MaxLength + " znaków", "Province"));
						}
					}

					if (!String.IsNullOrEmpty(poa.Country))
					{
						if (poa.Country.Length > dataTable.CountryColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy kraju w adresie nie może przekraczać "
								+ dataTable.CountryColumn.MaxLength + " znaków", "Country"));
						}
					}

					if (!String.IsNullOrEmpty(poa.Street))
					{
						if (poa.Street.Length > dataTable.StreetColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy ulicy w adresie nie może przekraczać "
								+ dataTable.StreetColumn.MaxLength + " znaków", "Street"));
						}
					}

					if (!String.IsNullOrEmpty(poa.PostOfficeBox))
					{
						if (poa.PostOfficeBox.Length > dataTable.PostOfficeBoxColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość numeru skrytki pocztowej w adresie nie może przekraczać "
								+ dataTable.PostOfficeBoxColumn.MaxLength + " znaków", "PostOfficeBox"));
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Checks tele-IT field lengths in the same way as the address validator and, unless the
		/// current ValidationScope turns it off, the format of both e-mail addresses.
		/// </summary>
		public static IResult ValidateTeleITContact(ITeleITContact teleIT)
		{
			CResult res = EVRIVIKParamsValidator.Validate("ValidateTeleITContact");
			res.Check(Initialize());

			if (res.Error)
			{
				return res;
			}

			if (teleIT == null)
			{
				res.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "ITeleITContact"));

				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					var dataTable = new DSSubjects.TeleItContactsDataTable();

					if (!String.IsNullOrEmpty(teleIT.Name))
					{
						if (teleIT.Name.Length > dataTable.NameColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy kontaktu teleinformatycznego nie może przekraczać "
                                + dataTable.NameColumn.MaxLength + " znaków", "Name"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Communicator1))
					{
						if (teleIT.Communicator1.Length > dataTable.Communicator1Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy kontaktu teleinformatycznego w komunikatorze 1 nie może przekraczać "
								+ dataTable.Communicator1Column.MaxLength + " znaków", "Communicator1"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Communicator2))
					{
						if (teleIT.Communicator2.Length > dataTable.Communicator2Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość nazwy kontaktu teleinformatycznego w komunikatorze 2 nie może przekraczać "
								+ dataTable.Communicator2Column.MaxLength + " znaków", "Communicator2"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Description))
					{
						if (teleIT.Description.Length > dataTable.DescriptionColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość opisu protokołu kontaktu teleinformatycznego nie może przekraczać "
								+ dataTable.DescriptionColumn.MaxLength + " znaków", "Description"));
						}
					}

					// Email1's length is checked before its format, so an over-long address can
					// get both errors.
					if (!String.IsNullOrEmpty(teleIT.Email1))
					{
						if (teleIT.Email1.Length > dataTable.Email1Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość pierwszego adresu poczty elektronicznej nie może przekraczać "
								+ dataTable.Email1Column.MaxLength + " znaków", "Email1"));
						}
                    }

                    // The format check is skipped inside a scope that turns e-mail validation off;
                    // the length check above is applied either way.
                    if (!ValidationScope.SkipEMailValidation && 
                        !String.IsNullOrEmpty(teleIT.Email1))
                    {
                        // CheckEmail sets its out value to false before anything else, so if its
                        // own Initialize fails, a format error is reported here as well.
                        bool isCorrect = true;
                        // CheckEmail calls Initialize and takes the state lock again inside the
                        // lock already held here.
                        res.Add(CheckEmail(teleIT.Email1, out isCorrect));
                        if (!isCorrect)
                        {
                            res.Add(new ObjectValidationException("Pierwszy adres poczty elektronicznej jest nieprawidłowy", "Email1"));
                        }
                    }

					if (!String.IsNullOrEmpty(teleIT.Email2))
					{
						if (teleIT.Email2.Length > dataTable.Email2Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość drugiego adresu poczty elektronicznej nie może przekraczać "
								+ dataTable.Email2Column.MaxLength + " znaków", "Email2"));
						}
                    }

                    // Email2 goes through the same two steps as Email1.
                    if (!ValidationScope.SkipEMailValidation && 
                        !String.IsNullOrEmpty(teleIT.Email2))
                    {
                        bool isCorrect = true;
                        res.Add(CheckEmail(teleIT.Email2, out isCorrect));
                        if (!isCorrect)
                        {
                            res.Add(new ObjectValidationException("Drugi adres poczty elektronicznej jest nieprawidłowy", "Email2"));
                        }
                    }

					if (!String.IsNullOrEmpty(teleIT.Fax))
					{
						if (teleIT.Fax.Length > dataTable.FaxColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość numeru faxu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.FaxColumn.MaxLength + " znaków", "Fax"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Fax2))
					{
						if (teleIT.Fax2.Length > dataTable.Fax2Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość drugiego numeru faxu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.Fax2Column.MaxLength + " znaków", "Fax2"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Telex))
					{
						if (teleIT.Telex.Length > dataTable.TelexColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość teleksu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.TelexColumn.MaxLength + " znaków", "Telex"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Telephone1))
					{
						if (teleIT.Telephone1.Length > dataTable.Telephone1Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość pierwszego numeru telefonu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.Telephone1Column.MaxLength + " znaków", "Telephone1"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Telephone2))
					{
						if (teleIT.Telephone2.Length > dataTable.Telephone2Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość drugiego numeru telefonu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.Telephone2Column.MaxLength + " znaków", "Telephone2"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Telephone3))
					{
						if (teleIT.Telephone3.Length > dataTable.Telephone3Column.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość trzeciego numeru telefonu w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.Telephone3Column.MaxLength + " znaków", "Telephone3"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.WWW))
					{
						if (teleIT.WWW.Length > dataTable.WWWColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość adresu strony www w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.WWWColumn.MaxLength + " znaków", "WWW"));
						}
					}

					if (!String.IsNullOrEmpty(teleIT.Facebook))
					{
						if (teleIT.Facebook.Length > dataTable.FacebookColumn.MaxLength)
						{
							res.Add(new ObjectValidationException("Długość adresu facebooka w kontakcie teleinformatycznym nie może przekraczać "
								+ dataTable.FacebookColumn.MaxLength + " znaków", "Facebook"));
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Only constructs an empty CContact; nothing is read or written.
		/// </summary>
		private static IResult _NewContact(out IContact ic)
		{
			ic = null;

			CResult res = EVRIVIKParamsValidator.Validate(
				FContactsResource.NewContact);

			try
			{
				ic = new CContact();
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

		/// <summary>
		/// Public factory: start-up and the state lock come first, then the empty contact from
		/// _NewContact.
		/// </summary>
		public static IResult NewContact(out IContact ic)
		{
			ic = null;

			CResult res = EVRIVIKParamsValidator.Validate(
				FContactsResource.NewContact);

			res.Check(Initialize());

			if (!res.Success)
			{
				return res;
			}

			try
			{
				using (FApplication.AcquireStateLockIf(
					ApplicationState.FirmLoggedOn))
				{
					res.Add(_NewContact(out ic));
				}
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}

			return res;
		}

        /// <summary>
        /// Inserts a new contact row, the rows of its address and tele-IT lists, and then its
        /// main-detail references, all in one transaction.
        /// </summary>
        private static IResult _AddContact(IContact contact)
        {
            // The third validator argument is the condition the value must meet: a contact with a
            // non-null Name.
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.SaveContact,
                new CParamValidator("Contact/Contact.Name", contact, contact != null && contact.Name != null));
            if (!res)
            {
                return res;
            }

            try
            {
                // Main address and tele-IT contact need GUIDs before the contact row can point at
                // them.
                res.Check(_PrepareGuidsInMainDetails(contact));

                // The contact row, its details and the reference update commit in one transaction.
                using (var scope = new TransScope())
                {
                    var table = new DSSubjects.ContactsDataTable();
                    // NewContactsRow creates a detached row with the table's defaults; the row
                    // joins the table only at AddContactsRow.
                    var row = table.NewContactsRow();

                    // A contact without a GUID gets a fresh one here. Existing GUIDs are kept, so
                    // a caller can choose the key.
                    if (contact.Id == null || contact.Id.GuidId == Guid.Empty)
                    {
                        contact.Id = new CIdentifier(Guid.NewGuid());
                    }

                    // Only the GUID is written; the numeric Id column is left for the database to
                    // fill.
                    row.Guid = contact.Id.GuidId;
                    row.Name = contact.Name;
                    
                    table.AddContactsRow(row);

                    // The contact row is saved first, without main-detail references. The detail
                    // rows that follow carry the contact GUID, and the main-detail GUIDs are set
                    // only afterwards, so the references point at rows that already exist.
                    EVRIVIKUtility.Verify(
                        DALFExec.ExecuteCmd(
                        "EVRIVIKReservedCommandSave",
                        table));

                    // Adres pocztowy
                    if (contact.MainPostOfficeAddress == null)
                    {
                        row.SetMainPostOfficeAddressNull();
                    }
                    else
                    {
                        // The main address is referenced by the GUID prepared earlier. This method
                        // does not insert that address by itself, only the entries of the detail
                        // lists below.
                        row.MainPostOfficeAddress =
                         contact.MainPostOfficeAddress.Id.GuidId;
                    }

                    // Kontakt teleinformatyczny
                    if (contact.MainTeleITContact == null)
                    {
                        row.SetMainTeleITContactNull();
                    }
                    else
                    {
                        row.MainTeleITContact =
                            contact.MainTeleITContact.Id.GuidId;
                    }

                    // The detail collections are copied to lists first; the adds below update each
                    // detail's Id on the object while the loop runs.
                    var poAddrs = new List<IPostOfficeAddress>(contact.PostOfficeAddressesTable);
                    var teleITs = new List<ITeleITContact>(contact.TeleITContactsTable);

                    // contact.Id holds a GUID at this point, which is all that
                    // _AddPostOfficeAddress and _AddTeleItContact need to link each row.
                    foreach (IPostOfficeAddress poa in poAddrs)
                    {
                        EVRIVIKUtility.Verify(
                            _AddPostOfficeAddress(contact.Id, poa));
                    }

                    foreach (ITeleITContact teleIT in teleITs)
                    {
                        EVRIVIKUtility.Verify(
                            _AddTeleItContact(contact.Id, teleIT));
                    }

                    // Second save of the same row, now with the main address and main tele-IT
                    // GUIDs.
                    EVRIVIKUtility.Verify(
                        DALFExec.ExecuteCmd(
                        "EVRIVIKReservedCommandSave",
                        table));

                    // Complete is reached only when every Verify above passed; any failure leaves
                    // the using block first. The GUIDs given to the contact and its main details
                    // stay on the objects either way.
                    scope.Complete();
                    
                    // Przepisujemy do obiektu nowoutworzone identyfikatory
                    // funkcja została wywołana ze staniego kontekstu więc 
                    // nie mogła sie do niego odwołać tak jak być powinno.
                    // trzeba to zrobić w tym miejscu.
                    contact.Id = new CIdentifier(row.Id, row.Guid);                    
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
        /// Upewnia się że identyfikatory obiektów z tabeli głównego adresu
        /// pocztowego i kontaktu teleinformatycznego istnieją (jeżeli obiekty istnieją)
        /// </summary>
        /// <param name="icontact"></param>
        /// <returns></returns>
        private static IResult _PrepareGuidsInMainDetails(IContact icontact)
        {
            // Validation rejects null and the CContact.Empty instance.
            CResult res = EVRIVIKParamsValidator.Validate(
                "SynchronizeMainWithDetail",
                new CParamValidator("contact",
                icontact,
                null, CContact.Empty));

            if (!res)
            {
                return res;
            }

            if (icontact.MainPostOfficeAddress != null)
            {
                // Main details that already have an identifier keep it; only a null or empty one
                // is replaced by a fresh GUID.
                if (CIdentifier.IsNullOrEmpty(icontact.MainPostOfficeAddress.Id) )
                {
                    icontact.MainPostOfficeAddress.Id = new CIdentifier(Guid.NewGuid());
                }
            }

            if (icontact.MainTeleITContact != null)
            {
                if (CIdentifier.IsNullOrEmpty(icontact.MainTeleITContact.Id))
                {
                    icontact.MainTeleITContact.Id = new CIdentifier(Guid.NewGuid());
                }
            }

            return res;
        }

        /// <summary>
        /// Turns the parent scope's action into this save's action and runs the matching branch.
        /// The ObjectWriteScope opened for the contact is the scope whose Action the nested save
        /// methods read and set.
        /// </summary>
        private static IResult _SaveContact(IContact icontact)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SaveContact,
                new CParamValidator(
                "Contact/Contact.Name", icontact,
                (icontact != null) && (icontact.Name != null)));

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (new ObjectWriteScope(icontact))
                {
                    CompliedCriteria criteria;

                    // For Automatic, Add and Modify the parent action is not reused as it is. A
                    // contact without an id is always added; one with an id becomes Automatic and
                    // is resolved later by existence.
                    if ((ObjectWriteScope.ParentAction == WriteAction.None) ||
                        (ObjectWriteScope.ParentAction == WriteAction.New) ||
                        (ObjectWriteScope.ParentAction == WriteAction.Update))
                    {
                        criteria = new CompliedCriteria();
                        if (CIdentifier.IsNullOrEmpty(icontact.Id))
                        {
                            criteria.Add(new CompliedCriterion(WriteAction.New, null, null));
                        }
                        else
                        {
                            criteria.Add(new CompliedCriterion(WriteAction.None, null, null));
                        }
                    }
                    else
                    {
                        // Conflict, Reject and Ignore actions from the parent scope are passed
                        // through unchanged as a single criterion.
                        criteria = new CompliedCriteria();
                        criteria.Add(new CompliedCriterion(ObjectWriteScope.ParentAction, null, null));
                    }

                    // Both branches above add exactly one criterion, so this loop body runs once.
                    foreach (CompliedCriterion compliedCri in criteria)
                    {
                        // Teraz przerobiony obiekt
                        ObjectWriteScope.Action = compliedCri.Action;
                        switch (compliedCri.Action)
                        {
                            // None is resolved into Add or Modify inside __SaveContact; New goes
                            // straight to adding.
                            case WriteAction.None:
                            case WriteAction.New:
                                res.Check(__SaveContact(icontact));
                                break;

                            case WriteAction.Update:
                                res.Check(__SaveContact(icontact));
                                break;

                            case WriteAction.PendingDuplicate:
                            case WriteAction.ApprovedDuplicate:
                                // Conflict details are attached to the scope before saving, so the
                                // detail adds register conflicts instead of writing rows.
                                ObjectWriteScope.SetConflicts(
                                    icontact, compliedCri, compliedCri.Ids);

                                // After SetConflicts the save runs as usual; __SaveContact sees a
                                // conflict action and does not use the stored procedure.
                                res.Check(__SaveContact(icontact));
                                break;

                            // Reject and NoChange save nothing and only add an error or a warning.
                            // An action not listed in the switch leaves the result as it was.
                            case WriteAction.Reject:
                                res.Add(new ObjectSaveRejectedException());
                                break;

                            case WriteAction.NoChange:
                                res.Add(new ObjectSaveIgnoredWarning());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Public save of a contact: start-up, the state lock, then _SaveContact. The contact is
        /// marked as completely read before it is written.
        /// </summary>
        public static IResult SaveContact(IContact contact)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SaveContact,
                new CParamValidator(
                "Contact/Contact.Name", contact,
                (contact != null) && (contact.Name != null)));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    contact.CompleteRead = true;
      
                    res.Check(_SaveContact(contact));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
                // An exception also adds an info entry with the CannotExe message that names the
                // save operation.
                res.AddInfo(EVRIVIKUtility.FormatString(
                    SubjectsResource.CannotExe, FContactsResource.SaveContact));
            }

            return res;
        }

        /// <summary>
        /// Performs the write for the action stored in the scope, either through the stored
        /// procedure or through _ModifyContact or _AddContact.
        /// </summary>
        private static IResult __SaveContact(IContact contact)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SaveContact,
                new CParamValidator(
                "Contact/Contact.Name", contact,
                (contact != null) && (contact.Name != null)));

            if (!res.Success)
            {
                return res;
            }

            try
            {
                var tblContacts = new DSSubjects.ContactsDataTable();

                bool saveContactSQLExists;
                // The check runs on every save, so the procedure path is taken exactly when the
                // registration handler added the command.
                EVRIVIKUtility.Verify(
                    DALFRegistration.CommandExists(
                    tblContacts.TableName,
                    FContactsResource.sp_SaveContactWithDetails,
                    out saveContactSQLExists));

                // The stored procedure saves the contact and its details in one call. It is used
                // only when it is registered and the write is not resolving a conflict; conflict
                // actions go through the row-by-row path below, which can register conflicts.
                if (saveContactSQLExists && !ObjectWriteScope.IsConflictAction)
                {
                    DALParameterCollection dalParams;
                    // Preparing the parameters also gives the main details and the detail rows
                    // their GUIDs before the procedure runs.
                    EVRIVIKUtility.Verify(
                        _SaveContact_PrepareParams(contact, out dalParams));

                    var saveReq = new CDALRequest(
                        FContactsResource.sp_SaveContactWithDetails,
                        tblContacts,
                        dalParams.GetArray<DALParameter>());

                    res.Check(
                        DALFExec.ExecuteCmd(saveReq));

                    // The output parameters are read back even when the procedure failed, because
                    // the WriteAction output is taken from them. The id and name are copied back
                    // only when the procedure succeeded.
                    res.Check(
                        _SaveContact_CollectParams(
                        res, contact, dalParams));
                    
                    // Returning here skips the Automatic→Add/Modify decision; the procedure
                    // receives the write action as an in/out parameter and decides itself.
                    return res;
                }
                
                // Automatic is resolved by a lookup of the contact: an existing row means Modify,
                // otherwise Add.
                if (ObjectWriteScope.Action == WriteAction.None)
                {
                    bool contactExists;
                    EVRIVIKUtility.Verify(_ContactExist(contact.Id, out contactExists));
                    // Action None reaches this point only for a contact that has an identifier,
                    // since _SaveContact maps an empty one to New, so _ContactExist always has an
                    // id to look up.
                    ObjectWriteScope.Action =
                        contactExists ?
                        WriteAction.Update : WriteAction.New;
                }

                // Conflict actions are neither None nor Update, so they go to _AddContact, where
                // the detail adds register conflicts.
                if (ObjectWriteScope.Action == WriteAction.Update)
                {
                    res.Check(_ModifyContact(contact));
                }
                else
                {
                    res.Check(_AddContact(contact));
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
        /// Builds the stored-procedure parameters: the contact row's columns, the two detail lists
        /// as XML, and the write action.
        /// </summary>
        private static IResult _SaveContact_PrepareParams(IContact contact, out DALParameterCollection dalParams)
        {
            dalParams = null;

            // Sprawdzanie parametrów
            CResult res = EVRIVIKParamsValidator.Validate(
                "_SaveContact_PrepareParams",
                new CParamValidator("Contact/Contact.Name", contact, contact != null && contact.Name != null));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblContacts = new DSSubjects.ContactsDataTable();

                var row = tblContacts.NewContactsRow();

                // A null id becomes CIdentifier.Empty, so IntId and GuidId can be read. The
                // procedure is then left to assign the identifiers.
                if (contact.Id == null)
                {
                    // Empty is assigned to the contact itself, so the object leaves this method
                    // with a non-null Id.
                    contact.Id = CIdentifier.Empty;
                }

                // IntId and GuidId are read from whatever identifier the contact has, the empty
                // one set above included.
                row.Id = contact.Id.IntId;
                row.Guid = contact.Id.GuidId;
                row.Name = contact.Name;
                
                // Main details get GUIDs before their GUIDs are written as references in the
                // contact row.
                res.Check(_PrepareGuidsInMainDetails(contact));

                if (contact.MainPostOfficeAddress == null)
                {
                    row.SetMainPostOfficeAddressNull();
                }
                else
                {
                    row.MainPostOfficeAddress = contact.MainPostOfficeAddress.Id.GuidId;
                }

                if (contact.MainTeleITContact == null)
                {
                    row.SetMainTeleITContactNull();
                }
                else
                {
                    row.MainTeleITContact = contact.MainTeleITContact.Id.GuidId;
                }
                
                // The row has to be in the table before the parameter builder can read its values.
                tblContacts.AddContactsRow(row);

                // Pobieramy odświeżone parametry z tabel
                dalParams =
                    DALParameterCollection.CreateParametersForTable(tblContacts, DataRowState.Added);

                EVRIVIKUtility.Verify(
                    DALParameterCollection.CopyParametersValues(
                        tblContacts, dalParams, false, true));

                // The detail collections are copied into lists because the table builders take an
                // ICollection. Building each table runs _CopyObjectToRow on every entry, which
                // gives GUID-less details a new GUID on the object itself before the procedure
                // runs.
                List<IPostOfficeAddress> poAddrs =
                        new List<IPostOfficeAddress>(contact.PostOfficeAddressesTable);
                List<ITeleITContact> teleITs =
                    new List<ITeleITContact>(contact.TeleITContactsTable);

                // Ponieważ te dwa parametry nie istnieją w tabeli
                // trzeba je dodać oddzielnie jako parametr INPUT        
                DSSubjects.PostOfficeAddressesDataTable poaTable =
                    _PreparePostOfficeAddressesTable(
                    contact.Id.GuidId,
                    poAddrs);

                object poaXML =
                    DALMaker.GetXmlParamForStoredProcedure(poaTable);

                // Tele-IT rows are built the same way as the addresses and also pick up the
                // contact's GUID.
                DSSubjects.TeleItContactsDataTable tiTable =
                    _PrepareTeleItContactsTable(
                    contact.Id.GuidId,
                    teleITs);

                object tiXML =
                    DALMaker.GetXmlParamForStoredProcedure(tiTable);

                // The parameters are added here without an '@' prefix; _SaveContact_CollectParams
                // reads WriteAction back as "@WriteAction".
                dalParams.Add(new DALParameter(
                    "PostOfficeAddresses",
                    DbType.String,
                    poaXML,
                    ParameterDirection.Input));

                dalParams.Add(new DALParameter(
                    "TeleItContacts",
                    DbType.String,
                    tiXML,
                    ParameterDirection.Input));

                // InputOutput lets the procedure return the action it actually performed; see
                // _SaveContact_CollectParams.
                dalParams.Add(new DALParameter(
                    "WriteAction",
                    DbType.Int32,
                    (int)ObjectWriteScope.Action,
                    ParameterDirection.InputOutput));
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
        /// Copies the procedure's outputs back: the action it performed in every case, and the
        /// contact's id, GUID and name only when the call succeeded.
        /// </summary>
        private static IResult _SaveContact_CollectParams(
            CResult inres, IContact contact, DALParameterCollection dalParams)
        {           
            CResult res = EVRIVIKParamsValidator.Validate(
                "_SaveContact_CollectParams",
                new CParamValidator("inres", inres, null),
                new CParamValidator("Contact", contact, null),
                new CParamValidator("dalParams", dalParams, null));

            if (!res)
            {
                return res;
            }

            try
            {   
                // The procedure reports through the in/out parameter which action it really took.
                // That action is stored in the scope for callers that inspect it.
                ObjectWriteScope.Action =
                    (WriteAction)(int)
                    ((DbParameter)dalParams["@WriteAction"]).Value;
                
                if (inres)
                {
                    // Sprawdzamy czy zwracane są parametry wyniku
                    DALParameter dalParamId = (DALParameter)
                            dalParams["@Id"];
                    // The Id and Guid values are unboxed below with (int) and (Guid); a DBNull in
                    // either makes the cast throw InvalidCastException, which the catch adds to
                    // the result.
                    DALParameter dalParamGuid = (DALParameter)
                        dalParams["@Guid"];

                    // The returned id and guid replace the identifier on the object, so a new
                    // contact gets its database-assigned numeric id.
                    contact.Id = new CIdentifier(
                        (int)dalParamId.Value,
                        (Guid)dalParamGuid.Value);

                    DALParameter dalParamName = (DALParameter)
                        dalParams["@Name"];

                    // The name is read back as well, so a name changed by the procedure reaches
                    // the object.
                    contact.Name = (String)dalParamName.Value;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Updates an existing contact: its details are synchronised first, then the contact row's
        /// name and main-detail GUIDs are written.
        /// </summary>
        private static IResult _ModifyContact(IContact icontact)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.ModifyContact,
                new CParamValidator(
                "Contact/Contact.Name", icontact,
                (icontact != null) && (icontact.Name != null)));

            if (!res.Success)
            {
                return res;
            }

            try
            {
                // Main details are given GUIDs before synchronisation, so they are added or
                // matched by GUID rather than by name.
                res.Check(_PrepareGuidsInMainDetails(icontact));

                // Details are synchronised with deleteOthers, so any stored detail missing from
                // the object is removed before the contact row is updated.
                EVRIVIKUtility.Verify(
                    _SyncContact(icontact.Id, icontact.Details, true));

                var table = new DSSubjects.ContactsDataTable();

                // The contact row is read after synchronisation and changed in place before it is
                // saved.
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                    table,
                    DALMaker.MakeIdentifierCondition(icontact.Id, table.IdColumn, table.GuidColumn))));

                // Normally zero or one row. With zero rows nothing is updated and the save below
                // succeeds without a change.
                foreach (DSSubjects.ContactsRow cr in table.Rows)
                {
                    // The row is rewritten from the object: the name and both main-detail
                    // references.
                    cr.Name = icontact.Name;
      
                    // Adres pocztowy
                    if (icontact.MainPostOfficeAddress == null)
                    {
                        cr.SetMainPostOfficeAddressNull();
                    }
                    else
                    {
                        cr.MainPostOfficeAddress =
                            icontact.MainPostOfficeAddress.Id.GuidId;
                    }

                    // Kontakt teleinformatyczny
                    if (icontact.MainTeleITContact == null)
                    {
                        cr.SetMainTeleITContactNull();
                    }
                    else
                    {                        
                        cr.MainTeleITContact =
                            icontact.MainTeleITContact.Id.GuidId;
                    }
                }
                
                // Check, not Verify: a failed row save is returned in the result. The detail
                // synchronisation ran in its own TransScope, which was completed before this save.
                res.Check(
                    DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave",
                    table));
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
        /// Public detail synchronisation. A numeric-only id is first resolved to its GUID, and here
        /// a missing contact counts as an error.
        /// </summary>
        public static IResult SyncContact(
            IIdentifier contactId,
            IContactDetail[] details,
            bool deleteOthers)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SyncContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                res.Check(_SupplyContactGuid(contactId, true));

                if (!res)
                {
                    return res;
                }

                res.Check(_SyncContact(contactId, details, deleteOthers));
            }
            catch (Exception ex)
            {
                res.Add(ex);
                res.AddInfo(EVRIVIKUtility.FormatString(
                    SubjectsResource.CannotExe, FContactsResource.SyncContact));
            }

            return res;
        }

        /// <summary>
        /// Makes the stored details of a contact match the given ones: each detail is matched to a
        /// stored one, then updated, or added when no match is found. With deleteOthers the
        /// unmatched stored ones are also removed.
        /// </summary>
        private static IResult _SyncContact(
            IIdentifier contactId,
            IContactDetail[] details,
            bool deleteOthers)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SyncContact,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                // All adds, modifies and removes of details commit together, or none of them do.
                using (var scope = new TransScope())
                {
                    IContact icontact = null;
                    // The contact is read inside the transaction, so the lists of existing details
                    // match what the changes below are applied to.
                    EVRIVIKUtility.Verify(_GetContact(contactId, out icontact));

                    if (icontact == null)
                    {
                        // Throwing inside the scope leaves it without Complete; the catch below
                        // turns the exception into an error result.
                        throw new ContactNotFoundException(contactId);
                    }

                    // These lists are copies, so removing matched entries from them does not
                    // change the contact object.
                    var allPOAds = new List<IPostOfficeAddress>(icontact.PostOfficeAddressesTable);
                    var allTICs = new List<ITeleITContact>(icontact.TeleITContactsTable);
                    // new List<T>(details) throws ArgumentNullException when details is null,
                    // which ends the sync through the catch with nothing written.
                    var cd = new List<IContactDetail>(details);

                    IPostOfficeAddress iNewPostOfficeAddress = null;
                    ITeleITContact teleITContact = null;

                    // Example: stored addresses named "home" and "work", and one incoming address
                    // without an Id named "work". It updates the stored "work" and takes it off
                    // the list; with deleteOthers the remaining "home" is then removed by name.
                    foreach (IContactDetail detail in cd)
                    {
                        bool exists = false;
                        switch (detail.Type)
                        {
                            case ContactDetailType.PostOfficeAddress:
                                // The incoming detail is copied, and the copy is what the modify
                                // and add calls receive, so an Id they assign is set on the copy.
                                iNewPostOfficeAddress = new CPostOfficeAddress(detail as IPostOfficeAddress);
                                IPostOfficeAddress existingPocptOfficeAddr = null;
                                foreach (IPostOfficeAddress poAddr in allPOAds)
                                {
                                    // An incoming detail with an Id is matched to a stored one by
                                    // GUID. Without an Id it is matched by AddressName, so two
                                    // unnamed-Id details with the same name update the same stored
                                    // address.
                                    if ( iNewPostOfficeAddress.Id != null ) {
                                        if (poAddr.Id.GuidId.
                                            Equals(iNewPostOfficeAddress.Id.GuidId ))
                                        {
                                            exists = true;
                                            existingPocptOfficeAddr = poAddr;
                                            EVRIVIKUtility.Verify(
                                                _ModifyPostOfficeAddress(contactId, iNewPostOfficeAddress));
                                            break;
                                        }
                                    } else {
                                        // CompareTo is ordinal-insensitive culture comparison on
                                        // the stored name. A stored address whose AddressName is
                                        // null would throw here.
                                        if (poAddr.AddressName.
                                            CompareTo(iNewPostOfficeAddress.AddressName) == 0)
                                        {
                                            exists = true;
                                            existingPocptOfficeAddr = poAddr;
                                            EVRIVIKUtility.Verify(
                                                _ModifyPostOfficeAddress(contactId, iNewPostOfficeAddress));
                                            break;
                                        }
                                    }
                                }
                                if (!exists)
                                {
                                    // An address with no match is inserted for this contact and
                                    // gets a new GUID if it has none.
                                    EVRIVIKUtility.Verify(
                                        _AddPostOfficeAddress(contactId, iNewPostOfficeAddress));
                                }
                                else
                                {
                                    // A matched address is taken off the list, so it cannot be
                                    // matched twice and is not deleted by deleteOthers below.
                                    allPOAds.Remove(existingPocptOfficeAddr);
                                }
                                break;

                            case ContactDetailType.TeleITContact:
                                // Tele-IT details go through the same steps as addresses: copy,
                                // match, modify or add, and take the match off the list.
                                teleITContact = new CTeleITContact(detail as ITeleITContact);
                                ITeleITContact existingTeleITContact = null;
                                foreach (ITeleITContact tic in allTICs)
                                {
                                    if ( teleITContact.Id != null ) {
                                        if (tic.Id.GuidId.Equals(teleITContact.Id.GuidId))
                                        {
                                            exists = true;
                                            existingTeleITContact = tic;
                                            EVRIVIKUtility.Verify(
                                                _ModifyTeleITContact(contactId, teleITContact));
                                            break;
                                        }
                                    } else {
                                        // Tele-IT contacts without an Id are matched by Name, in
                                        // the same way addresses are matched by AddressName.
                                        if (tic.Name.CompareTo(teleITContact.Name) == 0)
                                        {
                                            exists = true;
                                            existingTeleITContact = tic;
                                            EVRIVIKUtility.Verify(
                                                _ModifyTeleITContact(contactId, teleITContact));
                                            break;
                                        }
                                    }
                                }
                                if (!exists)
                                {
                                    EVRIVIKUtility.Verify(
                                        _AddTeleItContact(contactId, teleITContact));
                                }
                                else
                                {
                                    allTICs.Remove(existingTeleITContact);
                                }
                                break;

                            default:
                                // Any other detail type aborts the whole synchronisation. The
                                // transaction scope is left without Complete, so nothing written
                                // so far is kept.
                                throw new ContactDetailUnknownWarning(detail);
                        }
                    }

                    // Whatever is still in the lists was not in the incoming details. With
                    // deleteOthers it is removed: addresses by name within the contact, tele-IT
                    // contacts by their own id.
                    if (deleteOthers)
                    {
                        foreach (var poaddr in allPOAds)
                        {
                            EVRIVIKUtility.Verify(
                                _RemovePostOfficeAddress(contactId, poaddr.AddressName));
                        }

                        foreach (var tic in allTICs)
                        {
                            // Leftover tele-IT contacts are removed by their stored id, so exactly
                            // those rows go.
                            EVRIVIKUtility.Verify(
                                _RemoveTeleITContact(tic.Id));
                        }
                    }

                    // Complete is reached only after every add, modify and remove passed Verify.
                    scope.Complete();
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
        /// A null contact is mapped to CIdentifier.Empty and handed to the identifier overload,
        /// whose validation decides.
        /// </summary>
        public static IResult RemoveContact(IContact contact)
        {
            return RemoveContact(contact == null ? CIdentifier.Empty : contact.Id);
        }

        /// <summary>
        /// Removes a contact by its GUID together with its addresses and tele-IT contacts. An
        /// identifier without a global GUID part fails validation.
        /// </summary>
        public static IResult RemoveContact(IIdentifier contactId)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.RemoveContact,
                new CParamValidator(
                "contactId", contactId,
                !CIdentifier.IsNullOrEmpty(contactId) &&
                ((contactId.Kind & IdentifierKind.Global) == IdentifierKind.Global)));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Check(_SupplyContactGuid(contactId, false));
                    // A missing contact is reported as a warning and ends the removal without an
                    // error.
                    if (!res ||
                        res.HasWarnings(true, typeof(ContactNotFoundWarning)))
                    {
                        return res;                  
                    }

                    // _RemoveContact reads the row by GUID and reports a missing row as its own
                    // warning.
                    res.Check(_RemoveContact(contactId));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
                res.AddInfo(EVRIVIKUtility.FormatString(
                    SubjectsResource.CannotExe, FContactsResource.RemoveContact));
            }

            return res;
        }

        /// <summary>
        /// Uzupełnia identyfikator GUID kontaktu na podstawie
        /// identyfikatora numerycznego
        /// </summary>
        /// <param name="id">
        /// Numeryczne lub GUID-owe id kontaktu
        /// </param>
        /// <param name="notFoundException">Czy brak kontaktu jest błędem</param>
        /// <returns>Obiekt rezultatu</returns>
        private static IResult _SupplyContactGuid(IIdentifier id, bool notFoundException)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.SupplyContactGuid,
                new CParamValidator("id", id, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            // Jeżeli ma Guid to wszysko OK
            if (((id.Kind & IdentifierKind.Global) == IdentifierKind.Global))
            {
                return res;
            }

            // Ustal GUID wykorzystując dostępny identyfikator numeryczny
            try
            {
                // The numeric id finds the row whose GUID the identifier lacks.
                var tblContacts = new DSSubjects.ContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                    tblContacts,
                    DALMaker.MakeIdentifierCondition(id, tblContacts.IdColumn, tblContacts.GuidColumn))));

                if ((tblContacts != null) && (tblContacts.Rows.Count > 0))
                {
                    // When several rows match, the GUID of the first one is used.
                    var firstRow = tblContacts.Rows[0] as DSSubjects.ContactsRow;
                    // The GUID is written into the caller's identifier object itself; callers then
                    // go on to use the same instance.
                    id.GuidId = firstRow.Guid;
                }
                else
                {
                    // notFoundException chooses whether a missing contact is an error
                    // (synchronisation) or only a warning (removal, which then returns without
                    // removing).
                    if (notFoundException)
                    {
                        res.Add(new ContactNotFoundException(id));
                    }
                    else
                    {
                        res.Add(new ContactNotFoundWarning(id));
                    }

                    return res;
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Deletes a contact's row and every row that belongs to it, in an order that never leaves
        /// a reference to a row already deleted.
        /// </summary>
        private static IResult _RemoveContact(IIdentifier contactId)
        {
            // Removal is by GUID only; RemoveContact supplies the GUID from a numeric id first.
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.RemoveContact,
                new CParamValidator(
                "contactId", contactId,
                !CIdentifier.IsNullOrEmpty(contactId) &&
                ((contactId.Kind & IdentifierKind.Global) == IdentifierKind.Global)));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblContacts = new DSSubjects.ContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(new CDALRequest(
                    tblContacts,
                    new CCondition(tblContacts.GuidColumn, contactId.GuidId))));

                // With no row there is only a warning: no transaction is opened and nothing is
                // deleted.
                if (tblContacts.Rows.Count == 0)
                {
                    res.Add(new RemovingContactNotFoundWarning(contactId));
                }
                else
                {                  
                    using (var scope = new TransScope())
                    {
                        // Usuwanie danych tabel pomocniczych 
                        foreach (DSSubjects.ContactsRow contRow in tblContacts.Rows)
                        {
                            // The contact row points at its main address and main tele-IT contact,
                            // so those references are cleared and saved first; only then can those
                            // detail rows be deleted.
                            contRow.SetMainPostOfficeAddressNull();
                            contRow.SetMainTeleITContactNull();
                        }

                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            DALMaker.MakeRequest(
                            "EVRIVIKReservedCommandSave", tblContacts)));

                        // Adresy pocztowe
                        var tblPOAs = new DSSubjects.PostOfficeAddressesDataTable();
                        // Addresses are read by their contact GUID, not through the main-address
                        // reference, so every address of the contact is found.
                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            new CDALRequest(
                            tblPOAs,
                            new CCondition(
                            tblPOAs.ContactGuidColumn, contactId.GuidId))));

                        // Every address that carries the contact's GUID is deleted, main or not,
                        // before the contact row they point at.
                        foreach (DSSubjects.PostOfficeAddressesRow row in tblPOAs.Rows)
                        {
                            row.Delete();
                        }

                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            "EVRIVIKReservedCommandSave", tblPOAs));

                        // Kontakty teleinformatyczne
                        var tblTICs = new DSSubjects.TeleItContactsDataTable();
                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            new CDALRequest(
                            tblTICs,
                            new CCondition(
                            tblTICs.ContactGuidColumn, contactId.GuidId))));
                            
                        foreach (DSSubjects.TeleItContactsRow row in tblTICs.Rows)
                        {
                            row.Delete();
                        }

                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            "EVRIVIKReservedCommandSave", tblTICs));

                        // USUWANIE
                        foreach (DSSubjects.ContactsRow row in tblContacts.Rows)
                        {
                            // The contact row is deleted last, once no detail row refers to it.
                            row.Delete();
                        }

                        res.Check(EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            DALMaker.MakeRequest(
                            "EVRIVIKReservedCommandSave",
                            tblContacts))));

                        scope.Complete();

                        if (!res)
                        {
                            // On a failed save, a foreign-key violation is turned into a message
                            // for the user when one is registered for that constraint; otherwise
                            // the raw result is returned.
                            CResult userRes =
                                UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                            if (userRes != null)
                            {
                                return userRes;
                            }
                        }
                    }            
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

        #region Struktura kontaktu teleinformatycznego

        /// <summary>
        /// Only constructs an empty CTeleITContact; the result is labelled with the NewContact
        /// resource name.
        /// </summary>
        private static IResult _NewTeleITContact(out ITeleITContact iTeleIT)
        {
            iTeleIT = null;

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.NewContact);

            try
            {
                iTeleIT = new CTeleITContact();
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Public factory for an empty tele-IT contact, after start-up and under the state lock.
        /// </summary>
        public static IResult NewTeleITContact(out ITeleITContact iTeleIT)
        {
            iTeleIT = null;

            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.NewContact);

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_NewTeleITContact(out iTeleIT));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Writes a tele-IT object into a row for the given contact, first making sure the object
        /// has an identifier and a GUID.
        /// </summary>
        private static void _CopyObjectToRow(
            Guid contactGuidId, ITeleITContact tic,
            DSSubjects.TeleItContactsRow drTic)
        {
            if (tic.Id == null)
            {
                    tic.Id = CIdentifier.Empty;
            }

            // A negative IntId, as in an empty identifier, leaves the row's Id column at its
            // default so the database assigns it.
            if (tic.Id.IntId >= 0)
            {
                drTic.Id = tic.Id.IntId;
            }

            // A missing GUID is created and written back to the object, so the caller sees the key
            // the row was saved under.
            if (tic.Id.GuidId.Equals(Guid.Empty))
            {
                tic.Id.GuidId = Guid.NewGuid();
            }

            drTic.Guid = tic.Id.GuidId;

            var tblTics = (DSSubjects.TeleItContactsDataTable)drTic.Table;

            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.NameColumn, tic.Name);
            // The contact GUID always comes from the argument, so rewriting an existing row here
            // also assigns it to that contact.
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.ContactGuidColumn, contactGuidId);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Communicator1Column, tic.Communicator1);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Communicator2Column, tic.Communicator2);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.DescriptionColumn, tic.Description);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Email1Column, tic.Email1);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Email2Column, tic.Email2);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.FaxColumn, tic.Fax);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Fax2Column, tic.Fax2);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.TelexColumn, tic.Telex);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Telephone1Column, tic.Telephone1);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Telephone2Column, tic.Telephone2);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.Telephone3Column, tic.Telephone3);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.WWWColumn, tic.WWW);
            EVRIVIKUtility.SetDataRowValue(drTic, tblTics.FacebookColumn, tic.Facebook);
        }

        /// <summary>
        /// Fills an object from a stored row; the id is rebuilt from both the numeric Id and the
        /// GUID.
        /// </summary>
        private static void _CopyRowToObject(
            DSSubjects.TeleItContactsRow drTic,
            ITeleITContact tic)
        {
            tic.Id = new CIdentifier(drTic.Id, drTic.Guid);
            
            tic.Communicator1 = drTic.Communicator1;
            tic.Communicator2 = drTic.Communicator2;
            tic.Description = drTic.Description;
            tic.Email1 = drTic.Email1;
            tic.Email2 = drTic.Email2;
            tic.Fax = drTic.Fax;
            tic.Fax2 = drTic.Fax2;
            tic.Telex = drTic.Telex;
            tic.Name = drTic.Name;
            tic.Telephone1 = drTic.Telephone1;
            tic.Telephone2 = drTic.Telephone2;
            tic.Telephone3 = drTic.Telephone3;
            tic.WWW = drTic.WWW;
            tic.Facebook = drTic.Facebook;
        }

        /// <summary>
        /// Builds an in-memory table of tele-IT rows for the stored procedure's XML parameter;
        /// nothing is saved here.
        /// </summary>
        private static DSSubjects.TeleItContactsDataTable _PrepareTeleItContactsTable(Guid contactGuidId, ICollection<ITeleITContact> tics)
        {
            // An empty or null collection gives null instead of an empty table; the XML parameter
            // then carries no table.
            if (((tics == null) || (tics.Count == 0)))
            {
                return null;
            }

            var table = new DSSubjects.TeleItContactsDataTable();
            foreach (ITeleITContact poa in tics)
            {
                DSSubjects.TeleItContactsRow row = table.NewTeleItContactsRow();
                _CopyObjectToRow(contactGuidId, poa, row);
                table.AddTeleItContactsRow(row);
            }
            return table;
        }

        /// <summary>
        /// Inserts one tele-IT row for a contact, or registers it as a conflict, and writes the
        /// resulting identifier back to the object.
        /// </summary>
        private static IResult _AddTeleItContact(IIdentifier contactId, ITeleITContact tic)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.AddTeleITContact,
                new CParamValidator("tic", tic, null),
                new CParamValidator("contactId", contactId,
                !CIdentifier.IsNullOrEmpty(contactId) &&
                ((contactId.Kind & IdentifierKind.Global) == IdentifierKind.Global)));

            if (res.Error)
            {
                return res;
            }

            if (res.Error)
            {
                return res;
            }

            try
            {
                // A write scope for the row type is opened around the insert, and IsConflictAction
                // is read inside it.
                using (new ObjectWriteScope(typeof(DSSubjects.TeleItContactsRow)))
                {
                    var table = new DSSubjects.TeleItContactsDataTable();
                    DSSubjects.TeleItContactsRow row = table.NewTeleItContactsRow();

                    // Validation has already required the contact's global GUID, so the new row is
                    // always linked to its contact by GUID.
                    _CopyObjectToRow(contactId.GuidId, tic, row);
                    table.AddTeleItContactsRow(row);

                    // In conflict mode the row is registered as a conflict and not written; the
                    // identifier copied back then holds the row's unsaved values.
                    if (ObjectWriteScope.IsConflictAction)
                    {
                        EVRIVIKUtility.Verify(
                            FConflicts.RegisterConflictInScope(
                            row, table.IdColumn, table.GuidColumn));
                    }
                    else
                    {
                        EVRIVIKUtility.Verify(
                            DALFExec.ExecuteCmd(
                            "EVRIVIKReservedCommandSave",
                            table));
                    }

                    // Przepisujemy do obiektu nowoutworzone identyfikatory
                    // funkcja została wywołana ze staniego kontekstu więc 
                    // nie mogła sie do niego odwołać tak jak być powinno.
                    // trzeba to zrobić w tym miejscu.
                    tic.Id = new CIdentifier(row.Id, row.Guid);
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
        /// Overwrites one stored tele-IT row from the object and saves it. A missing row ends the
        /// call with a TeleItContactNotFoundWarning in the result.
        /// </summary>
        private static IResult _ModifyTeleITContact(IIdentifier contactId, ITeleITContact tic)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.ModifyTeleITContact,
                new CParamValidator("tic", tic, null),
                new CParamValidator("contactId", contactId,
                (contactId != null) && (contactId.GuidId != Guid.Empty)));

            if (!res.Success)
            {
                return res;
            }

            try
            {
                var table = new DSSubjects.TeleItContactsDataTable();
                
                CDALRequest dalReq;
                // Without an id the tele-IT contact is found by name within the contact. With an
                // id it is found by its own id, whichever contact it belongs to.
                if (tic.Id == null)
                {
                    dalReq = new CDALRequest(table,
                        new CCondition(table.NameColumn, tic.Name),
                        new CCondition(table.ContactGuidColumn, contactId.GuidId));
                }
                else
                {
                    dalReq = new CDALRequest(table,
                        DALMaker.MakeIdentifierCondition(tic.Id, table.IdColumn, table.GuidColumn));
                }
            
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    dalReq));

                if (table.Count == 0)
                {
                    // Thrown here and caught below, so the not-found case comes back inside the
                    // result.
                    throw new TeleItContactNotFoundWarning(tic.Id);
                }

                // Only the first matching row is updated when several tele-IT contacts share a
                // name.
                DSSubjects.TeleItContactsRow row = table[0];

                // Every column of the row is overwritten from the object, including the name and
                // the owning contact.
                _CopyObjectToRow(contactId.GuidId, tic, row);

                // Add, not Verify: a failed save stays in the result and the caller decides what
                // to do with it.
                res.Add(
                    DALFExec.ExecuteCmd(
                    "EVRIVIKReservedCommandSave",
                    table));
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
        /// Deletes the tele-IT row with the given id; a missing row gives only a warning.
        /// </summary>
        private static IResult _RemoveTeleITContact(IIdentifier idTic)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.RemoveTeleITContact,
                new CParamValidator("idTic", idTic, null, CIdentifier.Empty));

            try
            {
                var table = new DSSubjects.TeleItContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    new CDALRequest(
                    table,
                    DALMaker.MakeIdentifierCondition(idTic, table.IdColumn, table.GuidColumn))));

                if (table.Count < 1)
                {
                    res.Add(new RemovingTeleItContactNotFoundWarning(idTic));
                }
                else
                {
                    // Only the first matching row is deleted.
                    table[0].Delete();

                    res.Check(DALFExec.ExecuteCmd(
                        "EVRIVIKReservedCommandSave",
                        table));

                    // A failed delete goes to the foreign-key analyser, whose user message
                    // replaces the raw result when the constraint is known.
                    if (!res)
                    {
                        CResult userRes =
                            UserInfosUtility.AnalyzeDALSaveFKConstraintException(
                            res);
                        if (userRes != null)
                        {
                            return userRes;
                        }
                    }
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
        /// Returns the contact's tele-IT contacts keyed by name, built from the list overload.
        /// </summary>
        private static IResult _GetTeleItContacts(IIdentifier contactId, out Dictionary<string,ITeleITContact> teleITContacts)
        {
            teleITContacts = new Dictionary<string, ITeleITContact>();
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                List<ITeleITContact> tics;
                // tics is a List, so overload resolution picks the list-returning
                // _GetTeleItContacts.
                EVRIVIKUtility.Verify(
                    _GetTeleItContacts(contactId, out tics));

                foreach (var tic in tics)
                {
                    // Keyed by Name; two tele-IT contacts with the same name throw on Add and fail
                    // the whole call.
                    teleITContacts.Add(tic.Name, tic);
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
        /// Unlike the list overload, teleITContacts is null when validation or start-up fails, and
        /// a dictionary otherwise.
        /// </summary>
        public static IResult GetTeleItContacts(IIdentifier contactId, out Dictionary<string, ITeleITContact> teleITContacts)
        {
            teleITContacts = null;
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetTeleItContacts(contactId, out teleITContacts));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Reads one tele-IT contact by GUID into a new object. A missing row is thrown as a
        /// warning and caught into the result, and teleIT stays null.
        /// </summary>
        private static IResult _GetTeleItContact(IIdentifier teleITId, out ITeleITContact teleIT)
        {
            teleIT = null;
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "teleITId", teleITId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblTics = new DSSubjects.TeleItContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    new CDALRequest(tblTics,
                    new CCondition(tblTics.GuidColumn, teleITId.GuidId))));

                // The lookup uses the GUID only; an identifier with just a numeric id finds
                // nothing and gives the not-found warning.
                if (tblTics.Count > 0)
                {
                    DSSubjects.TeleItContactsRow first = tblTics[0];

                    teleIT = new CTeleITContact();

                    _CopyRowToObject(first, teleIT);
                }
                else
                {
                    throw new TeleItContactNotFoundWarning(teleITId);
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
        /// Obsolete without the error flag, so calls still compile, with a warning.
        /// </summary>
        [Obsolete("Niepotrzebna procedu. Skoro znamy id kontaktu to mamy kontakt i nie potrzebujemy go pobierać. ")]
        public static IResult GetTeleItContact(IIdentifier teleITId, out ITeleITContact teleIT)
        {
            teleIT = null;
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "teleITId", teleITId, null, CIdentifier.Empty));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetTeleItContact(teleITId, out teleIT));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Loads every tele-IT row of the contact into new objects. Rows are selected by the
        /// contact's GUID alone; the numeric part of contactId is not used.
        /// </summary>
        private static IResult _GetTeleItContacts(
            IIdentifier contactId,
            out List<ITeleITContact> teleITContacts)
        {
            teleITContacts = new List<ITeleITContact>();
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblTics = new DSSubjects.TeleItContactsDataTable();
                EVRIVIKUtility.Verify(
                    DALFExec.ExecuteCmd(
                    new CDALRequest(tblTics,
                    new CCondition(tblTics.ContactGuidColumn, contactId.GuidId))));

                // Each row becomes a new CTeleITContact, in the order the read returned them.
                foreach (DSSubjects.TeleItContactsRow tic in tblTics)
                {
                    var teleIT = new CTeleITContact();
                    _CopyRowToObject(tic, teleIT);
                    teleITContacts.Add(teleIT);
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
        /// Public list read under the state lock. The list is empty, not null, on an early return.
        /// </summary>
        public static IResult GetTeleItContacts(IIdentifier contactId, out List<ITeleITContact> teleITContacts)
        {
            teleITContacts = new List<ITeleITContact>();

            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetTeleITContacts,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetTeleItContacts(contactId, out teleITContacts));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;    
        }

        #endregion

        #region Struktura adresu pocztowego

        private static IResult _NewPostOfficeAddress(out IPostOfficeAddress iPoa)
        {
            iPoa = null;

            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.NewContact);

            try
            {
                iPoa = new CPostOfficeAddress();
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Public factory for an empty post office address, after start-up and under the state
        /// lock.
        /// </summary>
        public static IResult NewPostOfficeAddress(out IPostOfficeAddress iPoa)
        {
            iPoa = null;

            CResult res = EVRIVIKParamsValidator.Validate(FContactsResource.NewContact);

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_NewPostOfficeAddress(out iPoa));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Writes an address object into a row for the given contact. Identifiers are handled as in
        /// the tele-IT version, and the GUID goes through SetDataRowValue like the other columns.
        /// </summary>
        private static void _CopyObjectToRow(
            Guid contactGuidId,
            IPostOfficeAddress poa,
            DSSubjects.PostOfficeAddressesRow padr)
        {
            // A null id becomes Empty and then gets a new GUID below, so every address row has a
            // GUID key.
            if (poa.Id == null)
            {
                poa.Id = CIdentifier.Empty;
            }

            if (poa.Id.IntId >= 0)
            {
                padr.Id = poa.Id.IntId;
            }

            if (poa.Id.GuidId.Equals(Guid.Empty))
            {
                poa.Id.GuidId = Guid.NewGuid();
            }

            var tblPadr = (DSSubjects.PostOfficeAddressesDataTable)padr.Table;

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.GuidColumn, poa.Id.GuidId);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.AddressNameColumn, poa.AddressName);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.ApartmentNoColumn, poa.ApartmentNo);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.CommuneColumn, poa.Commune);

            // As with tele-IT rows, the owning contact comes from the argument, not from the
            // object.
            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.ContactGuidColumn, contactGuidId);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.DistrictColumn, poa.District);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.HouseNoColumn, poa.HouseNo);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.PlaceColumn, poa.Place);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.PostCodeColumn, poa.PostCode);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.PostOfficeColumn, poa.PostOffice);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.ProvinceColumn, poa.Province);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.CountryColumn, poa.Country);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.StreetColumn, poa.Street);

            EVRIVIKUtility.SetDataRowValue(
                padr, tblPadr.PostOfficeBoxColumn, poa.PostOfficeBox);
        }

        /// <summary>
        /// Fills an address object from a stored row; the id is rebuilt from the numeric Id and the
        /// GUID.
        /// </summary>
        private static void _CopyRowToObject(
            DSSubjects.PostOfficeAddressesRow drPoa,
            IPostOfficeAddress poa)
        {
            poa.Id = new CIdentifier(drPoa.Id, drPoa.Guid);

            poa.AddressName = drPoa.AddressName;
            
            poa.Province = drPoa.Province;
            poa.Country = drPoa.Country;
            poa.Place = drPoa.Place;
            poa.Street = drPoa.Street;
            poa.HouseNo = drPoa.HouseNo;
            poa.ApartmentNo = drPoa.ApartmentNo;
            poa.Commune = drPoa.Commune;
            poa.District = drPoa.District;
            poa.PostCode = drPoa.PostCode;
            poa.PostOffice = drPoa.PostOffice;
            poa.PostOfficeBox = drPoa.PostOfficeBox;
            // A null country element is read as an identifier with an empty GUID, not as null.
            poa.CountryElementId =
            new CIdentifier(
                    drPoa.IsCountryElementGuidNull() ?
                        Guid.Empty :
                        drPoa.CountryElementGuid);
        }

        /// <summary>
        /// Builds the address table for the stored procedure's XML parameter; a null or empty
        /// collection gives null.
        /// </summary>
        private static DSSubjects.PostOfficeAddressesDataTable
            _PreparePostOfficeAddressesTable(
            Guid contactGuidId, ICollection<IPostOfficeAddress> poas)
        {
            if (((poas == null) || (poas.Count == 0)))
            {
                return null;
            }

            var table = new DSSubjects.PostOfficeAddressesDataTable();

            foreach (IPostOfficeAddress poa in poas)
            {
                DSSubjects.PostOfficeAddressesRow row = table.NewPostOfficeAddressesRow();
                _CopyObjectToRow(contactGuidId, poa, row);
                table.AddPostOfficeAddressesRow(row);
            }

            return table;
        }

        /// <summary>
        /// Inserts one address row for a contact or registers it as a conflict. Unlike the tele-IT
        /// add, it takes the state lock itself.
        /// </summary>
        private static IResult _AddPostOfficeAddress(IIdentifier contactId, IPostOfficeAddress poa)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.AddPostOfficeAddress,
                new CParamValidator("poa", poa, null),
                new CParamValidator("contactId", contactId,
                (contactId != null) && (contactId.GuidId != Guid.Empty)));

            if (!res)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    using (new ObjectWriteScope(typeof(DSSubjects.PostOfficeAddressesRow)))
                    {
                        var table = new DSSubjects.PostOfficeAddressesDataTable();
                        DSSubjects.PostOfficeAddressesRow row = table.NewPostOfficeAddressesRow();

                        _CopyObjectToRow(contactId.GuidId, poa, row);

                        table.AddPostOfficeAddressesRow(row);

                        // The same conflict-or-save choice as for tele-IT rows.
                        if (ObjectWriteScope.IsConflictAction)
                        {
                            EVRIVIKUtility.Verify(
                                FConflicts.RegisterConflictInScope(
                                row, table.IdColumn, table.GuidColumn));
                        }
                        else
                        {
                            EVRIVIKUtility.Verify(
                                DALFExec.ExecuteCmd(
                                "EVRIVIKReservedCommandSave",
                                table));
                        }

                        // Przepisujemy do obiektu nowoutworzone identyfikatory
                        // funkcja została wywołana ze staniego kontekstu więc 
                        // nie mogła sie do niego odwołać tak jak być powinno.
                        // trzeba to zrobić w tym miejscu.
                        poa.Id = new CIdentifier(row.Id, row.Guid);
                    }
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
        /// Overwrites one stored address row from the object and saves it, under the state lock. A
        /// missing row ends the call with one of two warnings.
        /// </summary>
        private static IResult _ModifyPostOfficeAddress(
            IIdentifier contactId, IPostOfficeAddress poa)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.ModifyContactPostOfficeAddress,
                new CParamValidator("poa", poa,null),
                new CParamValidator("contactId", contactId,
                (contactId != null) && (contactId.GuidId != Guid.Empty)));

            if (!res)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    var table = new DSSubjects.PostOfficeAddressesDataTable();

                    CDALRequest dalReq;
                    // Without an id the address is found by name within the contact, and the row's
                    // identifiers are copied to the object before saving.
                    if (poa.Id == null)
                    {
                        dalReq = new CDALRequest(table,
                            new CCondition(table.AddressNameColumn, poa.AddressName),
                            new CCondition(table.ContactGuidColumn, contactId.GuidId));
                    }
                    else
                    {
                        dalReq = new CDALRequest(table,
                            DALMaker.MakeIdentifierCondition(poa.Id, table.IdColumn, table.GuidColumn));
                    }

                    EVRIVIKUtility.Verify(
                        DALFExec.ExecuteCmd(
                        dalReq));

                    // The two warnings differ: one is keyed by the id when an id was given, the
                    // other names the address and the contact.
                    if (table.Count < 1)
                    {
                        if (poa.Id != null)
                        {
                            throw new PostOfficeAddressNotFoundWarning(poa.Id);
                        }
                        else
                        {
                            throw new ObjectNotFoundWarning(
                                EVRIVIKUtility.FormatString("Brak adresu o nazwie: {0} dla kontaktu o identyfikatorze: {1}", poa.AddressName, contactId));
                        }
                    }

                    // Only the first matching row is modified when several addresses of the
                    // contact share a name.
                    DSSubjects.PostOfficeAddressesRow row = table[0];

                    if (poa.Id == null)
                    {
                        poa.Id = new CIdentifier(row.Id, row.Guid);
                    }

                    // All columns are rewritten from the object, including its name and the owning
                    // contact.
                    _CopyObjectToRow(contactId.GuidId, poa, row);

                    // Add keeps a failed save in the result for the caller.
                    res.Add(
                        DALFExec.ExecuteCmd(
                        DALMaker.MakeRequest(
                        "EVRIVIKReservedCommandSave",
                        table)));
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
        /// Deletes every address of a contact that has the given name, then turns a foreign-key
        /// failure into a user message when one is registered.
        /// </summary>
        private static IResult _RemovePostOfficeAddress(
            IIdentifier contactId, string addressName)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                FContactsResource.RemovePostOfficeAddress,
                new CParamValidator(
                "contactId", contactId, null, CIdentifier.Empty),
                new CParamValidator(
                "addressName", addressName, null, String.Empty));

            if (!res)
            {
                return res;
            }

            try
            {
                var table = new DSSubjects.PostOfficeAddressesDataTable();
                IDALRequest dalReq =
                    DALMaker.MakeReadRequest(
                    table,
                    new CCondition(table.ContactGuidColumn, contactId.GuidId),
                    new CCondition(table.AddressNameColumn, addressName)
                    );

                res.Add(
                    DALFExec.ExecuteCmd(
                    dalReq));

                // A failed read returns before the not-found check, so an empty table after an
                // error is not mistaken for a missing address.
                if (res.Error)
                {
                    return res;
                }

                if (table.Count < 1)
                {
                    res.Add(new RemovingObjectNotFoundWarning(
                        EVRIVIKUtility.FormatString("Brak adresu o nazwie: {0} dla kontaktu o identyfikatorze: {1}", addressName, contactId)));
                }
                else
                {
                    // All addresses of the contact with this name are deleted together, and only
                    // when the save succeeds.
                    using (var scope = new TransScope())
                    {
                        // Each matching row is marked deleted, and the save below sends all
                        // deletions together.
                        foreach (DataRow row in table.Rows)
                        {
                            row.Delete();
                        }

                        res.Add(DALFExec.ExecuteCmd(
                            "EVRIVIKReservedCommandSave", table));

                        // Complete is called only after a successful save; otherwise the deletions
                        // are not kept when the scope ends.
                        if (res.Success)
                        {
                            scope.Complete();
                        }

                        if (!res)
                        {
                            CResult userRes =
                                UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                            if (userRes != null)
                            {
                                return userRes;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Tako zwany funktor pomocniczy do usuwania adresu pocztowego 
        /// kontaktu. Używana procedura rezerwowego zapisu. 
        /// </summary>
        private delegate IResult _RemovePostOfficeAddressDelegate(
            IIdentifier contactId, string addressName);

        private static IResult _GetPostOfficeAddress(IIdentifier addressId, out IPostOfficeAddress address)
        {
            // address is never null on return, even on failure; callers must read the result to
            // know whether it was found.
            address = new CPostOfficeAddress();
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetPostOfficeAddress,
                new CParamValidator(
                "addressId", addressId,
                !CIdentifier.IsNullOrEmpty(addressId)));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblAddress = new DSSubjects.PostOfficeAddressesDataTable();

                ICondition condition =
                    DALMaker.MakeIdentifierCondition(addressId, tblAddress.IdColumn, tblAddress.GuidColumn);

                // Add together with the Success check: a failed read skips the copy and leaves
                // address as the empty new object.
                res.Add(
                    DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(tblAddress, condition)));

                if (res.Success)
                {
                    if (tblAddress.Count < 1)
                    {
                        // A missing address is thrown as a warning, caught below and added to the
                        // result.
                        throw new PostOfficeAddressNotFoundWarning(addressId);
                    }

                    // Only the first matching row is copied.
                    _CopyRowToObject(tblAddress[0], address);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Public single-address read. address is null if validation or start-up fails, and a
        /// non-null object otherwise, even when the address was not found.
        /// </summary>
        public static IResult GetPostOfficeAddress(IIdentifier addressId, out IPostOfficeAddress address)
        {
            address = null;
            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetPostOfficeAddress,
                new CParamValidator(
                "addressId", addressId,
                !CIdentifier.IsNullOrEmpty(addressId)));

            if (!res.Check(Initialize()))
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetPostOfficeAddress(addressId, out address));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Loads all addresses of a contact, selected by the contact's GUID. An identifier without
        /// a global GUID part fails validation.
        /// </summary>
        private static IResult _GetPostOfficeAddresses(IIdentifier contactId, out List<IPostOfficeAddress> addresses)
        {
            addresses = new List<IPostOfficeAddress>();

            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetPostOfficeAddress,
                new CParamValidator(
                "contactId.GuidId", contactId,
                (contactId != null) && ((contactId.Kind & IdentifierKind.Global) == IdentifierKind.Global)));

            if (!res)
            {
                return res;
            }

            try
            {
                var tblAddress = new DSSubjects.PostOfficeAddressesDataTable() ;

                res.Add(
                    DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(
                    tblAddress,
                    new CCondition(tblAddress.ContactGuidColumn, contactId.GuidId))));

                if (res.Success)
                {
                    // The list is rebuilt only after a successful read; after a failed read the
                    // caller gets the empty list created at the top.
                    addresses = new List<IPostOfficeAddress>();
                    foreach (DSSubjects.PostOfficeAddressesRow row in tblAddress.Rows)
                    {
                        var adres = new CPostOfficeAddress();
                        _CopyRowToObject(row, adres);
                        addresses.Add(adres);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Public list of a contact's addresses, read under the state lock.
        /// </summary>
        public static IResult GetPostOfficeAddresses(IIdentifier contactId, out List<IPostOfficeAddress> addresses)
        {
            addresses = new List<IPostOfficeAddress>();

            CResult res =
                EVRIVIKParamsValidator.Validate(
                FContactsResource.GetPostOfficeAddress,
                new CParamValidator(
                "contactId.GuidId", contactId,
                (contactId != null) && ((contactId.Kind & IdentifierKind.Global) == IdentifierKind.Global)));

            res.Check(Initialize());

            if (!res.Success)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_GetPostOfficeAddresses(contactId, out addresses));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;        
        }

        #endregion

        #region Funkcje pomocnicze: Tłumaczenie warunków na ALIASY serwera i kolumny

        /// <summary>
        /// All three mapping helpers return the field name unchanged, so criterion field names must
        /// equal the column names of the typed tables.
        /// </summary>
        private static string _GetContactDBColumnNameForField(string fieldName)
        {
            return fieldName;
        }

        private static string _GetPostAddressDBColumnNameForField(string fieldName)
        {
            return fieldName;
        }

        private static string _GetTeleITDBColumnNameForField(string fieldName)
        {
            return fieldName;
        }

        /// <summary>
        /// Turns one criterion condition into a DAL condition over the contacts table or a joined
        /// detail table, and records any join it needs in the shared tables object.
        /// </summary>
        private static IResult _TranslateCondition(
            CriterionCondition critCondition,
            out CCondition dalCondition,
            ContactDataTables tables, bool withNested)
        {
            dalCondition = null;

            CResult res = EVRIVIKParamsValidator.Validate(
                "FContacts.TranslateConditions",
                new CParamValidator(
                "critCondition", critCondition, null),
                new CParamValidator(
                "tables", tables, null));

            if (!res)
            {
                return res;
            }

            try
            {
                string columnName = String.Empty;
                if (critCondition.FieldName != null)
                {
                    columnName = critCondition.FieldName;
                }

                // Opuszczamy prefix "Id." jako powtarzający się dla nazwy kolumny GUID tabeli
                if (columnName == "Id.GuidId")
                {
                    // Example: "Id.GuidId" becomes "Guid" and is found among the contacts columns.
                    // "Id.IntId" is not rewritten; it splits into "Id" and "IntId", its prefix
                    // matches no branch, and the call fails.
                    columnName = "Guid";
                }

                // The field name is split at the first dot only, so "MainPostOfficeAddress.Street"
                // gives two parts and anything after the second dot stays in the column part. An
                // empty or null field name gives zero parts, which marks a nested group of
                // conditions.
                string[] fieldParts = columnName.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);

                // Warunek zagnieżdżony
                if (fieldParts.Length == 0)
                {
                    // A nested group is translated only when withNested is set. Without the flag,
                    // or with an empty sub-list, dalCondition stays null and the error below is
                    // reported.
                    if (withNested)
                    {
                        if ((critCondition.Conditions != null) &&
                            (critCondition.Conditions.Count > 0))
                        {
                            // A group keeps the parent condition's Logic, and each translated
                            // sub-condition is added under it.
                            dalCondition =
                                new CCondition(critCondition.Logic);

                            foreach (CriterionCondition subCondition in critCondition.Conditions)
                            {
                                CCondition condition;
                                // Sub-conditions go through the public TranslateCondition, which
                                // takes the application state lock again for every level of
                                // nesting. Translation stops at the first sub-condition that
                                // fails.
                                if (!res.Check(TranslateCondition(subCondition, out condition, tables, true)))
                                {
                                    return res;
                                }

                                dalCondition.Conditions.Add(condition);
                            }
                        }
                    }
                }
                else if (fieldParts.Length == 1)
                {
                    // A name without a dot is looked up among the contacts columns only.
                    columnName = _GetContactDBColumnNameForField(fieldParts[0]);
                    if (tables.Contacts.Columns.Contains(columnName))
                    {
                        DataColumn column = tables.Contacts.Columns[columnName];
                        // Only this top-level contacts branch passes DALValue; the joined-table
                        // branches below pass the raw Value.
                        dalCondition =
                            new CCondition(critCondition.Logic,
                                column,
                                critCondition.DALOperator,
                                critCondition.DALValue);
                    }
                }
                else if (fieldParts.Length == 2)
                {
                    columnName = fieldParts[1];
                    // Only the exact prefixes "MainPostOfficeAddress" and "TeleITContact" are
                    // recognised; any other prefix leaves dalCondition null.
                    String otherTableName = fieldParts[0];

                    if (otherTableName.Equals("MainPostOfficeAddress"))
                    {
                        if (tables.POAdresses == null)
                        {
                            // The address table is created lazily and kept in the shared tables
                            // object, so later conditions on the same prefix reuse one instance
                            // and one join.
                            tables.POAdresses = new DSSubjects.PostOfficeAddressesDataTable();
                        }

                        columnName = _GetPostAddressDBColumnNameForField(columnName);

                        if (tables.POAdresses.Columns.Contains(columnName))
                        {
                            DataColumn column = tables.POAdresses.Columns[columnName];
                            dalCondition = new CCondition(critCondition.Logic,
                                column,
                                critCondition.DALOperator,
                                critCondition.Value);
                        }

                        // At most one join is added per prefix, keyed by name in the sorted Joins
                        // list. Conditions with operator None add no join, even when they produced
                        // a condition.
                        if (!tables.Joins.ContainsKey(otherTableName) &&
                            (critCondition.DALOperator != SSOperationType.None))
                        {
                            // This is a left join, so contacts without a main address still appear
                            // in the result, with nulls in the address columns.
                            tables.Joins.Add(otherTableName,
                                new CJoinCriteria(
                                tables.Contacts.MainPostOfficeAddressColumn,
                                tables.POAdresses.GuidColumn,
                                SSJoinType.LeftOuter));
                        }
                    }
                    else if (otherTableName == "TeleITContact")
                    {
                        if (tables.TIContacts == null)
                        {
                            // Created once and then reused, like the address table.
                            tables.TIContacts = new DSSubjects.TeleItContactsDataTable();
                        }

                        columnName = _GetTeleITDBColumnNameForField(columnName);

                        if (tables.TIContacts.Columns.Contains(columnName))
                        {
                            DataColumn column = tables.TIContacts.Columns[columnName];
                            dalCondition = new CCondition(critCondition.Logic,
                                column,
                                critCondition.DALOperator,
                                critCondition.Value);
                        }

                        if (!tables.Joins.ContainsKey(otherTableName) &&
                            (critCondition.DALOperator != SSOperationType.None))
                        {
                            tables.Joins.Add(otherTableName,
                                new CJoinCriteria(
                                tables.Contacts.MainTeleITContactColumn,
                                tables.TIContacts.GuidColumn,
                                SSJoinType.LeftOuter));
                        }
                    }
                }

                // A null result at this point covers an unknown column, an unknown prefix and an
                // empty nested group alike. All three return an error instead of a missing
                // condition.
                if (dalCondition == null)
                {
                    if (critCondition.FieldName != null)
                    {
                        res.Add(new DALException(
                            "Nie udało się utworzyć warunku DAL dla pola {0}",
                            critCondition.FieldName));
                    }
                    else
                    {
                        res.Add(new DALException(
                            "Nie udało się utworzyć warunku DAL"));
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Public wrapper that takes the state lock around translation; it does not call
        /// Initialize. Nested sub-conditions come back through this method.
        /// </summary>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, ContactDataTables tables, bool withNested)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                "FContacts.TranslateConditions",
                new CParamValidator(
                "critCondition", critCondition, null),
                new CParamValidator(
                "tables", tables, null));

            dalCondition = null;

            if (!res)
            {
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(
                    ApplicationState.FirmLoggedOn))
                {
                    res.Add(_TranslateCondition(
                        critCondition, out dalCondition, tables, withNested));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Fills a contact from the reader's current row, then reads the main address and the main
        /// tele-IT contact from the same row under their table prefixes.
        /// </summary>
        public static IResult ReadContact(DALDataReader dr, 
            Dictionary<string, string> columns,IContact cContact)
        {
            CResult rs = new CResult("FContacts_ReadContact");

            try 
            {
                // The data table supplies only the column names.
                var contactDT = new DSSubjects.ContactsDataTable();

                // A null Id means the row holds no contact, as a left join gives; the object is
                // left untouched and success is returned.
                if (dr.IsDBNull(contactDT.IdColumn.ColumnName) )
                {
                    return rs;
                }

                // Id, Guid and Name are read by plain column names, which match the unprefixed
                // aliases that _GetContact gives the contacts columns.
                int id = dr.GetInt32(contactDT.IdColumn.ColumnName);

                Guid guid = dr.GetGuid(contactDT.GuidColumn.ColumnName);

                // Id
                cContact.Id = new CIdentifier(id, guid);
                // Nazwa
                cContact.Name = dr.GetString(contactDT.NameColumn.ColumnName);

                //Adres pocztowy
                var poAddressesDT = new DSSubjects.PostOfficeAddressesDataTable();
                try
                {
                    // The prefix makes the reader resolve "Id" and others as
                    // "PostOfficeAddresses_Id", which matches the aliases made in _GetContact. It
                    // is popped in finally so that later reads use plain names again.
                    dr.PushPrefix(poAddressesDT.TableName);

                    IPostOfficeAddress poAddress = new CPostOfficeAddress();
                    rs.CheckAndVerify(ReadPostOfficeAddress(dr, columns, poAddress));

                    // With no joined address the Id stays empty and the main address stays unset.
                    if (!CIdentifier.IsNullOrEmpty(poAddress.Id))
                    {
                        cContact.MainPostOfficeAddress = poAddress;
                    }
                }
                finally
                { 
                    dr.PopPrefix(poAddressesDT.TableName);
                }

                //Kontakty teleinformatyczne
                var teleContactsDT = new DSSubjects.TeleItContactsDataTable();
                try
                {
                    dr.PushPrefix(teleContactsDT.TableName);

                    ITeleITContact tele = new CTeleITContact();
                    rs.CheckAndVerify(ReadTeleItContacts(dr, columns, tele));
                    
                    // The same rule applies to the main tele-IT contact: it is set only when the
                    // joined row has an id.
                    if (!CIdentifier.IsNullOrEmpty(tele.Id))
                    {
                        cContact.MainTeleITContact = tele;
                    }
                }
                finally
                {
                    dr.PopPrefix(teleContactsDT.TableName);                    
                }
            }
            catch (Exception e)
            {
                rs.Add(e);
            }

            return rs;
        }

        /// <summary>
        /// Fills an address from the reader's current row by column name. With a prefix pushed, the
        /// same code reads the joined address columns.
        /// </summary>
        public static IResult ReadPostOfficeAddress(DALDataReader dr,
            Dictionary<string, string> columns, IPostOfficeAddress cPostOfficeAddress)
        {
            CResult rs = new CResult("FContacts_ReadPostOfficeAddress");
            try 
            {
                var addressesDT =
                    new DSSubjects.PostOfficeAddressesDataTable();

                // When called under a prefix, a null Id means the left join found no row.
                if (dr.IsDBNull(addressesDT.IdColumn.ColumnName))
                {
                    return rs;
                }

                // Id and Guid are read first and combined into the object's identifier.
                int id = dr.GetInt32(
                    addressesDT.IdColumn.ColumnName);

                Guid guid = dr.GetGuid(
                    addressesDT.GuidColumn.ColumnName);

                // Id
                cPostOfficeAddress.Id = new CIdentifier(id, guid);

                cPostOfficeAddress.AddressName=
                    dr.GetString(addressesDT.AddressNameColumn.ColumnName);

                cPostOfficeAddress.ApartmentNo=
                    dr.GetString(
                    addressesDT.ApartmentNoColumn.ColumnName);

                cPostOfficeAddress.Commune=
                    dr.GetString(addressesDT.CommuneColumn.ColumnName);

                cPostOfficeAddress.Country=
                    dr.GetString(addressesDT.CountryColumn.ColumnName);

                // A null country element becomes an empty identifier, as in _CopyRowToObject.
                if (dr.IsDBNull(addressesDT.CountryElementGuidColumn.ColumnName))
                {
                    cPostOfficeAddress.CountryElementId = CIdentifier.Empty;
                }
                else
                {
                    cPostOfficeAddress.CountryElementId =
                        new CIdentifier(
                        dr.GetGuid(addressesDT.CountryElementGuidColumn.ColumnName));
                }

                cPostOfficeAddress.District=
                    dr.GetString(addressesDT.DistrictColumn.ColumnName);

                cPostOfficeAddress.HouseNo=
                    dr.GetString(addressesDT.HouseNoColumn.ColumnName);

                cPostOfficeAddress.Place=
                    dr.GetString(addressesDT.PlaceColumn.ColumnName);

                cPostOfficeAddress.PostCode=
                    dr.GetString(addressesDT.PostCodeColumn.ColumnName);

                cPostOfficeAddress.PostOffice=
                    dr.GetString(addressesDT.PostOfficeColumn.ColumnName);

                cPostOfficeAddress.Province=
                    dr.GetString(addressesDT.ProvinceColumn.ColumnName);
         
                cPostOfficeAddress.Street=
                    dr.GetString(addressesDT.StreetColumn.ColumnName);
                
                cPostOfficeAddress.PostOfficeBox=
                    dr.GetString(addressesDT.PostOfficeBoxColumn.ColumnName);

            }
            catch (Exception e)
            {
                rs.Add(e);
            }

            return rs;    
        }

        /// <summary>
        /// Fills a tele-IT contact from the reader by column name, in the same way as the address
        /// reader; a null Id leaves the object untouched.
        /// </summary>
        public static IResult ReadTeleItContacts(DALDataReader dr,
            Dictionary<string, string> columns, ITeleITContact cTeleITContact)
        {
            CResult rs = new CResult("FContacts_ReadTeleItContacts");
            try 
            {

                var tiContactsDT =
                    new DSSubjects.TeleItContactsDataTable();

                if (dr.IsDBNull(tiContactsDT.IdColumn.ColumnName))
                {
                    return rs;
                }

                int id = dr.GetInt32(
                    tiContactsDT.IdColumn.ColumnName);

                Guid guid = dr.GetGuid(
                    tiContactsDT.GuidColumn.ColumnName);

                // Id
                cTeleITContact.Id = new CIdentifier(id, guid);

                cTeleITContact.Communicator1=
                    dr.GetString(tiContactsDT.Communicator1Column.ColumnName);

                cTeleITContact.Communicator2=
                    dr.GetString(tiContactsDT.Communicator2Column.ColumnName);

                cTeleITContact.Description=
                    dr.GetString(tiContactsDT.DescriptionColumn.ColumnName);

                cTeleITContact.Email1=
                    dr.GetString(tiContactsDT.Email1Column.ColumnName);

                cTeleITContact.Email2=
                    dr.GetString(tiContactsDT.Email2Column.ColumnName);

                cTeleITContact.Fax=
                    dr.GetString(tiContactsDT.FaxColumn.ColumnName);

                cTeleITContact.Fax2=
                    dr.GetString(tiContactsDT.Fax2Column.ColumnName);

                cTeleITContact.Telex=
                    dr.GetString(tiContactsDT.TelexColumn.ColumnName);

                cTeleITContact.Name=
                    dr.GetString(tiContactsDT.NameColumn.ColumnName);

                cTeleITContact.Telephone1=
                    dr.GetString(tiContactsDT.Telephone1Column.ColumnName);

                cTeleITContact.Telephone2=
                    dr.GetString(tiContactsDT.Telephone2Column.ColumnName);

                cTeleITContact.Telephone3=
                    dr.GetString(tiContactsDT.Telephone3Column.ColumnName);

                cTeleITContact.WWW=
                    dr.GetString(tiContactsDT.WWWColumn.ColumnName);

                cTeleITContact.Facebook =
                    dr.GetString(tiContactsDT.FacebookColumn.ColumnName);
            }
            catch (Exception e)
            {
                rs.Add(e);
            }

            return rs;
        }

        /// <summary>
        /// Collects the tables and joins that condition translation needs for one query. The
        /// address and tele-IT tables stay null until a condition refers to them, and Joins holds
        /// at most one entry per prefix.
        /// </summary>
        public class ContactDataTables
        {
            /// <summary>
            /// Created up front, because every condition and every join refers to the contacts
            /// columns.
            /// </summary>
            public DSSubjects.ContactsDataTable Contacts = new DSSubjects.ContactsDataTable();
            public DSSubjects.PostOfficeAddressesDataTable POAdresses;
            public DSSubjects.TeleItContactsDataTable TIContacts;
            /// <summary>
            /// Sorted by prefix name, so GetJoins returns the address join before the tele-IT join:
            /// "MainPostOfficeAddress" sorts ahead of "TeleITContact".
            /// </summary>
            public SortedList<String, IJoinCriteria> Joins = new SortedList<String, IJoinCriteria>();

            public List<IJoinCriteria> GetJoins()
            {
                // Returns a copy of the join list, so the caller can change it without touching
                // Joins.
                return new List<IJoinCriteria>(Joins.Values);
            }
        }
    }
}
