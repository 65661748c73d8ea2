/*
 * Drives a COM security component (SDMObj4Class) to create, load, decode, activate, change and
 * release licences and to query hard key data, keeping one component instance and the company data
 * in a per-session CSessionData object. Each licence operation locks that object, records the
 * licence being worked on in CurrentLicence, configures the component through _Ustaw, issues
 * commands through ExecuteCmd, and resets the component with _Wyczysc in a finally block. The
 * OnCommand handlers switch to the session named by the event or found from the handler method,
 * then answer requests identified by an index string, including reading and writing the licence
 * blob of CurrentLicence. When the online licencing setting is on, the component is not created
 * and firm logon events are not hooked.
 */
namespace Lorvomex.Common.Licencing
{
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Defs.Tracing;
    using Lorvomex.Common.Resources;
    using Lorvomex.Common.Users;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Interop.SymDM;

    [Obsolete("Należy rozważyć możliwość zastąpienia obsługi klucza sprzętowego i kontroli licencjonowania realizowaną przez system zabezpieczeń realizacją odpowiednich wywołań usługi FLicencingService realizowaną przez PrilaDex.OnlineLicencing w celu zapewnienia kompatybilności kodu z nowymi mechanizmami licencjonowania", false)]
    internal static partial class FSecure
    {
        /// <summary>
        /// Per-session state. One instance is stored in the current server session under the class
        /// name and is reached only through the SessionData property, so every field below is
        /// separate for each session and lives as long as that session's data.
        /// </summary>
        private class CSessionData
        {
            public bool Initializing;

            public BoolLock Initialized = new BoolLock(false);

            /// <summary>
            /// Starts at -1. _Ustaw sends it to the component with SetDataInt, and the
            /// AcGetFirmData callback returns it as the third value next to the company name and
            /// NIP.
            /// </summary>
            public int SID = -1;

            /// <summary>
            /// Component instance created lazily by the SymDM property and reused by every command
            /// of this session; it stays null until the first command needs it.
            /// </summary>
            public SDMObj4Class symDM;

            /// <summary>
            /// Licence being processed by the running operation, or null. Operations set it after
            /// their guard and clear it in their finally block; AcGetBlob and AcSetBlob read and
            /// write its Binary. A non-null value makes any other operation of the same session
            /// fail with a LicenceException.
            /// </summary>
            public ILicence CurrentLicence;

            /// <summary>
            /// Company name and NIP are filled by UpdateFirmData, cleared on firm logoff, checked
            /// by CheckFirmData before most operations and sent to the component with SetFirmName
            /// and SetNIP.
            /// </summary>
            public string CompanyName = string.Empty;

            public string CompanyNIP = string.Empty;

            /// <summary>
            /// Company Guid stored with the name and NIP; DeclareDocumentsCount sends its string
            /// form with the DocCount command.
            /// </summary>
            public Guid CompanyGuid = Guid.Empty;

            /// <summary>
            /// Set in the constructor from the assembly file version and returned by the
            /// AcGetAppVer callback; it stays null when the attribute cannot be read.
            /// </summary>
            public Version AppVersion;
            /// <summary>
            /// C1 and C2 hold the two values returned by GetHKCRC. Both zero means they have not
            /// been read yet in this session; once set, _LoadHKeyWithCRC and EndLicence send them
            /// back with SetHKCRC before loading the hard key.
            /// </summary>
            public int C1;
            public int C2;
            /// <summary>
            /// Starts at -1 and is sent with SetDataInt2 only when _Ustaw configures a hard key.
            /// </summary>
            public int SessionHKNumber = -1;

            public CSessionData()
            {
                // Reads AssemblyFileVersionAttribute from the assembly holding this code, without
                // searching inherited attributes.
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);

                if (customAttributes != null && customAttributes.Length == 1)
                {
                    AssemblyFileVersionAttribute attribute = customAttributes[0] as AssemblyFileVersionAttribute;

                    if (attribute != null)
                    {
                        this.AppVersion = new Version(attribute.Version);
                    }
                }
            }
        }

        /// <summary>
        /// Maps OnCommand handler delegates to session ids. It is static, so all sessions share it,
        /// unlike SessionData. GetSessionIdFromMethod searches it by the delegate's target method,
        /// which is why each numbered handler is a separate method.
        /// </summary>
        private static readonly Dictionary<_ISDMObj4Events_OnCommandEventHandler, string> SymDMSessionIdDict = new Dictionary<_ISDMObj4Events_OnCommandEventHandler, string>();

        /// <summary>
        /// Looks the data up in the current session on every access and creates and stores it on
        /// the first access. Because a session always gets back the same object, lock (SessionData)
        /// serializes operations within one session while different sessions lock different
        /// objects.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string name = typeof(FSecure).Name;

                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(name);

                if (data == null)
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[name] = data;
                }

                return data;
            }
        }

        /// <summary>
        /// Runs once per AppDomain before the first use of the class and hooks the session
        /// lifecycle events for every later session.
        /// </summary>
        static FSecure()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;

            FCommonServer.SessionClosing += FCommonServer_SessionClosing;
        }

        /// <summary>
        /// Has no body; calling it forces the static constructor to run, so the session event
        /// handlers are registered before any session is opened.
        /// </summary>
        public static void StaticConstruct()
        {

        }

        #region Events

        /// <summary>
        /// Returns an empty result named after the event and changes no state.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return new CResult("FApplication_FirmLoggedOn");
        }

        /// <summary>
        /// On firm logoff, offline mode clears the company name, NIP and Guid, so a later
        /// CheckFirmData fails until UpdateFirmData stores new values.
        /// </summary>
        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            CResult result = new CResult("FApplication_FirmLoggedOff");

            if (FTemporaryOnlineLicencing.Settings.Online) { return result; } else {

                // Takes the same per-session lock as the licence operations, so company data never
                // changes in the middle of one of them.
                lock (SessionData)
                {
                    // Chained assignment sets both the name and the NIP to the empty string.
                    SessionData.CompanyName = SessionData.CompanyNIP = string.Empty;
                    SessionData.CompanyGuid = Guid.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Called for each opened session; offline, it adds handlers for firm logon and logoff, the
        /// latter clearing company data.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            if (FTemporaryOnlineLicencing.Settings.Online) { return; } //do not connect when in online mode!
            

            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
        }

        private static void FCommonServer_SessionClosing(object sender, SessionArgs e)
        {
            // SessionScope makes the closing session current while Deinitialize runs, so
            // SessionData inside it resolves to that session's data rather than to whatever
            // session the raising thread has.
            using (new SessionScope(e.SessionId))
                Deinitialize();
        }

        /// <summary>
        /// Lazily creates the component for the current session. Online it yields null; ExecuteCmd
        /// then fails with a NullReferenceException when calling Cmd4, which it records as an error
        /// instead of throwing.
        /// </summary>
        private static SDMObj4Class SymDM
        {
            get
            {
                if (FTemporaryOnlineLicencing.Settings.Online) { return null; }

                if (SessionData.symDM == null)
                {
                    // Up to three attempts. count is incremented in the condition, so the traces
                    // number the attempts 1, 2 and 3; after the third failure the test 3 < 3 ends
                    // the loop.
                    int count = 0;
                    while (count++ < 3)
                    {
                        try
                        {
                            SessionData.symDM = new SDMObj4Class();

                            FTrace.TraceInfo("Common Licencing: {0} próba utworzenia obiektu klasy SDMObj4Class powiodła się", "Secure.CreateObject", count);

                            break;
                        }
                        catch (Exception e)
                        {
                            // Each failure is traced and swallowed so the next attempt can run;
                            // only the exception message is kept.
                            FTrace.TraceError("Common Licencing: utworzenie obiektu klasy SDMObj4Class nie powiodło się. {0}", "Secure.CreateObject", e.Message);
                        }
                    }
                }

                if (SessionData.symDM == null) //w normalnej sytuacji nie może to mieć miejsca - symDM null jest rewidowany w petli powyżej
                    throw new LicenceException("Utworzenie obiektu secure'a nie powiodło się");

                // The same instance is returned to every later caller in this session until the
                // session data is dropped.
                return SessionData.symDM;
            }
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Validates the company data currently stored in the session, appending message to each
        /// error text.
        /// </summary>
        internal static IResult CheckFirmData(string message)
        {
            return CheckFirmData(SessionData.CompanyName, SessionData.CompanyNIP, message);
        }


        /// <summary>
        /// Both checks always run, so an invalid name and an invalid NIP yield two errors in one
        /// result. Both checks ask the component, so they need SymDM to be available.
        /// </summary>
        internal static IResult CheckFirmData(string companyName, string NIP, string message)
        {
            CResult result = CResult.New("CheckFirmData");

            if (!CheckFirmName(companyName).Success)
            {
                result.Add(new LicenceException(String.Format("Nazwa firmy jest nieprawidłowa. {0}", message)));
            }

            if (!CheckNIP(NIP).Success)
            {
                result.Add(new LicenceException(String.Format("NIP firmy jest nieprawidłowy. {0}", message)));
            }

            return result;
        }

        /// <summary>
        /// Stores company data only after CheckFirmData accepts it.
        /// </summary>
        internal static IResult UpdateFirmData(string companyName, string NIP, Guid companyGuid)
        {
            return UpdateFirmData(companyName, NIP, companyGuid, false);
        }

        /// <summary>
        /// With withoutChect false, an invalid name or NIP returns the failed result and leaves the
        /// stored data unchanged; with true, the values are stored without asking the component.
        /// </summary>
        internal static IResult UpdateFirmData(string companyName, string NIP, Guid companyGuid, bool withoutChect)
        {
            CResult result = CResult.New("UpdateFirmData");

            if (!withoutChect)
                if (!result.Check(CheckFirmData(companyName, NIP, "Zmiana danych firmy w systemie zabezpieczeń nie powiodła się.")).Success)
                    return result;

            try
            {
                // Name, NIP and Guid are written under the session lock so an operation never sees
                // a mix of old and new values.
                lock (SessionData)
                {
                    SessionData.CompanyName = companyName;
                    SessionData.CompanyNIP = NIP;
                    SessionData.CompanyGuid = companyGuid;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Returns a consistent snapshot of the company data taken under the session lock.
        /// </summary>
        internal static IResult GetCurrentFirmData(out string companyName, out string NIP, out Guid oldCompanyGuid)
        {
            CResult result = CResult.New("UpdateFirmData");

            // Out values get empty defaults before the lock so they are defined even if reading
            // the session data throws.
            companyName = NIP = string.Empty;
            oldCompanyGuid = Guid.Empty;

            try
            {
                lock (SessionData)
                {
                    companyName = SessionData.CompanyName;
                    NIP = SessionData.CompanyNIP;
                    oldCompanyGuid = SessionData.CompanyGuid;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// The numbered handlers 0 to 9 differ only in their own identity: each passes its
        /// MethodInfo so the session id can be found in SymDMSessionIdDict when the event itself
        /// carries none.
        /// </summary>
        private static void ISDMObj4Events_OnCommandEventHandler0(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler1(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler2(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler3(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler4(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler5(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler6(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler7(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler8(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        private static void ISDMObj4Events_OnCommandEventHandler9(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodInfo.GetCurrentMethod(), ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        /// <summary>
        /// Passes no method, so only a session id in obj6 can select a session; otherwise the
        /// thread's current session is used.
        /// </summary>
        private static void ISDMObj4Events_OnCommandEventHandler_Null(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            ISDMObj4Events_OnCommandEventHandler_SessionSwitch(null, ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
        }

        /// <summary>
        /// Linear search comparing each key's target method with the given one; the first match
        /// wins and null means no entry. For example, with the MethodInfo of Handler3 it returns
        /// the id stored for the delegate built on Handler3.
        /// </summary>
        private static string GetSessionIdFromMethod(MethodBase method)
        {
            string sessionId = null;

            foreach (_ISDMObj4Events_OnCommandEventHandler key in SymDMSessionIdDict.Keys)
            {
                if (method == key.Method)
                {
                    sessionId = SymDMSessionIdDict[key];
                    break;
                }
            }

            return sessionId;
        }

        private static void ISDMObj4Events_OnCommandEventHandler_SessionSwitch(MethodBase method, ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            // Events with no index are ignored entirely.
            if (index == null) return;

            // A non-empty session id in obj6 takes priority over the handler lookup.
            string sessionId = obj6 as string;

            if (string.IsNullOrEmpty(sessionId) && method != null)
            {
                sessionId = GetSessionIdFromMethod(method);
            }
            
            // With a session id, SessionScope makes SessionData resolve to that session for the
            // request; with none, the request is answered from the thread's current session.
            if (!string.IsNullOrEmpty(sessionId))
            {
                using (new SessionScope(sessionId)) 
                    ISDMObj4Events_OnCommandEventHandlerStuff(ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
            }
            else
            {
                ISDMObj4Events_OnCommandEventHandlerStuff(ref index, ref obj1, ref obj2, ref obj3, ref obj4, ref obj5, ref obj6);
            }
        }

        /// <summary>
        /// Answers a request by writing into the ref parameters according to the index string; any
        /// index not listed leaves every parameter unchanged. Admin, lock and unlock requests
        /// always answer true, AcIsUsed always false and AcGetAppFamily always 3.
        /// </summary>
        private static void ISDMObj4Events_OnCommandEventHandlerStuff(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6)
        {
            switch (index.ToString())
            {
                case "AcGetFirmData":
                    // Returns the session's company name, NIP and SID in obj1 to obj3.
                    obj1 = SessionData.CompanyName.Clone();
                    obj2 = SessionData.CompanyNIP.Clone();
                    obj3 = SessionData.SID;
                    break;
                case "AcGetIsAdmin":
                    obj1 = true;
                    break;
                case "AcGetAppFamily":
                    obj1 = 3;
                    break;
                case "AcIsUsed":
                    obj2 = false;
                    break;
                case "AcLock":
                    obj1 = true;
                    break;
                case "AcUnLock":
                    obj1 = true;
                    break;
                case "AcGetAppVer":
                    obj1 = SessionData.AppVersion.ToString();
                    break;
                // Both the owner firm name and the owner user name are answered with the company
                // name.
                case "AcGetOwnerFirmName":
                    obj1 = SessionData.CompanyName;
                    break;
                case "AcGetOwnerUserName":
                    obj1 = SessionData.CompanyName;
                    break;
                // Returns the current licence's blob and its length; when no licence is in
                // progress or it has no blob, an empty array and zero are returned.
                case "AcGetBlob":
                    if (SessionData.CurrentLicence != null && SessionData.CurrentLicence.Binary != null)
                    {
                        obj1 = SessionData.CurrentLicence.Binary;
                        obj2 = SessionData.CurrentLicence.Binary.Length;
                    }
                    else
                    {
                        obj1 = new byte[0];
                        obj2 = 0;
                    }
                    break;
                // Stores the bytes from obj1 as the current licence's Binary; with no licence in
                // progress the data is dropped. This is the only place here where a licence's
                // Binary is assigned.
                case "AcSetBlob":
                    if (SessionData.CurrentLicence != null)
                        SessionData.CurrentLicence.Binary = (byte[])obj1;
                    break;
            }
        }

        /// <summary>
        /// Configures the component for lic with hard key handling enabled when the licence asks
        /// for it.
        /// </summary>
        private static IResult _Ustaw(ILicence lic)
        {
            return _Ustaw(lic, false);
        }

        /// <summary>
        /// Sends the full configuration for lic one command at a time and returns at the first
        /// failure, leaving later settings unsent. The licence number must contain '-' and have at
        /// least six characters, otherwise Substring throws; every caller runs this inside a try
        /// block.
        /// </summary>
        private static IResult _Ustaw(ILicence lic, bool ignoreHK)
        {

            CResult result = new CResult("_Ustaw");

            // Eight shared ref slots reused by each command; only pr1 is set before each call, the
            // others keep whatever the previous command left in them.
            object pr1 = string.Empty;
            object pr2 = string.Empty;
            object pr3 = string.Empty;
            object pr4 = string.Empty;
            object pr5 = string.Empty;
            object pr6 = string.Empty;
            object pr7 = string.Empty;
            object pr8 = string.Empty;

            // The application instance id is passed first with SetTitleMsgBox.
            pr1 = FApplication.InstanceId;
            if (!result.Check(ExecuteCmd("SetTitleMsgBox", "Nie powiodło się ustawienie tytułu komunikatów",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Prefix is everything before the first '-': for "ABC123-77" it is "ABC123". Without a
            // '-', IndexOf returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
            pr1 = lic.LicenceNumber.Substring(0, lic.LicenceNumber.IndexOf('-'));
            if (!result.Check(ExecuteCmd("SetPrefix", "Nie powiodło się ustawienie prefiksu",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // The first three characters, "ABC" for "ABC123-77", are used for SetAppName here and
            // again for SetLicInfo and SetDir.
            pr1 = lic.LicenceNumber.Substring(0, 3);
            if (!result.Check(ExecuteCmd("SetAppName", "Nie powiodło się ustawienie nazwy aplikacji",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            pr1 = lic.LicenceNumber.Substring(0, 3);
            if (!result.Check(ExecuteCmd("SetLicInfo", "Nie powiodło się ustawienie informacji o licencji",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Family name comes from resources, not from the licence.
            pr1 = FResources.LicencingFamilyName;
            if (!result.Check(ExecuteCmd("SetFamilyName", "Nie powiodło się ustawienie nazwy rodziny aplikacji",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Full licence number and activation code are sent unchanged.
            pr1 = lic.LicenceNumber;
            if (!result.Check(ExecuteCmd("SetSerial", "Nie powiodło się ustawienie numeru seryjnego",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            pr1 = lic.ActivationCode;
            if (!result.Check(ExecuteCmd("SetActiv", "Nie powiodło się ustawienie kodu aktywacji",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Company name and NIP come from the session, which callers have normally validated
            // with CheckFirmData.
            pr1 = SessionData.CompanyName;
            if (!result.Check(ExecuteCmd("SetFirmName", "Nie powiodło się ustawienie nazwy firmy",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            pr1 = SessionData.CompanyNIP;
            if (!result.Check(ExecuteCmd("SetNIP", "Nie powiodło się ustawienie numeru NIP firmy",
                                            ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // SetNoMessage true and SetRaiseExc false are set the same way in
            // CheckHKConfiguration.
            pr1 = true;
            if (!result.Check(ExecuteCmd("SetNoMessage", "Nie powiodło się ustawienie zgody na pokazywanie komunikatów przez system zabezpieczeń",
                                           ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            pr1 = false;
            if (!result.Check(ExecuteCmd("SetRaiseExc", "Nie powiodło się ustawienie obsługi wyjątków", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            pr1 = lic.LicenceNumber.Substring(0, 3);
            if (!result.Check(ExecuteCmd("SetDir", "Nie powiodło się ustawienie katalogu", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // First six characters as the subdirectory, "ABC123" for "ABC123-77".
            pr1 = lic.LicenceNumber.Substring(0, 6);
            if (!result.Check(ExecuteCmd("SetSubDir", "Nie powiodło się ustawienie podkatalogu", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Passes the session SID.
            pr1 = SessionData.SID;
            if (!result.Check(ExecuteCmd("SetDataInt", "Nie powiodło się ustawienie obsługi komunikatów", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
            {
                return result;
            }

            // Hard key settings are sent only for a hard key licence and only when ignoreHK is
            // false.
            if (lic.HardKey && !ignoreHK)
            {
                IHardKeyConfiguration hkConfig = null;

                if (!result.Check(FLicencing.GetHardKeyConfiguration(out hkConfig)))
                {
                    return result;
                }

                // Missing hard key configuration ends with a LicenceHKSettingsNotExistsWarning and
                // sends no hard key command at all; callers test for this warning to skip hard key
                // steps and copy its message into ErrorInfo.
                if (hkConfig == null)
                {
                    result.Add(new LicenceHKSettingsNotExistsWarning(lic.ID));
                    return result;
                }
                else
                {
                    // Enables the hard key, then sends server, protocol and endpoint from the
                    // configuration in that order.
                    pr1 = true;
                    if (!result.Check(ExecuteCmd("SetHKEnabled", "Nie powiodło się ustawienie użycia klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    pr1 = hkConfig.Server;
                    if (!result.Check(ExecuteCmd("SetHKNetAddress", "Nie powiodło się ustawienie adresu serwera klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    pr1 = hkConfig.Protocol;
                    if (!result.Check(ExecuteCmd("SetHKProtocol", "Nie powiodło się ustawienie protokołu komunikacji z serwerem klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    pr1 = hkConfig.EndPoint;
                    if (!result.Check(ExecuteCmd("SetHKEndPoint", "Nie powiodło się ustawienie parametru EndPoint dla połaczenia z kluczem sprzętowym", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    // Sends the session's SessionHKNumber, -1 until something else sets it.
                    pr1 = SessionData.SessionHKNumber;
                    if (!result.Check(ExecuteCmd("SetDataInt2", "Nie powiodło się ustawienie obsługi komunikatów", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }
                }
            }
            else
            {
                // Any licence without a hard key, or any call with ignoreHK true, explicitly
                // switches hard key use off.
                pr1 = false;
                if (!result.Check(ExecuteCmd("SetHKEnabled", "Nie powiodło się wyłączenie użycia klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Resets the component after an operation: it asks IsInitialized and, only when that
        /// answers true, runs Close and then Clear. Callers run it in finally blocks, so it also
        /// runs after their early returns; exceptions such as a non-bool answer are recorded, not
        /// thrown.
        /// </summary>
        private static IResult _Wyczysc()
        {
            CResult result = new CResult("_Wyczysc");

            object pr1 = string.Empty;
            object pr2 = string.Empty;
            object pr3 = string.Empty;
            object pr4 = string.Empty;
            object pr5 = string.Empty;
            object pr6 = string.Empty;
            object pr7 = string.Empty;
            object pr8 = string.Empty;

            try
            {
                if (!result.Check(ExecuteCmd("IsInitialized", "Nie powiodło się sprawdzenie czy system zabezpieczeń ma stan zainicjowany",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                // IsInitialized leaves its answer in pr1; that same slot is then passed into Close
                // and Clear.
                if ((bool)pr1)
                {
                    if (!result.Check(ExecuteCmd("Close", "Nie powiodło się polecenie Close systemu zabezpieczeń",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    if (!result.Check(ExecuteCmd("Clear", "Nie powiodło się polecenie Clear systemu zabezpieczeń",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Tests a hard key configuration without any licence: it enables the hard key with the
        /// given server, protocol and endpoint, tests the connection and, if that passes, tests the
        /// key. The outcome is a LicenceHKInvalidSettingsException, a
        /// LicenceHKNotAvailableException or success.
        /// </summary>
        internal static IResult CheckHKConfiguration(IHardKeyConfiguration hkConfig)
        {

            CResult result = EVRIVIKParamsValidator.Validate(LResources.TestConnection,
                new CParamValidator("hkConfig", hkConfig)
            );

            try
            {
                object pr1 = string.Empty;
                object pr2 = string.Empty;
                object pr3 = string.Empty;
                object pr4 = string.Empty;
                object pr5 = string.Empty;
                object pr6 = string.Empty;
                object pr7 = string.Empty;
                object pr8 = string.Empty;

                // SetNoMessage and SetRaiseExc are sent with the same values _Ustaw uses.
                pr1 = true;
                if (!result.Check(ExecuteCmd("SetNoMessage", "Nie powiodło się ustawienie zgody na pokazywanie komunikatów przez system zabezpieczeń",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                pr1 = false;
                if (!result.Check(ExecuteCmd("SetRaiseExc", "Nie powiodło się ustawienie obsługi wyjątków", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                pr1 = true;
                if (!result.Check(ExecuteCmd("SetHKEnabled", "Nie powiodło się ustawienie użycia klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                pr1 = hkConfig.Server;
                if (!result.Check(ExecuteCmd("SetHKNetAddress", "Nie powiodło się ustawienie adresu serwera klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                pr1 = hkConfig.Protocol;
                if (!result.Check(ExecuteCmd("SetHKProtocol", "Nie powiodło się ustawienie protokołu komunikacji z serwerem klucza sprzętowego", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                pr1 = hkConfig.EndPoint;
                if (!result.Check(ExecuteCmd("SetHKEndPoint", "Nie powiodło się ustawienie parametru EndPoint dla połaczenia z kluczem sprzętowym", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                // pr1 is cleared before HKTestConnection; on success it holds the test's bool
                // answer.
                pr1 = string.Empty;
                if (!result.Check(ExecuteCmd("HKTestConnection", "Z powodu błędu systemu zabezpieczeń Lorvomex.Common nie jest w stanie zweryfikować dostępności serwera klucza sprzętowego",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                {
                    return result;
                }

                // A false connection answer adds an error, which makes result fail and so skips
                // the key test below.
                if (!(bool)pr1)
                {
                    result.Add(new LicenceHKInvalidSettingsException());
                }

                if (result.Success)
                {
                    if (!result.Check(ExecuteCmd("HKTestKey", "Z powodu błędu systemu zabezpieczeń Lorvomex.Common nie jest w stanie zweryfikować dostępności klucza sprzętowego",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                    {
                        return result;
                    }

                    // HKTestKey answers in pr1 as well; false means the key itself was not
                    // reached.
                    if (!(bool)pr1)
                    {
                        result.Add(new LicenceHKNotAvailableException());
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            finally
            {
                // The component is reset whether the tests passed, failed or threw.
                result.Check(_Wyczysc());
            }

            return result;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Creates a licence instance in the component for lic: validates the argument and company
        /// data, configures the component and issues Create.
        /// </summary>
        internal static IResult AddLicence(ILicence lic)
        {
            CResult result = EVRIVIKParamsValidator.Validate("AddLicence",
                new CParamValidator("lic", lic)
            );

            if (!result.Success) return result;

            // All session state below is touched only under the per-session lock.
            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Utworzenie instancji licencji nie jest możliwe.")).Success)
                        return result;

                    // Only one licence can be processed per session at a time; a second one is
                    // refused with an error.
                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    // From here the blob callbacks read and write this licence.
                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // A failed configuration is recorded but Create is still attempted.
                    result.Check(_Ustaw(lic));

                    pr1 = string.Empty;
                    result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    // The finally block clears CurrentLicence and resets the component; it also
                    // runs after the early returns above.
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Loads or creates lic in the component. Without a blob it issues Create and, when load is
        /// true and creation succeeded, LoadSec; with a blob it tries LoadSec and falls back to
        /// ChangeLicence with the licence's own number and activation code.
        /// </summary>
        internal static IResult TryLicence(ILicence lic, bool load)
        {
            CResult result = EVRIVIKParamsValidator.Validate("TryLicence",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check (CheckFirmData("Utworzenie instancji licencji nie jest możliwe.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    result.Check(_Ustaw(lic));

                    // No blob yet: a new instance is created; with load true it is then loaded.
                    // The & operator evaluates both plain bools, so the effect is the same as &&.
                    if (lic.Binary == null)
                    {
                        pr1 = string.Empty;
                        result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                        if (result.Success & load)
                            result.Check(ExecuteCmd("LoadSec", "Załadowanie instancji licencji nie powiodło się",
                                                      ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }
                    else
                    {
                        // Existing blob: LoadSec runs first.
                        pr1 = string.Empty;
                        IResult er = ExecuteCmd("LoadSec", "Załadowanie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);

                        // The failed LoadSec result is not added to result; only the ChangeLicence
                        // outcome is. If LoadSec fails and ChangeLicence succeeds, the method
                        // reports success.
                        if (!er.Success)
                        {
                            pr1 = lic.LicenceNumber;
                            pr2 = lic.ActivationCode;
                            er = ExecuteCmd("ChangeLicence", "Zmiana numeru lub kodu aktywacji istniejącej licencji nie powiodła się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);

                            result.Check(er);
                        }
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Changes the number and activation code of lic: after the usual checks and configuration,
        /// ChangeLicence receives the new number in pr1 and the new code in pr2.
        /// </summary>
        internal static IResult ChangeLicence(ILicence lic, string licenceNumber, string activationCode)
        {
            CResult result = EVRIVIKParamsValidator.Validate("AddLicence",
                new CParamValidator("lic", lic),
                new CParamValidator("licenceNumber", licenceNumber, string.Empty),
                new CParamValidator("activationCode", activationCode, string.Empty)
            );

            if (!result.Success) return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Modyfikacja licencji nie jest możliwa.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // As in AddLicence, a configuration failure is recorded but the change is
                    // still issued.
                    result.Check(_Ustaw(lic));

                    pr1 = licenceNumber;
                    pr2 = activationCode;
                    result.Check(ExecuteCmd("ChangeLicence", "Zmiana numeru i kodu aktywacji istniejącej licencji nie powiodła się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the data shown for activation: the firm name plus "NIP:", "Numer licencji:" and
        /// "Kod danych:" lines. The out values start empty so they are defined on every early
        /// return.
        /// </summary>
        internal static IResult GetActivationInfos(CLicence lic, out string firmName, out List<string> infos)
        {
            infos = new List<string>();
            firmName = string.Empty;

            CResult result = EVRIVIKParamsValidator.Validate(LResources.GetActivationInfos,
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Utworzenie instancji licencji nie jest możliwe.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // ErrorInfo is cleared so text from an earlier operation does not remain.
                    lic.ErrorInfo = string.Empty;

                    result.Check(_Ustaw(lic));

                    // A missing hard key configuration is not fatal here; its message only becomes
                    // ErrorInfo.
                    EVRIVIKWarning[] warnings = result.GetWarnings(true, typeof(LicenceHKSettingsNotExistsWarning));
                    if (warnings != null && warnings.Length > 0)
                    {
                        lic.ErrorInfo = warnings[0].Message;
                    }

                    // LoadSec is called without lic, so ExecuteCmd does not write ErrorInfo; this
                    // method sets it itself below.
                    IResult crt = ExecuteCmd("LoadSec", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);

                    if (!crt.Success)
                    {
                        // After a failed command pr1 holds the code from GetLastError, or -1 if
                        // that call also failed.
                        int code = (int)pr1;

                        // Code 470 is reported as LicencingDifferentNameOrNIPException alone,
                        // without the generic command error.
                        if (code == 470)
                        {
                            result.Add(new LicencingDifferentNameOrNIPException(lic.LicenceNumber));
                            return result;
                        }

                        result.Check(crt);

                        // Any positive code copies the message from pr2 into ErrorInfo and stops;
                        // -1 continues to build the lines. With code 425, ErrorInfo gets pr2 and
                        // the method returns.
                        if (code > 0)
                        {
                            lic.ErrorInfo = (string)pr2;
                            return result;
                        }
                    }

                    // Lines are built from session data and the licence, for example
                    // "NIP:1234567890".
                    firmName = SessionData.CompanyName;
                    infos.Add(string.Format("NIP:{0}", SessionData.CompanyNIP));
                    infos.Add(string.Format("Numer licencji:{0}", lic.LicenceNumber));

                    // GetCode3 answers in pr1, which becomes the "Kod danych:" line.
                    if (!result.Check(ExecuteCmd("GetCode3", "Nie powiódł się odczyt kodu danych",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;

                    infos.Add(string.Format("Kod danych:{0}", pr1.ToString()));
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Decodes without CRC reuse, without failing on an unavailable hard key and using LoadSec.
        /// </summary>
        internal static IResult DecodeLicence(CLicence lic)
        {
            return DecodeLicence(lic, false, false, false);
        }

        /// <summary>
        /// Loads lic in the component, from the hard key when possible and otherwise from the
        /// software licence, and then reads its limits, flags, kind, state and data codes into lic.
        /// useCRC first loads the key with the stored CRC, errorIfHKUnavailable turns a failed hard
        /// key load into an error, and checkTime selects LoadIni instead of LoadSec.
        /// </summary>
        internal static IResult DecodeLicence(CLicence lic, bool useCRC, bool errorIfHKUnavailable, bool checkTime)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DecodeLicence",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Utworzenie instancji licencji nie jest możliwe.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // ErrorInfo is cleared first; any later failure of a command given lic
                    // overwrites it.
                    lic.ErrorInfo = string.Empty;

                    result.Check(_Ustaw(lic));

                    EVRIVIKWarning[] warnings = result.GetWarnings(true, typeof(LicenceHKSettingsNotExistsWarning));
                    if (warnings != null && warnings.Length > 0)
                    {
                        lic.ErrorInfo = warnings[0].Message;
                    }

                    // True only when the hard key load succeeded; it selects the software load and
                    // the data code reading below.
                    bool loaded = false;

                    // The hard key path runs only for a hard key licence whose configuration
                    // exists.
                    if (lic.HardKey && !result.HasWarnings(true, typeof(LicenceHKSettingsNotExistsWarning)))
                    {
                        CResult r1 = new CResult("Klucz sprzętowy");

                        // With useCRC, the key is first loaded through _LoadHKeyWithCRC.
                        if (useCRC)
                        {
                            r1.Add(_LoadHKeyWithCRC());
                            if (!r1.Success)
                            {
                                // Too many users on the key ends the operation with that error.
                                if (r1.HasErrors(true, typeof(ToManyUsersPerHKLicenceException)))
                                {
                                    result.Add(r1);
                                    return result;
                                }
                                else if ((bool)SymDM.Cmd4("GetLastError", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8) && (int)pr1 == 498)
                                {
                                    // Otherwise the last error is asked directly from the
                                    // component; code 498 ends the operation with
                                    // HKUnavailableException. Any other CRC failure falls through
                                    // to LoadHKSec.
                                    result.Add(new HKUnavailableException());
                                    return result;
                                }
                            }
                        }

                        // LoadHKSec is given lic, so a failure leaves the component's message in
                        // lic.ErrorInfo.
                        r1.Check(ExecuteCmd(lic, "LoadHKSec", "Załadowanie systemu zabezpieczeń na kluczu sprzętowym nie powiodło się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                        if (!r1.Success)
                        {
                            // With errorIfHKUnavailable, a failed hard key load ends the operation
                            // with a SecureException carrying ErrorInfo.
                            if (errorIfHKUnavailable)
                            {
                                result.Add(new SecureException(lic.ErrorInfo));
                                return result;
                            }

                            // Otherwise the component is reset and configured again with ignoreHK
                            // true, which switches the hard key off; loaded stays false, so the
                            // software load below runs instead.
                            result.Check(_Wyczysc());
                            result.Check(_Ustaw(lic, true));
                        }
                        else
                        {
                            // Hard key load succeeded: the software load is skipped and DataCode
                            // later gets fixed text.
                            loaded = true;

                            //odczyt danych na HK
                            pr1 = string.Empty;
                            // Output slots are cleared before hkinfo so its answers replace older
                            // values.
                            pr2 = string.Empty;
                            pr3 = string.Empty;
                            if (result.Check(ExecuteCmd(lic, "hkinfo", "Odczyt właściwości klucza sprzętowego nie powiódł się",
                                                          ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            {
                                // hkinfo answers with a string in pr1, a uint in pr2 and a bool in
                                // pr3 that maps to HKType.Local or HKType.Undefined. If the read
                                // fails, HardKeyPropertis is left unchanged and the failure is
                                // recorded.
                                lic.HardKeyPropertis = new CHKProperties((string)pr1, (uint)pr2, ((bool)pr3 ? HKType.Local : HKType.Undefined));
                            }
                        }
                    }

                    if (!loaded)
                    {
                        // Software path: hard key properties are reset to a default object.
                        lic.HardKeyPropertis = new CHKProperties();

                        IResult res = null;

                        // checkTime selects LoadIni, otherwise LoadSec.
                        if (checkTime)
                        {
                            res = ExecuteCmd(lic, "LoadIni", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);
                        }
                        else
                        {
                            res = ExecuteCmd(lic, "LoadSec", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);
                        }

                        if (!res.Success)
                        {
                            // pr1 holds the error code written by ExecuteCmd after the failure.
                            int code = (int)pr1;

                            // 470 ends the operation with LicencingDifferentNameOrNIPException and
                            // its message in ErrorInfo. 425 only copies pr2 into ErrorInfo and
                            // adds no error. 429 adds LicenceActiveExpiredException and 426 or 427
                            // add LicenceExpiredException, each with pr2 as text, and go on. Any
                            // other code records the generic failure.
                            switch (code)
                            {
                                case 470:
                                    LicencingDifferentNameOrNIPException ex = new LicencingDifferentNameOrNIPException(lic.LicenceNumber);
                                    lic.ErrorInfo = ex.Message;
                                    result.Add(ex);
                                    return result;

                                case 425:
                                    lic.ErrorInfo = (string)pr2;
                                    break;

                                case 429:
                                    result.Add(new LicenceActiveExpiredException((string)pr2));
                                    break;

                                case 426:
                                case 427:
                                    result.Add(new LicenceExpiredException((string)pr2));
                                    break;

                                default:
                                    result.Check(res);
                                    break;
                            }
                        }
                    }


                    // Each limit command leaves its answer in pr1; a failure returns at once and
                    // leaves the remaining fields untouched.
                    if (!result.Check(ExecuteCmd(lic, "GetUsersLimit", "Nie powiódł się odczyt limitu użytkowników",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.UsersLimit = (int)pr1;

                    string ei = "GetAppLimit";
                    // The LorvomexStart product line reads the application limit with GetAppLimit2
                    // instead of GetAppLimit.
                    if (FConfig.ConfigurationProductLine == EConfigurationProductLine.LorvomexStart)
                        ei = "GetAppLimit2";

                    if (!result.Check(ExecuteCmd(lic, ei, "Nie powiódł się odczyt limitu aplikacji",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.HardAppLimit = (int)pr1;

                    if (!result.Check(ExecuteCmd(lic, "GetDaysLimit", "Nie powiódł się odczyt limitu dni",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.DaysLimit = (int)pr1;

                    if (!result.Check(ExecuteCmd(lic, "GetDate", "Nie powiódł się odczyt ograniczenia czasowego",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.TimeOut = (DateTime)pr1;

                    if (!result.Check(ExecuteCmd(lic, "GetFlag1", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    // Each flag is true only when the answer is the integer 1; 0 or 2 give false.
                    lic.Przelacznik1 = ((int)pr1 == 1);

                    if (!result.Check(ExecuteCmd(lic, "GetFlag2", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.Przelacznik2 = ((int)pr1 == 1);

                    if (!result.Check(ExecuteCmd(lic, "GetFlag3", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.Przelacznik3 = ((int)pr1 == 1);

                    if (!result.Check(ExecuteCmd(lic, "GetFlag4", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.Przelacznik4 = ((int)pr1 == 1);

                    if (!result.Check(ExecuteCmd(lic, "GetFlag5", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.Przelacznik5 = ((int)pr1 == 1);

                    if (!result.Check(ExecuteCmd(lic, "GetFlag6", "Nie powiódł się odczyt limitów",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    lic.Przelacznik6 = ((int)pr1 == 1);


                    // Kind starts as Pusta and takes the first positive answer in the order demo,
                    // educational, beta, developer, full. If IsDemo answers false and IsEduk true,
                    // the kind becomes Edukacyjna and IsBeta, IsDevelop and IsFull are not asked.
                    lic.Kind = KindOfLicence.Pusta;

                    if (!result.Check(ExecuteCmd(lic, "IsDemo", "Nie powiodło się sprawdzenie czy licencja jest demonstracyjna",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    if ((bool)pr1)
                        lic.Kind = KindOfLicence.Demo;

                    if (lic.Kind == KindOfLicence.Pusta)
                    {
                        if (!result.Check(ExecuteCmd(lic, "IsEduk", "Nie powiodło się sprawdzenie czy licencja jest edukacyjna",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        if ((bool)pr1)
                            lic.Kind = KindOfLicence.Edukacyjna;
                    }

                    if (lic.Kind == KindOfLicence.Pusta)
                    {
                        if (!result.Check(ExecuteCmd(lic, "IsBeta", "Nie powiodło się sprawdzenie czy licencja jest w wersji beta",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        if ((bool)pr1)
                            lic.Kind = KindOfLicence.Beta;
                    }

                    if (lic.Kind == KindOfLicence.Pusta)
                    {
                        if (!result.Check(ExecuteCmd(lic, "IsDevelop", "Nie powiodło się sprawdzenie czy licencja jest w wersji developerskiej",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        if ((bool)pr1)
                            lic.Kind = KindOfLicence.Developerska;
                    }

                    if (lic.Kind == KindOfLicence.Pusta)
                    {
                        if (!result.Check(ExecuteCmd(lic, "IsFull", "Nie powiodło się sprawdzenie czy licencja jest w wersji pełnej",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        if ((bool)pr1)
                            lic.Kind = KindOfLicence.Seryjna;
                    }


                    // Activated and Expired are only ever set to true here, never back to false.
                    if (!result.Check(ExecuteCmd(lic, "IsActivated", "Nie powiodło się sprawdzenie czy licencja ma stan aktywowany",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    if ((bool)pr1)
                        lic.Activated = true;

                    if (!result.Check(ExecuteCmd(lic, "IsExpired", "Nie powiodło się sprawdzenie czy licencja wygasła",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                        return result;
                    if ((bool)pr1)
                        lic.Expired = true;


                    // Data codes are read only after a software load; after a hard key load
                    // DataCode gets fixed text and DataCodeActivation is left unchanged.
                    if (!loaded)
                    {
                        if (!result.Check(ExecuteCmd(lic, "GetCode", "Nie powiódł się odczyt kodu danych",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        lic.DataCode = pr1.ToString();

                        if (!result.Check(ExecuteCmd(lic, "GetCode3", "Nie powiódł się odczyt kodu danych",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                            return result;
                        lic.DataCodeActivation = pr1.ToString();
                    }
                    else
                    {
                        lic.DataCode = "Na serwerze klucza sprzętowego";
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the hard key, reusing the CRC values cached in the session. The first call in a
        /// session reads them with LoadHKey followed by GetHKCRC; later calls send them with
        /// SetHKCRC before LoadHKey. Too many users becomes a ToManyUsersPerHKLicenceException.
        /// </summary>
        private static IResult _LoadHKeyWithCRC()
        {
            CResult result = new CResult("_LoadHKeyWithCRC");

            object pr1 = string.Empty;
            object pr2 = string.Empty;
            object pr3 = string.Empty;
            object pr4 = string.Empty;
            object pr5 = string.Empty;
            object pr6 = string.Empty;
            object pr7 = string.Empty;
            object pr8 = string.Empty;

            try
            {
                // The first branch runs only when both C1 and C2 are zero; if just one is zero,
                // the cached values are still replayed.
                if (SessionData.C1 == 0 && SessionData.C2 == 0)
                {
                    //załadowanie CRC
                    if (result.Check(ExecuteCmd("LoadHKey", "Załadowanie klucza sprzętowego nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                    {
                        // result is replaced by the GetHKCRC outcome, so only that command's
                        // result is kept once LoadHKey has succeeded; GetHKCRC is skipped when
                        // LoadHKey fails.
                        result = new CResult(ExecuteCmd("GetHKCRC", "Załadowanie klucza sprzętowego nie powiodło się",
                                                          ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }

                    // On success GetHKCRC leaves the two CRC values in pr1 and pr2; caching them
                    // sends later calls to the replay branch.
                    if (result.Success)
                    {
                        SessionData.C1 = (int)pr1;
                        SessionData.C2 = (int)pr2;
                    }

                    // After a failure pr1 holds the error code written by ExecuteCmd; 459 adds
                    // ToManyUsersPerHKLicenceException, which DecodeLicence looks for.
                    if (!result.Success && (int)pr1 == 459) //limit wykorzystania licencji 
                    {
                        result.Add(new ToManyUsersPerHKLicenceException());
                    }
                }
                else
                {
                    // Replays the cached values; the SetHKCRC result starts a new result.
                    pr1 = SessionData.C1;
                    pr2 = SessionData.C2;
                    result = new CResult(ExecuteCmd("SetHKCRC", "Załadowanie klucza sprzętowego nie powiodło się",
                                                      ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                    // The slots are cleared so LoadHKey's outputs replace the CRC values.
                    pr1 = string.Empty;
                    pr2 = string.Empty;
                    result.Check(ExecuteCmd("LoadHKey", "Załadowanie klucza sprzętowego nie powiodło się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    // For code 498 the SecureException messages are lowercased and searched for
                    // "limit u"; the first match adds ToManyUsersPerHKLicenceException and
                    // returns. A 498 without such a message stays a plain command failure.
                    if (!result.Success && (int)pr1 == 498) //przekroczony dostępny limit licencji na kluczu
                    {
                        Exception[] errs = result.GetErrors(true, typeof(SecureException));
                        if (errs != null)
                        {
                            foreach (Exception err in errs)
                            {
                                if (err != null)
                                {
                                    if (err.Message.ToLower().Contains("limit u"))
                                    {
                                        result.Add(new ToManyUsersPerHKLicenceException());
                                        return result;
                                    }
                                }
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

        /// <summary>
        /// Releases lic from the hard key. After the usual checks and configuration, and only for a
        /// hard key licence with existing configuration and cached CRC values, it replays the CRC,
        /// loads the key and issues EndHK.
        /// </summary>
        internal static IResult EndLicence(CLicence lic)
        {
            CResult result = EVRIVIKParamsValidator.Validate("EndLicence",
                new CParamValidator("lic", lic)
            );

            if (!result.Success) return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Zwolnienie licencji z klucza sprzętowego nie jest możliwe.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    lic.ErrorInfo = string.Empty;

                    result.Check(_Ustaw(lic));

                    EVRIVIKWarning[] warnings = result.GetWarnings(true, typeof(LicenceHKSettingsNotExistsWarning));
                    if (warnings != null && warnings.Length > 0)
                    {
                        lic.ErrorInfo = warnings[0].Message;
                    }

                    if (lic.HardKey && !result.HasWarnings(true, typeof(LicenceHKSettingsNotExistsWarning)))
                    {
                        CResult r1 = new CResult("Klucz sprzętowy");

                        // Requires both cached values to be non-zero; if the CRC was never read in
                        // this session, no command reaches the key. C1 and C2 keep their values
                        // after EndHK.
                        if (SessionData.C1 != 0 && SessionData.C2 != 0)
                        {
                            pr1 = SessionData.C1;
                            pr2 = SessionData.C2;
                            // The outcomes of SetHKCRC, LoadHKey and EndHK are gathered in r,
                            // which is not added to result, so the caller sees only the earlier
                            // checks and configuration.
                            CResult r = new CResult(ExecuteCmd("SetHKCRC", "Załadowanie klucza sprzętowego nie powiodło się",
                                                                 ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                            pr1 = string.Empty;
                            pr2 = string.Empty;
                            r.Check(ExecuteCmd("LoadHKey", "Załadowanie klucza sprzętowego nie powiodło się",
                                                 ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                            r.Check(ExecuteCmd("EndHK", "Zwolnienie klucza sprzętowego nie powiodło się",
                                                 ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                        }
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Brings the company data stored in lic's component instance in line with the session's
        /// company data, under the usual lock, guard and reset.
        /// </summary>
        internal static IResult UpdateLicenceFirm(CLicence lic)
        {
            CResult result = EVRIVIKParamsValidator.Validate("UpdateLicenceFirm",
                new CParamValidator("lic", lic)
            );

            if (!result.Success) return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Aktualizacja licencji nie jest możliwa.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;
                    result.Add(_UpdateLicenceFirm(lic));

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Does the work for UpdateLicenceFirm: configures without the hard key, tries LoadSec and,
        /// on code 470, issues UpdateFirmData when at most one user is logged on.
        /// </summary>
        private static IResult _UpdateLicenceFirm(CLicence lic)
        {
            CResult result = new CResult("_UpdateLicenceFirm");

            object pr1 = string.Empty;
            object pr2 = string.Empty;
            object pr3 = string.Empty;
            object pr4 = string.Empty;
            object pr5 = string.Empty;
            object pr6 = string.Empty;
            object pr7 = string.Empty;
            object pr8 = string.Empty;

            // ErrorInfo is cleared first.
            lic.ErrorInfo = string.Empty;

            // ignoreHK true keeps the hard key off for this update.
            result.Check(_Ustaw(lic, true));

            // LoadSec is called without lic, so the component's message does not reach ErrorInfo.
            IResult crt = ExecuteCmd("LoadSec", "Nie powiodło się załadowanie systemu zabezpieczeń",
                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);

            if (!crt.Success)
            {
                int code = (int)pr1;

                switch (code)
                {
                    // Code 470 leads to the firm data update; the logged-on user count is read
                    // first and a failure to read it ends the method.
                    case 470:
                        int count = 0;
                        if (!result.Check(FLoginService.GetLoggedOnUserCount(out count, true, true)).Success)
                            return result;

                        // With 2 or more logged-on users the update is refused with
                        // UpdateFirmDataWithManyUsersException; with 1 or 0 it runs.
                        if (count > 1)
                        {
                            result.Add(new UpdateFirmDataWithManyUsersException());
                            return result;
                        }

                        // UpdateFirmData runs on the component configured by _Ustaw with the
                        // session's name and NIP.
                        result.Check(ExecuteCmd("UpdateFirmData", "Aktualizacja danych firmy nie powiodła się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                        break;

                    // Any other failure code is recorded as the LoadSec failure.
                    default:
                        result.Check(crt);
                        break;
                }

            }
            return result;
        }

        /// <summary>
        /// Activates lic with activationCode: configures, loads and issues Activate, stopping at
        /// the first failure.
        /// </summary>
        internal static IResult ActivateLicence(CLicence lic, string activationCode)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ActivateLicence",
                new CParamValidator("lic", lic),
                new CParamValidator("activationCode", activationCode, string.Empty)
            );

            if (!result.Success) return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Aktywacja licencji nie jest możliwa.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // Unlike AddLicence, a configuration failure ends the operation here.
                    if (!result.Check(_Ustaw(lic)))
                        return result;

                    if (!result.Check(ExecuteCmd("LoadSec", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                        return result;

                    // The activation code is passed in pr1.
                    pr1 = activationCode;
                    if (!result.Check(ExecuteCmd("Activate", "Aktywacja licencji nie powiodła się",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                        return result;
                }

                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Configures the component for lic, optionally overrides the application name and licence
        /// info, loads it and issues the Karta command.
        /// </summary>
        internal static IResult SendToSAGE(ILicence lic, string appName, string limits)
        {
            CResult result = EVRIVIKParamsValidator.Validate("SendToSAGE",
                new CParamValidator("lic", lic)
            );

            if (!result.Success) return result;

            lock (SessionData)
            {
                try
                {
                    if (!result.Check(CheckFirmData("Wysłanie zgłoszenia do Lorvomex sp. z o.o. nie jest możliwe.")).Success)
                        return result;

                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    if (!result.Check(_Ustaw(lic)))
                        return result;

                    // A non-empty appName replaces the application name _Ustaw derived from the
                    // licence number; null or empty keeps it.
                    if (!string.IsNullOrEmpty(appName))
                    {
                        pr1 = appName;
                        if (!result.Check(ExecuteCmd("SetAppName", "Nie powiodło się ustawienie nazwy aplikacji",
                             ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                        {
                            return result;
                        }
                    }

                    // A non-empty limits replaces the licence info _Ustaw set, also derived from
                    // the licence number.
                    if (!string.IsNullOrEmpty(limits))
                    {
                        pr1 = limits;
                        if (!result.Check(ExecuteCmd("SetLicInfo", "Nie powiodło się ustawienie limitów",
                             ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                        {
                            return result;
                        }
                    }

                    if (!result.Check(ExecuteCmd("LoadSec", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                        return result;

                    // Karta runs after a successful LoadSec; its failure is recorded as the
                    // result.
                    result.Check(ExecuteCmd("Karta", "Wysłanie zgłoszenia do Lorvomex sp. z o.o. nie powiodło się",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Wysyła zgłoszenie problemu przez system zabezpieczeń.
        /// </summary>
        /// <param name="lic">Obiekt licencji.</param>
        /// <returns>
        /// Obiekt wynikowy operacji.
        /// </returns>
        public static IResult SendProblem(ILicence lic, string appName)
        {
            // Works on a fresh component instance, not the session's, and neither sets
            // CurrentLicence nor resets the component afterwards.
            CResult result = new CResult("SendProblem");

            lock (SessionData)
            {
                // The local instance is passed to each ExecuteCmd call.
                SDMObj4Class symdm = null;
                try
                {
                    symdm = new SDMObj4Class();
                    CLicence newLic = null;
                    if (lic != null)
                    {
                        // newLic is a new object passed to ExecuteCmd, so any ErrorInfo written on
                        // failure lands on it, not on lic. With lic null, newLic stays null and no
                        // ErrorInfo is written.
                        newLic = new CLicence(lic);
                    }
                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // Company name and NIP are sent only while a firm is logged on.
                    if (FApplication.State == Common.Application.ApplicationState.FirmLoggedOn)
                    {
                        pr1 = SessionData.CompanyName;
                        if (!result.Check(ExecuteCmd(newLic, "SetFirmName", "Nie powiodło się ustawienie nazwy firmy",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8, symdm)))
                        {
                            return result;
                        }

                        pr1 = SessionData.CompanyNIP;
                        if (!result.Check(ExecuteCmd(newLic, "SetNIP", "Nie powiodło się ustawienie numeru NIP firmy",
                                                        ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8, symdm)))
                        {
                            return result;
                        }
                    }


                    // The family name is always sent before the SendProblem command.
                    pr1 = FResources.LicencingFamilyName;
                    if (!result.Check(ExecuteCmd(newLic, "SetFamilyName", "Nie powiodło się ustawienie nazwy rodziny aplikacji",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8, symdm))) return result;

                    if (!result.Check(ExecuteCmd(newLic, "SendProblem", "Wysłanie zgłoszenia problemu do Lorvomex sp. z o.o. nie powiodło się",
                                                   ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8, symdm))) return result;
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs a command on the session component without a licence, so failures never write
        /// ErrorInfo.
        /// </summary>
        private static IResult ExecuteCmd(string index, string errorMessage,
            ref object pr1, ref object pr2, ref object pr3, ref object pr4, ref object pr5, ref object pr6, ref object pr7, ref object pr8)
        {
            return ExecuteCmd(null, index, errorMessage, ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);
        }

        /// <summary>
        /// Runs a command on the session component, reading SymDM at call time, which creates it on
        /// first use.
        /// </summary>
        private static IResult ExecuteCmd(CLicence lic, string index, string errorMessage,
            ref object pr1, ref object pr2, ref object pr3, ref object pr4, ref object pr5, ref object pr6, ref object pr7, ref object pr8)
        {
            return ExecuteCmd(lic, index, errorMessage,
                ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8, SymDM);
        }

        /// <summary>
        /// Runs one component command and turns a false answer into errors. On failure it adds a
        /// SecureException with errorMessage and asks GetLastError, which overwrites pr1 and pr2;
        /// callers read the error code from pr1 and the message from pr2. Exceptions are recorded,
        /// never thrown.
        /// </summary>
        private static IResult ExecuteCmd(CLicence lic, string index, string errorMessage,
            ref object pr1, ref object pr2, ref object pr3, ref object pr4, ref object pr5, ref object pr6, ref object pr7, ref object pr8, SDMObj4Class symdm)
        {
            CResult result = new CResult(index);

            try
            {
                // Cmd4 answers with an object that is cast to bool; a non-bool answer throws and
                // is recorded below.
                if (!(bool)symdm.Cmd4(index, ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8))
                {
                    result.Add(new SecureException(errorMessage));

                    // GetLastError is asked through the SymDM property.
                    if ((bool)SymDM.Cmd4("GetLastError", ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8))
                    {
                        // A non-empty message becomes a second SecureException and, when a licence
                        // is given, its ErrorInfo.
                        string s4 = pr2 as string;
                        if (!string.IsNullOrEmpty(s4))
                        {
                            result.Add(new SecureException(s4));

                            if (lic != null) { lic.ErrorInfo = s4; }
                        }
                    }
                    else
                    {
                        // When GetLastError itself fails, pr1 becomes -1 and pr2 a fixed message,
                        // and ErrorInfo gets errorMessage; callers testing for a positive code
                        // treat -1 as having no code.
                        pr1 = -1;
                        pr2 = "Odczyt informacji o błędzie nie powiódł się";

                        if (lic != null) { lic.ErrorInfo = errorMessage; }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception becomes an error in the result.
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Asks the component whether firmName is a valid company name; an invalid name gives a
        /// LicencingValidationException for "Name" plus an info entry.
        /// </summary>
        internal static IResult CheckFirmName(string firmName)
        {
            CResult result = new CResult(LResources.CheckFirmName);

            try
            {
                bool validate = false;

                // A null or empty name is not sent to the component and counts as invalid.
                if (!string.IsNullOrEmpty(firmName))
                {
                    object pr1 = firmName;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    if (result.Check(ExecuteCmd("CheckFirmName", "Nie udało się ustalić czy nazwa firmy jest prawidłowa czy też nie",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                    {
                        // The verdict comes back in pr2.
                        validate = (bool)pr2;
                    }
                }


                // The validation error is added only when the command itself succeeded; a failed
                // command leaves just the command error.
                if (result.Success && !validate)
                {
                    result.Add(new LicencingValidationException(LResources.FirmNameNotValid, "Name"));
                    result.AddInfo(LResources.FirmNameNotValid);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Asks the component whether two names differ; the answer comes back in pr3. different
        /// stays false when validation or the command fails.
        /// </summary>
        internal static IResult CheckNamesDifferences(string name1, string name2, out bool different)
        {
            different = false;

            CResult result = EVRIVIKParamsValidator.Validate(LResources.CheckNamesDifferences,
                new CParamValidator("name1", name1, string.Empty),
                new CParamValidator("name2", name2, string.Empty)
            );

            if (!result.Success)
                return result;

            try
            {
                object pr1 = name1;
                object pr2 = name2;
                object pr3 = string.Empty;
                object pr4 = string.Empty;
                object pr5 = string.Empty;
                object pr6 = string.Empty;
                object pr7 = string.Empty;
                object pr8 = string.Empty;

                if (result.Check(ExecuteCmd("CheckNameDiff", "Nie udało się ustalić czy nazwy są różne",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                {
                    different = (bool)pr3;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Asks the component whether NIP is valid; unlike CheckFirmName there is no emptiness
        /// check here, the component decides.
        /// </summary>
        internal static IResult CheckNIP(string NIP)
        {
            CResult result = new CResult(LResources.CheckNIP);

            try
            {
                object pr1 = NIP;
                object pr2 = string.Empty;
                object pr3 = string.Empty;
                object pr4 = string.Empty;
                object pr5 = string.Empty;
                object pr6 = string.Empty;
                object pr7 = string.Empty;
                object pr8 = string.Empty;

                if (result.Check(ExecuteCmd("CheckNIP", "Nie udało się ustalić czy NIP jest prawidłowy czy też nie",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                {
                    // A false answer in pr2 gives a LicencingValidationException for "NIP" plus an
                    // info entry.
                    if (!(bool)pr2)
                    {
                        result.Add(new LicencingValidationException(LResources.NIPNotValid, "NIP"));
                        result.AddInfo(LResources.NIPNotValid);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Same pattern as CheckNamesDifferences: NIP1 and NIP2 go in pr1 and pr2 and the answer
        /// comes back in pr3.
        /// </summary>
        internal static IResult CheckNIPsDifferences(string NIP1, string NIP2, out bool different)
        {
            different = false;

            CResult result = EVRIVIKParamsValidator.Validate(LResources.CheckNIPsDifferences,
                new CParamValidator("NIP1", NIP1, string.Empty),
                new CParamValidator("NIP2", NIP2, string.Empty)
            );

            if (!result.Success)
                return result;

            try
            {
                object pr1 = NIP1;
                object pr2 = NIP2;
                object pr3 = string.Empty;
                object pr4 = string.Empty;
                object pr5 = string.Empty;
                object pr6 = string.Empty;
                object pr7 = string.Empty;
                object pr8 = string.Empty;

                if (result.Check(ExecuteCmd("CheckNIPDiff", "Nie udało się ustalić czy nazwy są różne",
                                              ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)).Success)
                {
                    different = (bool)pr3;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Asks the hard key whether count documents can be added; available is false by default
        /// and on any failure.
        /// </summary>
        internal static IResult CheckDocumentsCountAvailable(ILicence lic, int count, out bool available)
        {
            available = false;

            CResult result = EVRIVIKParamsValidator.Validate(@"Sprawdzenie mozliwości dodania okreslonej liczby dokumentów",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            // A licence without a hard key returns a successful result with available false.
            if (!lic.HardKey)
                return result;

            lock (SessionData)
            {
                try
                {
                    // Unlike the operations above, company data is not checked here.
                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    if (!result.Check(_Ustaw(lic)))
                        return result;

                    // Without hard key configuration the method returns with only the warning, and
                    // available stays false.
                    if (result.HasWarnings(true, typeof(LicenceHKSettingsNotExistsWarning)))
                        return result;

                    // Without a blob, a licence instance is created first.
                    if (lic.Binary == null)
                    {
                        pr1 = string.Empty;
                        result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }

                    // The key is loaded through the CRC cache; CheckDocs runs only if everything
                    // so far succeeded.
                    result.Check(_LoadHKeyWithCRC());

                    if (result.Success)
                    {
                        pr1 = count;
                        if (!result.Check(ExecuteCmd("CheckDocs", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                            return result;

                        // The answer comes back in pr2.
                        available = (bool)pr2;
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Declares count documents on the hard key for the session's company; licences without a
        /// hard key or without hard key configuration return without any command.
        /// </summary>
        internal static IResult DeclareDocumentsCount(ILicence lic, int count)
        {

            CResult result = EVRIVIKParamsValidator.Validate(@"Zadeklarowanie na kluczu sprzętowym określonej liczby dokumentów",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            if (!lic.HardKey)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    if (!result.Check(_Ustaw(lic)))
                        return result;

                    if (result.HasWarnings(true, typeof(LicenceHKSettingsNotExistsWarning)))
                        return result;

                    if (lic.Binary == null)
                    {
                        pr1 = string.Empty;
                        result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }

                    result.Check(_LoadHKeyWithCRC());

                    if (result.Success)
                    {
                        // The company Guid as text, the company name and the count go in pr1 to
                        // pr3.
                        pr1 = SessionData.CompanyGuid.ToString();
                        pr2 = SessionData.CompanyName;
                        pr3 = count;
                        if (!result.Check(ExecuteCmd("DocCount", "Zadeklarowanie liczby dokumentów na kluczu sprzętowym nie powiodło się",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                            return result;
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        /// <summary>
        /// Reads document count information for lic from the hard key; documentInfos stays empty
        /// for licences without a hard key, on missing configuration and on failure.
        /// </summary>
        public static IResult GetDocumentInfos(ILicence lic, out string documentInfos)
        {
            documentInfos = string.Empty;

            CResult result = EVRIVIKParamsValidator.Validate(@"Odczyt informacji o liczbie dokumentów na danym numerze seyjnym z klucza sprzętowego",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            if (!lic.HardKey)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    if (!result.Check(_Ustaw(lic)))
                        return result;

                    if (result.HasWarnings(true, typeof(LicenceHKSettingsNotExistsWarning)))
                        return result;

                    if (lic.Binary == null)
                    {
                        pr1 = string.Empty;
                        result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }

                    // The key is loaded through the CRC cache before GetInfoDocs.
                    result.Check(_LoadHKeyWithCRC());

                    if (result.Success)
                    {
                        if (!result.Check(ExecuteCmd("GetInfoDocs", "Odczyt informacji o liczbie dokumentów na danym numerze seyjnym z klucza sprzętowego nie powiódł się",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                            return result;

                        // The answer comes back in pr1 and is converted with ToString.
                        if (pr1 != null)
                            documentInfos = pr1.ToString();
                    }

                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }


        /// <summary>
        /// Produces a Guid for lic from the component. The configuration ignores the hard key,
        /// LoadSec errors are mapped as in DecodeLicence, and the Guid is parsed from the eighth
        /// slot of a further command; code stays Guid.Empty on any failure.
        /// </summary>
        internal static IResult GetAppCode(CLicence lic, out Guid code)
        {
            code = Guid.Empty;

            CResult result = EVRIVIKParamsValidator.Validate(@"Generowanie kodu aplikacji z Secure'a",
                new CParamValidator("lic", lic)
            );

            if (!result.Success)
                return result;

            lock (SessionData)
            {
                try
                {
                    if (SessionData.CurrentLicence != null)
                    {
                        result.Add(new LicenceException("Trwa przetwarzanie innej licencji"));
                        return result;
                    }

                    SessionData.CurrentLicence = lic;

                    object pr1 = string.Empty;
                    object pr2 = string.Empty;
                    object pr3 = string.Empty;
                    object pr4 = string.Empty;
                    object pr5 = string.Empty;
                    object pr6 = string.Empty;
                    object pr7 = string.Empty;
                    object pr8 = string.Empty;

                    // ignoreHK true, so the hard key is switched off for this operation.
                    if (!result.Check(_Ustaw(lic, true)))
                        return result;

                    // Without a blob, a licence instance is created first.
                    if (lic.Binary == null)
                    {
                        pr1 = string.Empty;
                        result.Check(ExecuteCmd("Create", "Utworzenie instancji licencji nie powiodło się",
                                                  ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8));
                    }

                    // LoadSec is given lic, so a failure leaves the component's message in
                    // ErrorInfo.
                    IResult crt = ExecuteCmd(lic, "LoadSec", "Załadowanie systemu zabezpieczeń nie powiodło się",
                                               ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8);

                    if (!crt.Success)
                    {
                        int code2 = (int)pr1;

                        // Same mapping as in DecodeLicence: 470 ends the operation, 425 only sets
                        // ErrorInfo, 429, 426 and 427 add expiry errors and any other code records
                        // the failure.
                        switch (code2)
                        {
                            case 470:
                                LicencingDifferentNameOrNIPException ex = new LicencingDifferentNameOrNIPException(lic.LicenceNumber);
                                lic.ErrorInfo = ex.Message;
                                result.Add(ex);
                                return result;

                            case 425:
                                lic.ErrorInfo = (string)pr2;
                                break;

                            case 429:
                                result.Add(new LicenceActiveExpiredException((string)pr2));
                                break;

                            case 426:
                            case 427:
                                result.Add(new LicenceExpiredException((string)pr2));
                                break;

                            default:
                                result.Check(crt);
                                break;
                        }

                    }

                    // The final command runs only when nothing has failed; 425 leaves result
                    // successful, so it still runs.
                    if (result.Success)
                    {
                        if (!result.Check(ExecuteCmd("533279219", "533279219",
                                                       ref pr1, ref pr2, ref pr3, ref pr4, ref pr5, ref pr6, ref pr7, ref pr8)))
                            return result;

                        // pr8 is read as a string and parsed; Guid.TryParse leaves code as
                        // Guid.Empty when the text is not a Guid.
                        if (pr8 != null)
                            Guid.TryParse((string)pr8, out code);
                    }
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.CurrentLicence = null;
                    result.Check(_Wyczysc());
                }
            }

            return result;
        }

        #endregion
    }
}
