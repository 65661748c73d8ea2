/*
 * Tracks which licensed functionalities are available in the current session and uses that to hide
 * operations and roles and to gate permission checks. Opening a session, unless online licensing
 * mode is on, hooks licence, logon, logoff, operations-reading and roles-reading events. All state
 * lives in a CSessionData kept in the current session. That state holds definitions read from an
 * embedded XML resource, availability flags, functionality-to-operation and functionality-to-role
 * maps, and change subscribers. Initialize loads the definitions once and computes the flags.
 * VerifyFunctionalitiesAvailability recomputes them against usable licences when logon state
 * changes, then notifies subscribers, and the permission checks use these flags before asking
 * FOPermissions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Users;
using static Lorvomex.Common.Users.DSDefPermissions;

namespace PrilaDex.Functionality
{
    public static class FFunctionality
    {
        /// <summary>
        /// Runs once, on the first access to any member of FFunctionality, so calling the empty
        /// StaticConstruct is enough to get the session-opened subscription attached.
        /// </summary>
        static FFunctionality()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }
        //**************************************************

        public static void StaticConstruct()
        {
        }
 
        //**************************************************
        class CSessionData
        {
            /// <summary>
            /// True while Initialize runs. Initialize calls VerifyFunctionalitiesAvailability,
            /// which calls Initialize again on the same thread. The lock is re-entrant, so this
            /// flag is what makes the nested call return at once instead of loading the definitions
            /// a second time.
            /// </summary>
            public bool Initializing;

            /// <summary>
            /// Each BoolLock here is both a lock target and a flag. Once Initialized is true,
            /// Initialize returns immediately for the rest of the session.
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);
            /// <summary>
            /// Set while DefineFunctionalityRoles edits the role map. _RolesReading returns early
            /// when it sees it set, so reading roles during that edit adds no hiding filter.
            /// </summary>
            public BoolLock InternalCall = new BoolLock(false);

            /// <summary>
            /// Logon state seen by the last availability computation. Null forces the next
            /// verification to recompute. For example, if true is stored and a user is still logged
            /// in, the verification returns without touching any flag.
            /// </summary>
            public bool? LastVerificationWith_UserLoggedOn;

            /// <summary>
            /// Only Lorvomex and LorvomexERP keys exist. Any other product line makes
            /// DefinedFunctionalities throw KeyNotFoundException.
            /// </summary>
            public SortedList<SageProductLine, SortedList<Functionality, FunctionalityLicence>> LoadedFunctionalities;

            /// <summary>
            /// Seeds both product-line keys so that lookups work before, or without, a successful
            /// definition load.
            /// </summary>
            public CSessionData()
            {
                CleanLoadedFunctionalities();
            }

            /// <summary>
            /// Evaluated on each access, so the product line read from configuration at that moment
            /// decides which of the two loaded maps every availability check and query sees.
            /// </summary>
            public SortedList<Functionality, FunctionalityLicence> DefinedFunctionalities
            {
                get
                {
                    return LoadedFunctionalities[FConfig.GetSageProductLineFromConfigurationProductLine()];
                }
            }

            /// <summary>
            /// Builds a new outer list with two empty inner lists. After a failed Initialize this
            /// discards any entries that were partly loaded.
            /// </summary>
            public void CleanLoadedFunctionalities()
            {
                LoadedFunctionalities = new SortedList<SageProductLine, SortedList<Functionality, FunctionalityLicence>>();
                LoadedFunctionalities.Add(SageProductLine.Lorvomex, new SortedList<Functionality, FunctionalityLicence>());
                LoadedFunctionalities.Add(SageProductLine.LorvomexERP, new SortedList<Functionality, FunctionalityLicence>());
            }

            /// <summary>
            /// Filled by DefineFunctionalityOperations, with each entry stored as a new COperation
            /// built from the supplied one. It is read by the operations-reading filter and by
            /// VerifyFunctionalityAndPermission to find which functionality owns an operation.
            /// </summary>
            public Dictionary<Functionality, List<IOperation>> Functionality2OperationsDict = new Dictionary<Functionality, List<IOperation>>();
            /// <summary>
            /// Filled by DefineFunctionalityRoles with the supplied role objects appended as given,
            /// and read by _RolesReading.
            /// </summary>
            public Dictionary<Functionality, List<IRole>> Functionality2RolesDict = new Dictionary<Functionality, List<IRole>>();

            /// <summary>
            /// Subscribers are held in the session data rather than in a delegate field, so each
            /// session has its own set; FireFunctionalityChangedEvent passes this list to
            /// HandlersInvoker.
            /// </summary>
            public List<EventHandler<FunctionalityChangedEventArgs>> FunctionalityChangedHandlers = new List<EventHandler<FunctionalityChangedEventArgs>>();
        }
        //**************************************************
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // In online mode nothing is attached, so the availability logic stays idle for the
            // session.
            if (FTemporaryOnlineLicencing.Settings.Online)
                return;

            // Licence changes, logon and logoff all end in VerifyFunctionalitiesAvailability, so
            // the Available flags follow the current licences and whether anyone is logged on.
            FLicencing.LicenceChanged += FLicencing_LicenceChanged;
            FLoginService.UserLoggedOn += FLoginService_UserLoggedOn;
            FLoginService.UserLoggedOff += FLoginService_UserLoggedOff;

            // These two hooks add hiding conditions whenever operations or roles are read.
            FEKOperations.OperationsReading += new EventHandler<OperationsReadingEventArgs>(FEKOperations_OperationsReading);
            FRoles.RolesReading += new EventHandler<RolesReadingEventArgs>(_RolesReading);
        }

        //**************************************************
        private static IResult FLicencing_LicenceChanged(object sender, LicenceChangedEventArgs args)
        {
            CResult result = new CResult("FFunctionality.FLicencing_LicenceChanged");
            try
            {
                if (FTemporaryOnlineLicencing.Settings.Online)
                    return result;

                // No recomputation happens while FDatabase.Processing is set. The result stays
                // empty and the cached logon state is not cleared in that case.
                if (FDatabase.Processing)
                    return result;

                // Clearing the cached logon state forces the next verification to recompute even
                // though the logon state itself has not changed, because the licence set has.
                SessionData.LastVerificationWith_UserLoggedOn = null;

                result.CheckAndVerify(VerifyFunctionalitiesAvailability());
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        //**************************************************
        private static IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
        {
            // Logon and logoff both delegate to the verification, which recomputes only when the
            // logon state differs from the one it last recorded.
            if (FDatabase.Processing || FTemporaryOnlineLicencing.Settings.Online)
                return new CResult(string.Empty);

            return VerifyFunctionalitiesAvailability();
        }
        //**************************************************
        private static IResult FLoginService_UserLoggedOff(object sender, EventArgs args)
        {
            if (FDatabase.Processing || FTemporaryOnlineLicencing.Settings.Online)
                return new CResult(string.Empty);

            return VerifyFunctionalitiesAvailability();
        }

        //**************************************************
        private static CSessionData SessionData
        {
            get
            {
                // The session key is the class name. The data is created lazily on first access in
                // each session and reused afterwards.
                string o = typeof(FFunctionality).Name;
                CSessionData result = FCommonServer.CurrentSession.GetData<CSessionData>(o);
                if (result == null)
                {
                    result = new CSessionData();
                    FCommonServer.CurrentSession[o] = result;
                }

                return result;
            }
        }

        //**************************************************
        public static IResult Initialize()
        {
            CResult result = new CResult("FFunctionality.Initialize");
            // Locks the current session's Initialized object. A nested call from
            // VerifyFunctionalitiesAvailability on the same thread enters again and leaves through
            // the Initializing check below.
            lock (SessionData.Initialized)
            {
                if (SessionData.Initialized)
                    return result;

                // Reached on re-entry during loading. Returning an empty result lets the outer
                // Initialize finish the work.
                if (SessionData.Initializing)
                    return result;

                try
                {
                    SessionData.Initializing = true;

                    if (!FTemporaryOnlineLicencing.Settings.Online)
                    {
                        // Order matters: the definitions must be in the maps before the
                        // verification loops over DefinedFunctionalities.
                        result.CheckAndVerify(LoadFunctionalityDefinition());
                        result.CheckAndVerify(VerifyFunctionalitiesAvailability());
                    }
                    // Reached only when nothing above threw, including in online mode, where
                    // nothing was loaded. From then on, later calls return immediately.
                    SessionData.Initialized.State = true;
                }
                catch (Exception e)
                {
                    result.Add(e);
                    // On an exception, Initialized stays false and the maps are reset, so the next
                    // call starts loading from scratch.
                    SessionData.CleanLoadedFunctionalities();
                }
                finally
                {
                    SessionData.Initializing = false;
                }
            }
            return result;
        }

        //**************************************************
        public static void SaveFunctionalityDefinitionTemplateFile(string filePath)
        {
            // Writes one entry per Functionality value. The prefix is the first two characters of
            // the enum name plus "F", so a value named "Abcd" gets "AbF"; a name shorter than two
            // characters makes Substring throw ArgumentOutOfRangeException. Every entry lists
            // Lorvomex and LorvomexStart.
            FunctionalityDefinition functionalityDefinition = new FunctionalityDefinition();
            foreach (Functionality functionality in Enum.GetValues(typeof(Functionality)))
            {
                functionalityDefinition.FunctionalityToLicenceMap.Add(new FunctionalityLicence
                {
                    Functionality = functionality,
                    LicencePrefix = functionality.ToString().Substring(0, 2) + "F",
                    LicenceSwitch1 = false,
                    ProductLines = new SageProductLine[]
                    {
                        SageProductLine.Lorvomex,
                        SageProductLine.LorvomexStart
                    }
                });
            }

            XmlSerializer serializer = new XmlSerializer(typeof(FunctionalityDefinition));
            // The same serializer writes the XML first to the console and then to the file at
            // filePath.
            serializer.Serialize(Console.Out, functionalityDefinition);
            using (XmlWriter xw = XmlWriter.Create(filePath))
            {
                serializer.Serialize(xw, functionalityDefinition);
            }
        }

        //**************************************************
        private static IResult LoadFunctionalityDefinition()
        {
            CResult result = new CResult("FFunctionality.LoadFunctionalityDefinition");
            try
            {
                // The definition is read from a resource string, not from a file on disk.
                using (TextReader tr = new StringReader(FunctionalityResources.FunctionalityDefinition))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(FunctionalityDefinition));
                    FunctionalityDefinition functionalityDefinition = (FunctionalityDefinition)deserializer.Deserialize(tr);

                    // Entries are added one by one; if an exception occurs, the entries added
                    // before it stay in the maps and the exception is reported through the result.
                    lock (SessionData.LoadedFunctionalities)
                    {
                        foreach (FunctionalityLicence functionalityLicence in functionalityDefinition.FunctionalityToLicenceMap)
                        {
                            SortedList<Functionality, FunctionalityLicence> map;

                            // Any entry that lists Lorvomex goes to the Lorvomex map and every other
                            // entry goes to LorvomexERP, whatever lines it names. An entry listing
                            // both lines is placed under Lorvomex only.
                            if (functionalityLicence.ProductLines.Contains(SageProductLine.Lorvomex))
                            {
                                map = SessionData.LoadedFunctionalities[SageProductLine.Lorvomex];
                            }
                            else
                            {
                                map = SessionData.LoadedFunctionalities[SageProductLine.LorvomexERP];
                            }

                            // The duplicate check is per map, so one functionality may appear once
                            // under Lorvomex and once under LorvomexERP without error.
                            if (!map.ContainsKey(functionalityLicence.Functionality))
                            {
                                map.Add(functionalityLicence.Functionality, functionalityLicence);
                            }
                            else
                            {
                                throw new FunctionalityException(FunctionalityResources.FunctionalityDefinedMoreThanOnce,
                                    functionalityLicence.Functionality.GetDescription());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        //**************************************************
        private static IResult VerifyFunctionalitiesAvailability()
        {
            CResult result = new CResult("FFunctionality.VerifyFunctionalitiesAvailability");

            // In online mode this reports ObsoleteLicencingModeException rather than computing
            // flags.
            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            // Runs before any flag work. When this method is itself called from Initialize, the
            // nested Initialize returns at once because Initializing is set.
            if (!result.Check(Initialize()))
                return result;

            try
            {
                // While FDatabase.Processing is set, the method returns success without
                // recomputing flags or firing the change event.
                if (FDatabase.Processing || FTemporaryOnlineLicencing.Settings.Online)
                    return result;

                lock (SessionData.LoadedFunctionalities)
                {
                    bool isUserLoggedIn = FLoginService.IsAnyUserLoggedIn();

                    // The cache check: flags are recomputed only when the cached state is null or
                    // differs from the current one. On the first run the cached state is null, so
                    // it always computes.
                    if (SessionData.LastVerificationWith_UserLoggedOn != null &&
                        isUserLoggedIn == SessionData.LastVerificationWith_UserLoggedOn)
                    {
                        return result;
                    }

                    // Stored before the flags are computed, so an exception later in the loop
                    // still leaves this value recorded.
                    SessionData.LastVerificationWith_UserLoggedOn = isUserLoggedIn;
                    IDictionary<string, ILicence> licences = null;

                    // Licences are fetched only for a logged-on user with licensing initialized.
                    // Otherwise licences stays null and every defined functionality ends up
                    // unavailable.
                    if (isUserLoggedIn && FLicencing.InitializedBool())
                    {
                        result.CheckAndVerify(FLicencing.GetUsableLicences(out licences));
                    }

                    foreach (FunctionalityLicence fl in SessionData.DefinedFunctionalities.Values)
                    {
                        // Reset first, so a flag set under an earlier licence set cannot survive a
                        // change to fewer licences or to a logged-off state.
                        fl.Available = false;

                        if (licences != null && licences.Count > 0)
                        {
                            // An empty prefix accepts any usable licence that matches. A set
                            // prefix consults only the licence stored under that key; for example,
                            // "AbF" checks licences["AbF"] and nothing else.
                            if (string.IsNullOrEmpty(fl.LicencePrefix))
                            {
                                foreach (ILicence lic in licences.Values)
                                {
                                    if (IsFunctionalityAvailableInLicence(fl, lic))
                                    {
                                        fl.Available = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A prefix with no matching licence key leaves the flag false.
                                if (licences.TryGetValue(fl.LicencePrefix, out ILicence lic))
                                {
                                    if (IsFunctionalityAvailableInLicence(fl, lic))
                                    {
                                        fl.Available = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Fired after the lock is released, and only when the flags were actually
                // recomputed, not on the early returns above.
                FireFunctionalityChangedEvent();
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        //**************************************************
        private static bool IsFunctionalityAvailableInLicence(FunctionalityLicence fl, ILicence lic)
        {
            // A licence qualifies when its product line is one of the entry's lines and every
            // switch the entry marks as set equals the licence's matching Przelacznik value;
            // switches the entry leaves unset are ignored. For example, an entry setting only
            // switch 1 to true accepts any licence of a listed line whose Przelacznik1 is true.
            if (FTemporaryOnlineLicencing.Settings.Online)
                return false;

            foreach (SageProductLine pl in fl.ProductLines)
            {
                if (FLicencing.GetSageProductLineFromLicence(lic) == pl)
                {
                    // Each switch is compared only when the entry defines it.
                    if (fl.IsLicenceSwitch1Set)
                    {
                        if (!lic.Przelacznik1.Equals(fl.LicenceSwitch1))
                        {
                            return false;
                        }
                    }
                    if (fl.IsLicenceSwitch2Set)
                    {
                        if (!lic.Przelacznik2.Equals(fl.LicenceSwitch2))
                        {
                            return false;
                        }
                    }
                    if (fl.IsLicenceSwitch3Set)
                    {
                        if (!lic.Przelacznik3.Equals(fl.LicenceSwitch3))
                        {
                            return false;
                        }
                    }
                    if (fl.IsLicenceSwitch4Set)
                    {
                        if (!lic.Przelacznik4.Equals(fl.LicenceSwitch4))
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }
            // The licence's product line is not among the entry's lines.
            return false;
        }

        //**************************************************
        public static IResult GetFunctionalities(out List<Functionality> list)
        {
            // Returns every Functionality enum value, whatever the licences and whether or not
            // Initialize has run.
            list = null;

            CResult result = new CResult("FFunctionality.GetFunctionalities");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            try
            {
                list = new List<Functionality>(Enum.GetValues(typeof(Functionality)).Cast<Functionality>());
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        //**************************************************
        public static IResult GetAvailableFunctionalities(out List<Functionality> list)
        {
            list = null;

            CResult result = new CResult("FFunctionality.GetAvailableFunctionalities");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            // Initialization is needed so the defined maps are filled before they are read.
            if (!result.Check(Initialize()))
                return result;

            try
            {
                // May return straight from its logon-state cache, in which case the flags from the
                // last computation are used.
                result.CheckAndVerify(VerifyFunctionalitiesAvailability());

                list = new List<Functionality>();

                lock (SessionData.LoadedFunctionalities)
                {
                    // Only entries for the configured product line are read, so a functionality
                    // missing from that map never appears in the list.
                    foreach (FunctionalityLicence fl in SessionData.DefinedFunctionalities.Values)
                    {
                        if (fl.Available)
                        {
                            list.Add(fl.Functionality);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        //**************************************************

        public static bool IsFunctionalityAvailable(Functionality functionality)
        {
            // Returns the flag from the result-returning overload, which stays false unless a
            // definition exists and is marked available.
            CResult.Verify(IsFunctionalityAvailable(functionality, out bool available));
            return available;
        }

        //**************************************************
        public static IResult IsFunctionalityAvailable(Functionality functionality, out bool available)
        {
            available = false;

            CResult result = new CResult("FFunctionality.IsFunctionalityAvailable");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            if (!result.Check(Initialize()))
                return result;

            try
            {
                result.CheckAndVerify(VerifyFunctionalitiesAvailability());

                lock (SessionData.LoadedFunctionalities)
                {
                    // A functionality that has no definition for the configured product line is
                    // reported as unavailable.
                    bool r = SessionData.DefinedFunctionalities.TryGetValue(functionality, out FunctionalityLicence fl);
                    if (r && fl != null)
                    {
                        available = fl.Available;
                    }
                }

            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        //**************************************************
        private static void FEKOperations_OperationsReading(object sender, OperationsReadingEventArgs args)
        {
            // Hides operations of unavailable functionalities by adding IN conditions to the read:
            // by shortcut where one exists, otherwise by a non-empty GUID.
            // IsFunctionalityAvailable is called for each key while the map lock is held.
            if (FTemporaryOnlineLicencing.Settings.Online)
                return;

            lock (SessionData.Functionality2OperationsDict)
            {
                // When no functionality has operations defined, the read is left unfiltered.
                if (SessionData.Functionality2OperationsDict.Count == 0)
                    return;

                // The table instance supplies the column objects that the conditions refer to.
                EKOperationsDataTable q = new EKOperationsDataTable();

                foreach (Functionality functionality in SessionData.Functionality2OperationsDict.Keys)
                {
                    if (!IsFunctionalityAvailable(functionality)) // functionality not available
                    {
                        List<string> shortcuts = new List<string>();
                        List<Guid> ids = new List<Guid>();

                        foreach (IOperation operation in SessionData.Functionality2OperationsDict[functionality])
                        {
                            // An operation that has a shortcut is hidden by that shortcut alone,
                            // and its GUID is not added.
                            if (!string.IsNullOrEmpty(operation.Shortcut))
                            {
                                shortcuts.Add(operation.Shortcut);
                            }
                            else if (operation.Id != null && operation.Id.GuidId != Guid.Empty)
                            {
                                ids.Add(operation.Id.GuidId);
                            }
                        }

                        if (shortcuts.Count > 0)
                        {
                            args.AddInvisibleCondition(new CCondition(
                                q.ShortcutColumn, SSOperationType.In, shortcuts.ToArray()));
                        }
                        if (ids.Count > 0)
                        {
                            args.AddInvisibleCondition(new CCondition(
                                q.GuidColumn, SSOperationType.In, ids.ToArray()));
                        }
                    }
                }
            }
        }

        //**************************************************
        public static IResult DefineFunctionalityOperations(Functionality f, 
            ICollection<IOperation> operations)
        {
            // Appends to the functionality's list, so repeated calls for the same functionality
            // accumulate entries without removing duplicates.
            CResult result = new CResult("Powiązanie funkcjonalności z uprawnieniami");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            if (!result.Check(Initialize()))
                return result;

            try
            {
                lock (SessionData.Functionality2OperationsDict)
                {
                    if (!SessionData.Functionality2OperationsDict.ContainsKey(f))
                    {
                        SessionData.Functionality2OperationsDict.Add(f, new List<IOperation>());
                    }

                    // A null collection still registers the functionality with an empty list,
                    // which adds no condition when operations are read.
                    if (operations != null)
                    {
                        foreach (IOperation operation in operations)
                        {
                            if (operation != null)
                            {
                                // Null items in the collection are skipped.
                                SessionData.Functionality2OperationsDict[f].Add(new COperation(operation));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        //**************************************************
        private static void _RolesReading(object sender, RolesReadingEventArgs args)
        {
            // Works like the operations filter, but collects the role Ids of each unavailable
            // functionality into one batch per functionality.
            if (FTemporaryOnlineLicencing.Settings.Online)
                return;

            lock (SessionData.InternalCall)
            {
                // Set only during DefineFunctionalityRoles. Because the lock is re-entrant, a
                // roles read triggered on that same thread returns here with no filter.
                if (SessionData.InternalCall.State)
                    return;

                lock (SessionData.Functionality2RolesDict)
                {
                    if (SessionData.Functionality2RolesDict.Count == 0)
                        return;

                    RolesDataTable q = new RolesDataTable();

                    foreach (Functionality f in SessionData.Functionality2RolesDict.Keys)
                    {
                        // A functionality with an empty role list adds nothing.
                        if (!IsFunctionalityAvailable(f)) // functionality not available
                        {
                            List<IIdentifier> ids = new List<IIdentifier>();
                            foreach (IRole role in SessionData.Functionality2RolesDict[f])
                            {
                                ids.Add(role.Id);
                            }
                            if (ids.Count > 0)
                                args.AddInvisibleRolesIds(ids);
                        }
                    }
                }
            }
        }

        //**************************************************
        public static IResult DefineFunctionalityRoles(Functionality f, ICollection<IRole> roles)
        {
            // Roles are appended as given, so repeated calls for the same functionality accumulate
            // entries.
            CResult result = new CResult("Powiązanie funkcjonalności z uprawnieniami");

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
                return result;
            }

            if (!result.Check(Initialize()))
                return result;

            lock (SessionData.InternalCall)
            {
                try
                {
                    // Raised for the duration of the edit so that a roles read on this thread
                    // skips filtering.
                    SessionData.InternalCall.State = true;
                    lock (SessionData.Functionality2RolesDict)
                    {
                        if (!SessionData.Functionality2RolesDict.ContainsKey(f))
                        {
                            SessionData.Functionality2RolesDict.Add(f, new List<IRole>());
                        }

                        if (roles != null)
                        {
                            SessionData.Functionality2RolesDict[f].AddRange(roles);
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    // Cleared in finally, so an exception during the edit does not leave role
                    // filtering switched off.
                    SessionData.InternalCall.State = false;
                }
            }

            return result;
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier operationId,
            out bool granted, out string msg)
        {
            // Fills in the current user from CurrentLoginData and wraps the identifier in a
            // COperation with only Id set.
            return VerifyFunctionalityAndPermission(CurrentLoginData.UserId, 
                new COperation { Id = operationId }, out granted, out msg);
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier userId, 
            IIdentifier operationId, out bool granted, out string msg)
        {
            return VerifyFunctionalityAndPermission(userId, new COperation { Id = operationId }, 
                out granted, out msg);
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IOperation operation, 
            out bool granted, out string msg)
        {
            return VerifyFunctionalityAndPermission(CurrentLoginData.UserId, operation, 
                out granted, out msg);
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier userId, 
            IOperation operation, out bool granted, out string msg)
        {
            // userId must not be empty according to CIdentifier.IsNullOrEmpty; operation is passed
            // to the validator as well.
            CResult result = EVRIVIKParamsValidator.Validate(
                "VerifyFunctionalityAndPermission",
                new CParamValidator("userId", userId, !CIdentifier.IsNullOrEmpty(userId)),
                new CParamValidator("operation", operation)
            );

            granted = false;
            msg = null;

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
            }

            // Validation errors and online mode both stop here, with granted false and msg null.
            if (!result)
                return result;

            try
            {
                IResult r2 = VerifyFunctionalityAndPermission(userId, operation);
                // If the inner check reports a FunctionalityException, its message goes to msg,
                // granted stays false and that error is kept out of the returned result. Any other
                // outcome, including a permission denial, is merged into the result, and granted
                // follows r2.Success.
                FunctionalityException[] fce = r2.GetErrors<FunctionalityException>(true);
                if (fce.Length == 0)
                {
                    result.Check(r2);
                    granted = r2.Success;
                }
                else
                {
                    msg = fce[0].Message;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier operationId)
        {
            return VerifyFunctionalityAndPermission(CurrentLoginData.UserId, operationId);
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier userId, 
            IIdentifier operationId)
        {
            return VerifyFunctionalityAndPermission(userId, new COperation { Id = operationId });
        }

        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IOperation operation)
        {
            return VerifyFunctionalityAndPermission(CurrentLoginData.UserId, operation);
        }
        //**************************************************
        public static IResult VerifyFunctionalityAndPermission(IIdentifier userId, 
            IOperation operation)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                "VerifyFunctionalityAndPermission",
                new CParamValidator("userId", userId, !CIdentifier.IsNullOrEmpty(userId)),
                new CParamValidator("operation", operation)
            );

            if (FTemporaryOnlineLicencing.Settings.Online)
            {
                result.Add(new ObsoleteLicencingModeException());
            }

            if (!result)
                return result;

            try
            {
                // Finds the functionality that owns the operation. A stored operation matches on a
                // non-empty equal Id or on an equal Shortcut, and the first match in dictionary
                // order wins. If no stored operation matches, only the permission check applies.
                lock (SessionData.Functionality2OperationsDict)
                {
                    Functionality? f = null;
                    foreach (var kvp in SessionData.Functionality2OperationsDict)
                    {
                        foreach (IOperation o in kvp.Value)
                        {
                            // A null Shortcut on the requested operation never matches, even
                            // against a stored null Shortcut.
                            if ((!CIdentifier.IsNullOrEmpty(o.Id) && o.Id.Equals(operation.Id))
                                ||
                                (operation.Shortcut != null && operation.Shortcut.Equals(o.Shortcut)))
                            {
                                f = kvp.Key;
                                if (string.IsNullOrEmpty(operation.Name) && 
                                    !string.IsNullOrEmpty(o.Name))
                                {
                                    // Writes the registered name into the caller's operation when
                                    // it has none. An operation built from an Id alone then
                                    // carries a name into later messages such as
                                    // PermissionDeniedException.
                                    operation.Name = o.Name;
                                }
                                break;
                            }
                        }
                        if (f != null) break;
                    }

                    // An unavailable functionality is reported without asking for permissions at
                    // all.
                    if (f != null && !IsFunctionalityAvailable(f.Value))
                    {
                        result.Add(new FunctionalityNotAvailableException(f.Value));
                        return result;
                    }

                    // A denial adds PermissionDeniedException only when the access check itself
                    // succeeded. If the check failed, its errors are kept and no denial is added.
                    IResult r2 = FOPermissions.VerifyAccess(userId, new[] { operation }, out bool granted);
                    result.Check(r2);
                    if (result)
                    {
                        if (!granted)
                        {
                            result.Add(new PermissionDeniedException(operation));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        //**************************************************
        public static event EventHandler<FunctionalityChangedEventArgs> FunctionalityChanged
        {
            // Subscribing in online mode throws ObsoleteLicencingModeException. Otherwise the
            // handler goes into the current session's list.
            add
            {
                if (FTemporaryOnlineLicencing.Settings.Online)
                    throw new ObsoleteLicencingModeException();

                lock (SessionData.FunctionalityChangedHandlers)
                {
                    SessionData.FunctionalityChangedHandlers.Add(value);
                }
            }

            // Removal has no online-mode check, so a handler can be removed in either mode.
            remove
            {
                lock (SessionData.FunctionalityChangedHandlers)
                {
                    SessionData.FunctionalityChangedHandlers.Remove(value);
                }
            }
        }

        //**************************************************
        private static IResult FireFunctionalityChangedEvent()
        {
            CResult r = new CResult("FireFunctionalityChangedEvent");

            if (FTemporaryOnlineLicencing.Settings.Online)
                return r;

            try
            {
                if (SessionData.FunctionalityChangedHandlers == null)
                    return r;

                lock (SessionData.FunctionalityChangedHandlers)
                {
                    // Passes the whole session list with a null sender and new event args, while
                    // the list lock is held during the call.
                    r.Check(HandlersInvoker.BeginInvoke(SessionData.FunctionalityChangedHandlers,
                        null, new FunctionalityChangedEventArgs()));
                }
            }
            catch (Exception e)
            {
                r.Add(e);
            }

            return r;
        }
    }
}
