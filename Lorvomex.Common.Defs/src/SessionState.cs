using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Stan sesji.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class SessionState : IDisposable
    {
        #region Constructors

        /// <summary>
        /// Tworzy nowy <c>SessionState</c>
        /// </summary>
        /// <param name="sessionId">ID sesji</param>
        /// <param name="ui">Okno</param>
        /// <param name="ownertag">Obiekt właściciel sesji, identyfikowany naprzykład przez RuntimeUid</param>
        /// <param name="commonSessionId">ID sesji w commonData</param>
        /// <param name="commonOwnerTag">OwnerTag w commonData</param>
        /// <param name="parentSessionId">ID sesji rodzica</param>
        /// <param name="allowExternalModules">zezwolenie na uruchamianie zewnętrznych moudłów podczas działania sesji</param>
        /// <param name="commonData">Określa czy sesja jest związana ze zmianami w commonData</param>
        private SessionState(string sessionId, bool ui, string ownertag, string  commonSessionId, string commonOwnerTag, string parentSessionId, bool allowExternalModules, bool commonData)
        {
            // Created before any other field is set and handed out only through CreateSession, so
            // the setters of SessionRestrictedData reach this instance alone.
            this.restrictedData = new SessionRestrictedData(this);
            this.allowExternalModules = allowExternalModules;
            this.ownertag = ownertag;
            this.sessionId = sessionId;
            // A non-interactive process, such as a service, never gets UI, whatever the caller
            // passes.
            this.uiAllowed = Environment.UserInteractive ? ui : false;
            // The field starts as Closed and becomes Open only here, so every EntryCheck-guarded
            // member works from construction on.
            this.state = ESessionState.Open;
            this.cdSessionId = commonSessionId;
            this.cdOwnerTag = commonOwnerTag;
            this.parentSessionId = parentSessionId;
            this.commonData = commonData;
        }

        /// <summary>
        ///  tworzy controlState
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="ui"></param>
        /// <param name="ownertag"></param>
        /// <param name="cdSessionId"></param>
        /// <param name="controlData"></param>
        /// <returns></returns>
        internal static SessionState CreateSession(string sessionId, bool ui, string ownertag, string cdSessionId, string cdOwnerTag, string parentSessionId, bool allowExternalModules, out SessionRestrictedData controlData)
        {
            // Sessions made through this overload are never marked as common data.
            return CreateSession(sessionId, ui, ownertag, cdSessionId, cdOwnerTag, parentSessionId, allowExternalModules, false, out controlData);
        }



        /// <summary>
        /// Tworzenie nowego SessionState
        /// </summary>
        /// <returns>Stan sesji</returns>
        internal static SessionState CreateSession
            (string sessionId, bool ui, string ownertag, string cdSessionId, string cdOwnerTag, string parentSessionId, bool allowExternalModules, bool commonData, out SessionRestrictedData controlData)
        {

            SessionState d = new SessionState(sessionId, ui, ownertag, cdSessionId, cdOwnerTag, parentSessionId, allowExternalModules, commonData);
            // This out value is the only way callers get SessionRestrictedData, whose internal
            // setters change the common data fields.
            controlData = d.restrictedData;

            return d;
        }


        #endregion Constructors

        #region Fields

        /// <summary>
        /// Add, Remove, GetData and Dispose all lock on the SyncRoot of this dictionary's Keys.
        /// </summary>
        private Dictionary<string, object> objects = new Dictionary<string, object>(128);

        private readonly Guid runtimeUid = System.Guid.NewGuid();
        private ESessionState state = ESessionState.Closed;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Unikalny identyfikator instancji sesji
        /// </summary>
        public Guid RuntimeUID
        {
            get { return this.runtimeUid; }
        }

        /// <summary>
        /// ID sesji
        /// </summary>
        public string SessionId
        {
            // A closed session reports an empty id instead of the stored one.
            get { if (!this.EntryCheck()) return string.Empty; return this.sessionId; }
        }

        /// <summary>
        /// Identyfikator użytkownika, który jest przypisany do sesji
        /// </summary>
        public Int32 SessionUserId { get; set; }

        /// <summary>
        /// Okno
        /// </summary>
        public bool UiAllowed
        {
            get { if (this.EntryCheck() == false) return false; return this.uiAllowed; }
        }

        /// <summary>
        /// Obiekt, tworzący sesje
        /// </summary>
        internal string Ownertag
        {
            get { if (!this.EntryCheck()) return string.Empty; return this.ownertag; }
        }

        /// <summary>
        /// Zezwolenie na uruchamianie modułów zewnętrznych np DBLink Komunikator
        /// </summary>
        public bool ExternalModulesAllowed
        {
            get { return allowExternalModules; }
        }

        /// <summary>
        /// Indeksator do słownika obiektów sesji
        /// </summary>
        /// <param name="key">Klucz wg którego indeksujemy słownik</param>
        /// <returns>Obiekt</returns>
        public object this[string key]
        {
            // A missing key throws KeyNotFoundException here, unlike GetData, which stores a
            // default.
            get { return this.objects[key]; }
            set {
                // An existing key is overwritten directly; a new key goes through Add, so on a
                // closed session the value is dropped.
                lock (((System.Collections.ICollection)this.objects.Keys).SyncRoot)
                {
                    if (this.objects.ContainsKey(key))
                        this.objects[key] = value;
                    else
                        this.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Sprawdza czy dany klucz ma przypisany obiekt
        /// </summary>
        /// <param name="key">Klucz wg którego indeksujemy słownik</param>
        public bool ContainsKey(string key)
        {
            if (!this.EntryCheck()) return false;
            return this.objects.ContainsKey(key);
        }

        /// <summary>
        /// Stan, którym jest podyktowany dostęp do sesji
        /// </summary>
        public ESessionState State
        { get { return this.state; } }

        /// <summary>
        /// Status sesji, związanej z CommonData
        /// </summary>
        public CommonDataState CommonDataSessionState
        {
            // A closed session reports OnlyMirror, whatever state was last set.
            get { if (!this.EntryCheck()) return CommonDataState.OnlyMirror; return this.cdState; }
        }

        /// <summary>
        /// Id sesji commonData, do którego dołączona jest bieżąca sesja
        /// </summary>
        internal string ParentSessionId
        {
            get { if (!this.EntryCheck()) return string.Empty; return this.parentSessionId; }
        }

        /// <summary>
        /// Id sesji w commonData
        /// </summary>
        internal string CommonDataSessionId
        {
            get { if (!this.EntryCheck()) return string.Empty; return this.cdSessionId; }
        }

        /// <summary>
        /// OwnerTag w commonData
        /// </summary>
        private string CommonDataOwnerTag
        {
            get { if (!this.EntryCheck()) return string.Empty; return this.cdOwnerTag; }
        }

        /// <summary>
        /// Flaga oznaczająca czy modłu common data została poprawnie zainicjowana 
        /// </summary>
        public bool CommonDataInitialized
        {
            get { if (!this.EntryCheck()) return false; return this.cdInitialized; }
        }

        /// <summary>
        /// Zamyka bieżącą sesję
        /// </summary>
        internal void CloseSession()
        {
            // Closing an already closed session does nothing, so stored objects are not disposed
            // again through this path.
            if (!this.EntryCheck())
                return;
            this.Dispose();
            this.state = ESessionState.Closed;

        }

        /// <summary>
        /// Flaga oznaczająca, że sesja jest uyawniana jako commondata
        /// </summary>
        public bool CD { get { return this.commonData; }}

        /// <summary>
        /// Dodaje obiekt do słownika objekt przez klucz
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <param name="value">obiekt</param>
        public void Add(string key, object value)
        {
            // On a closed session the value is dropped without an error.
            if (!this.EntryCheck())
                return;

            // Dictionary.Add throws on a duplicate or null key; the indexer setter is the way to
            // replace a value.
            lock (((System.Collections.ICollection)this.objects.Keys).SyncRoot)
                this.objects.Add(key, value);
        }

        /// <summary>
        /// Usunięcie obiektu po kluczu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <returns></returns>
        public bool Remove(string key)
        {
            // Returns false both for a closed session and for a key that is not present.
            if (!this.EntryCheck()) return false;

            bool ret;
            lock (((System.Collections.ICollection)this.objects.Keys).SyncRoot)
            {
                if (this.objects.ContainsKey(key))
                    ret = this.objects.Remove(key);
                else
                    ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Zwraca obiekt dziedziczony po typie T pobiera obiekt sesji lub typ domyślny dla T
        /// </summary>
        /// <typeparam name="T">Typ obiektu</typeparam>
        /// <param name="value">Obiekt</param>
        /// <param name="defval">Domyślny obiekt</param>
        /// <returns>Obiekt dziedziczony po typie T</returns>
        private T MapData<T>(object value, T defval)
        {
            // A null value or a failed cast gives the default. Unboxing needs the exact type, so a
            // stored boxed int 5 read as long returns defval.
            try { if (value != null) return (T)value; } catch (Exception) { /* Default needed */ }
            return defval;
        }

        /// <summary>
        /// Pobiera żądany obiekt
        /// </summary>
        /// <typeparam name="T">Typ obiektu</typeparam>
        /// <param name="key">Szukany klucz</param>
        /// <returns>Obiekt</returns>
        public T GetData<T>(string key)
        {
            return GetData<T>(key, default(T));
        }

        /// <summary>
        /// Pobiera żądany obiekt
        /// </summary>
        /// <typeparam name="T">Typ obiektu</typeparam>
        /// <param name="key">Szukany klucz</param>
        /// <param name="defval">Domyślny obiekt</param>
        /// <returns>Obiekt</returns>
        public T GetData<T>(string key, T defval)
        {
            // A closed session always yields defval and stores nothing.
            if (!this.EntryCheck())
                return this.MapData<T>(null, defval);

            lock (((System.Collections.ICollection)this.objects.Keys).SyncRoot)
            {
                // The first read of a missing key stores defval under it. After GetData("k", 3),
                // GetData("k", 7) returns 3, and ContainsKey("k") becomes true.
                if (!this.objects.ContainsKey(key))
                {
                    this.objects.Add(key, defval);
                    return defval;
                }
                return this.MapData<T>(this.objects[key], defval);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sprawdzenie, czy sesja może być kontynuowana
        /// </summary>
        /// <returns></returns>
        private bool EntryCheck()
        {
            // Only Closed blocks access; every other state passes.
            if (this.state == ESessionState.Closed)
                return false;
            return true;
        }

        public override string ToString()
        {
            // The properties used here go through EntryCheck, so a closed session prints an empty
            // id.
            return EVRIVIKUtility.FormatString("\"{0}\": {1}({2}) -> {3}",
                SessionId, CommonDataSessionState, CommonDataInitialized, State);
        }

        #endregion Methods

        /// <summary>
        /// Zwalnia każdy obiekt w słowniku i zamyka sesję
        /// </summary>
        public void Dispose()
        {
            // Each value is disposed under the same lock as Add and Remove. Exceptions are
            // swallowed, so one failing object does not stop the others or the switch to Closed.
            lock (((System.Collections.ICollection)this.objects.Keys).SyncRoot)
            {
                foreach (object o in this.objects.Values)
                {

                    IDisposable obj = o as IDisposable;
                    if (obj != null)
                    {
                        try { obj.Dispose(); }
                        catch (Exception) { }
                    }
                }
                // Set after the loop, so from here on every guarded member returns its fallback.
                this.state = ESessionState.Closed;
            }

        }

        /// <summary>
        /// Class represents part of SessionState that could be modified in Close Session stage.
        /// </summary>
        internal class SessionRestrictedData
        {
            /// <summary>
            /// Gives internal code write access to the common data fields while the session is
            /// being closed.
            /// </summary>
            private SessionState session;

            #region Constructor

            /// <summary>
            /// Creates new instance of SessionRestrictedData.
            /// </summary>
            /// <param name="controlledSessionState">The parent SessionState.</param>
            public SessionRestrictedData(SessionState controlledSessionState)
            {
                session = controlledSessionState;
            }

            #endregion Constructor

            #region Properties

            /// <summary>
            /// Gets the session owner tag.
            /// </summary>
            public string OwnerTag
            {
                // Goes through the guarded property, so it returns an empty string once the
                // session is closed.
                get { return this.session.Ownertag; }
            }

            /// <summary>
            /// Gets or sets the session owner tag.
            /// </summary>
            public string CommonDataOwnerTag
            {
                // The getter is guarded and empty after close, but the setter writes the field
                // regardless of state.
                get { return this.session.CommonDataOwnerTag; }
                internal set { this.session.cdOwnerTag = value; }
            }

            /// <summary>
            /// Gets or sets the session state.
            /// </summary>
            public CommonDataState CommonDataState
            {
                // Reads the field directly, without the closed check, so the value stays readable
                // after close.
                get { return this.session.cdState; }
                internal set { this.session.cdState = value; }
            }

            /// <summary>
            /// Gets or sets the session ID.
            /// </summary>
            public string CommonDataSessionId
            {
                // Unguarded like CommonDataState; it still returns the id after close.
                get { return this.session.cdSessionId; }
                internal set { this.session.cdSessionId = value; }
            }

            /// <summary>
            /// Gets or sets the session inicialization result.
            /// </summary>
            public bool CommonDataInitialized
            {
                get { return this.session.cdInitialized; }
                internal set { this.session.cdInitialized = value; }
            }

            #endregion Properties
        }

        #region Fields

        /// <summary>
        /// These fields are changed only through SessionRestrictedData; until then they hold their
        /// type defaults.
        /// </summary>
        CommonDataState cdState;
        string parentSessionId;
        string cdSessionId;
        string cdOwnerTag;
        bool cdInitialized;

        private string sessionId;
        /// <summary>
        /// Fixed at construction; CD exposes it without the closed check.
        /// </summary>
        bool commonData = false;
        private SessionRestrictedData restrictedData;
        private bool uiAllowed;
        private string ownertag;
        private bool allowExternalModules;

        #endregion Fields
    }

    public class SessionArgs : EventArgs
    {
        private string m_sessionId;
        public string SessionId
        {
            get { return this.m_sessionId; }
        }

        public SessionArgs(string psessionId)
        {
            this.m_sessionId = psessionId;
        }
    }
}
