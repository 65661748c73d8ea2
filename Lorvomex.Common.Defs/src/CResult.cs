namespace Lorvomex.Common.Defs {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Runtime.Serialization;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Lorvomex.Common.Defs.Tracing;
    using FTrace = Lorvomex.Common.Defs.Tracing.FTrace;

    /// <summary>
    /// Klasa wyniku wykonania metody, zawiera stan (sukces, ostrzeżenia, błąd).
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ProgId("LorvomexCOM.CResult.20.0")]
    public class CResult : IResult,
        Lorvomex.Common.Defs.VBAAware.IResult, IComparable, ISerializable, IDisposable {

        /// <summary>
        /// Krótki opis wykonanej operacji
        /// </summary>
        private String m_description;

        /// <summary>
        /// Stan obiektu, określa, czy operacja wykonana została sukcesem, 
        /// czy nie.
        /// </summary>
        private EResultStatus _m_state;
        /// <summary>
        /// Every state change clears resultCheckedOut, so a result read through Success and then
        /// changed again counts as unchecked until Success is read once more.
        /// </summary>
        private EResultStatus m_state { 
            get {
                return _m_state;
            }
            set {
                _m_state = value;
                resultCheckedOut = false;
            }
        }

        /// <summary>
        /// Obiekt, z którego zwraceny jest wynik - wykład
        /// </summary>
        private Object m_source;

        /// <summary>
        /// Tablica dodatkowych danych przechowywanych 
        /// jako rezultat metody
        /// </summary>
        private Dictionary<String, object> m_objects;

        /// <summary>
        /// Tablica wyników podrzędnych
        /// </summary>
        private List<IResult> m_subresults;

        /// <summary>
        /// Tablica wyjątków wygenerowanych w trakcie wykonywania metody
        /// </summary>
        private List<ISCTUserInfo> userInfos;

        /// <summary>
        /// Result nadrzędny
        /// </summary>
        private IResult parent = null;

        /// <summary>
        /// Pełna nazwa interfejsu wyniku.
        /// </summary>
        private static readonly string interfaceFullName = typeof(IResult).FullName;

        // Nie umieszczać nigdy w konstruktorze default bez parametrów!
        private CResult() { }

        /// <summary>
        /// Domyślny konstruktor.
        /// </summary>
        /// <param name="result">Wynik do skopiowania</param>
        public CResult(IResult result) : 
            this(result != null ? result.FinishedOperationDescription : "<brak opisu operacji>") {
            // The chained constructor copies only the description. Append then copies infos, data
            // and subresults, and recomputes state, so a null result yields an empty success.
            Append(result);
        }

        /// <summary>
        /// Domyślny konstruktor, inicjalizuje pozostałe
        /// właściwości wartościami domyślnymi.
        /// </summary>
        public CResult(String description)
            : this(description, (IEnumerable<EVRIVIKWarning>)null) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<EVRIVIKWarning> warnings)
            : this(description, null, warnings, null, null) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, Exception exception)
            : this(description, new Exception[] { exception }) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<Exception> exceptions)
            : this(description, exceptions, null) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<Exception> exceptions, params object[] objects)
            : this(description, null, null, exceptions, objects) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<Exception> exceptions, IEnumerable<object> objects)
            : this(description, null, null, exceptions, objects) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<EVRIVIKWarning> warnings, IEnumerable<Exception> exceptions,
            IEnumerable<object> objects)
            : this(description, null, warnings, exceptions, objects) {
        }

        /// <summary>
        /// Konstruktor, inicjalizuje właściwości wyników poddanymi 
        /// w parametrach metody wartościami.
        /// </summary>
        public CResult(String description, IEnumerable<IResult> subresults,
            IEnumerable<EVRIVIKWarning> warnings, IEnumerable<Exception> exceptions,
            IEnumerable<object> objects)
            : this(description, EResultStatus.success, subresults, warnings, exceptions, objects) {
            // The chained constructor starts from success. This call derives the real state from
            // the warnings, exceptions and subresults that were passed in.
            PrepareState();
        }

        /// CResult Read Only
        /// <summary>
        /// When there is some result chain there should be something more  to check
        /// when some sub tree is not complited (in nonread only state). This is to avoid
        /// situation, when this kind of result is disposed and status cheching will be missed.
        /// </summary>
        private bool resultCheckedOut = false;
        /// <summary>
        /// Guid.Empty means writable; any other value is the key needed to unlock.
        /// </summary>
        private Guid readOnlyKey = Guid.Empty;
        public bool ReadOnly {
            get {
                return readOnlyKey != Guid.Empty;
            }
        }
        /// <summary>
        /// Throws if already read-only. The returned key is the only way to unlock, and
        /// ResetReadOnly ignores any other key without error.
        /// </summary>
        public Guid SetReadOnly() {
            this._CheckNotReadOnly();
            this.readOnlyKey = Guid.NewGuid();
            return this.readOnlyKey;
        }
        public void ResetReadOnly(Guid accessKey) {
            if (this.ReadOnly) {
                if (this.readOnlyKey == accessKey) {
                    this.readOnlyKey = Guid.Empty;
                }
            }
        }
        private void _CheckNotReadOnly() {
            if (this.ReadOnly) {
                throw new ReadOnlyException();
            }
        }

        /// <summary>
        /// Konstruktor zwalniający z tworzenia instancji klasy 
        /// jako wycinka kodu kilkukrotnie powtarzającego się w 
        /// nadkonstruktorach.
        /// </summary>
        public CResult(String description, EResultStatus state,
            IEnumerable<IResult> subresults,
            IEnumerable<EVRIVIKWarning> warnings, IEnumerable<Exception> exceptions,
            IEnumerable<object> objects) {
            this.m_description = description;
            this.m_state = state;
            this.userInfos = new List<ISCTUserInfo>();

            List<Exception> listExceptions = new List<Exception>();
            if (exceptions != null) {
                listExceptions.AddRange(exceptions);
            }
            if (warnings != null) {
                foreach (EVRIVIKWarning w in warnings) {
                    listExceptions.Add(w);
                }
            }
            if (listExceptions.Count > 0) {
                this.userInfos.Add(new EVRIVIKUserInfo(String.Empty, listExceptions));
            }

            this.m_objects = new Dictionary<String, object>();
            if (objects != null) {
                foreach (object o in objects) {
                    // Each unnamed object gets a fresh GUID key so that several objects never
                    // collide. They can be read back only by enumerating ResultData.
                    this.m_objects.Add(Guid.NewGuid().ToString(), o);
                }
            }

            // This list is replaced by a copy when subresults are given. Parent is not set on
            // those subresults, unlike with AddSubResults.
            this.m_subresults = new List<IResult>(4);
            if (subresults != null) {
                this.m_subresults = new List<IResult>(subresults);
            }
        }

        /// <summary>
        /// Wynik nadrzędny (jeżeli istnieje).
        /// </summary>
        public IResult Parent {
            private get {
                return this.parent;
            }
            set {
                _CheckNotReadOnly();
                // Parent can be set only once. Assigning null is silently ignored, so a rooted
                // result can never be detached.
                if (value != null) {
                    if (this.parent != null) {
                        throw new EVRIVIKResultAlreadyRootedException();
                    }
                    this.parent = value;
                }
            }
        }

        /// <summary>
        /// Tworzy wynik bez opisu operacji (opis jak przy konstrukcji z pustego wyniku).
        /// </summary>
        public static CResult New() {
            return new CResult((IResult)null);
        }

        /// <summary>
        /// Umożliwia tworzenie stworzenia i inicjalizację obiektu z pomocą 
        /// formatowania jednowierszowego opisu błędu.
        /// </summary>
        /// <param name="description">Opis jednolinijkowy zastosowany w obiekcie.</param>
        /// <param name="args">Argument formatujące 'description'.</param>
        public static CResult New(String description, params object[] args) {
            if (args.Length == 0) {
                return new CResult(description);
            } else {
                return new CResult(EVRIVIKUtility.FormatString(description, args));
            }
        }

        /// <summary>
        /// Sprawdza, czy wynik zawiera informacje dla użytkownika.
        /// </summary>
        /// <returns>True - gdy istnieją informacje.</returns>
        private bool HasInfos() {
            foreach (ISCTUserInfo u in this.userInfos) {
                if (!String.IsNullOrEmpty(u.UserInfo)) {
                    return true;
                }
            }
            return false;
        }

        private static Boolean HasExceptions(IResult res) {
            // Sprawdzamy błędy w bieżącym wyniku.
            foreach (ISCTUserInfo u in res.EVRIVIKUserInfos) {
                if (u.HasExceptions) {
                    // Jeżeli w tablicy wystąpił nie EVRIVIKWarning, to wynikiem 
                    // operacji jest błąd.
                    return true;
                }
            }

            // Sprawdzamy błędy w podrzędnych wynikach.
            foreach (IResult r in res.Subresults) {
                if (HasExceptions(r)) {
                    return true;
                }
            }
            return false;
        }
        private Boolean HasExceptions() {
            return HasExceptions(this);
        }
        private static Boolean HasWarnings(IResult res) {
            // Sprawdzamy wyjątki w bieżącym wyniku.
            foreach (ISCTUserInfo u in res.EVRIVIKUserInfos) {
                if (u.HasWarnings) {
                    // Jeżeli w tablicy wystąpił EVRIVIKWarning, to wynikiem 
                    // operacji jest ostrzeżenie.
                    return true;
                }
            }

            // Sprawdzamy wyjątki w podrzędnych wynikach.
            foreach (IResult r in res.Subresults) {
                if (HasWarnings(r)) {
                    return true;
                }
            }
            return false;
        }
        private Boolean HasWarnings() {
            return HasWarnings((IResult)this);
        }
        /// <summary>
        /// Recomputes the state from the whole tree. Priority is error, then warning, then success,
        /// and then it is raised to the worst subresult state. The comparisons rely on the enum
        /// order success &lt; warning &lt; error &lt; failure. A failure is sticky: once set, this
        /// method never lowers it, even after errors are removed.
        /// </summary>
        public void PrepareState() {

            // Ustawienie stanu nie jest potrzebne, jeżeli stan jest "krzytyczny" 
            // (i tak będzie krytyczny, bo obowiązuje zasada: 
            //  jedna ważka gałąź wyniku implikuję group błąd).
            if (this.m_state == EResultStatus.failure) {
                return;
            }

            // Sprawdzamy, czy w bieżącym wyniku nie wystąpiły błędy.
            if (this.HasExceptions()) {
                this.m_state = EResultStatus.error;
            }

            // Sprawdzamy, czy w bieżącym wyniku nie wystąpiły ostrzeżenia.
            else if (this.HasWarnings()) {
                this.m_state = EResultStatus.warning;
            }

            // Jeżeli nie, to stan bieżącego wyniku jest powodzeniem.
            else {
                this.m_state = EResultStatus.success;
            }

            // Sprawdzamy, czy wystąpiły błędy gdzieś w strukturze
            // podrzędnej bieżącego wyniku.
            if (this.m_state < EResultStatus.error) {
                foreach (IResult r in this.m_subresults) {
                    if (r.State > this.m_state) {
                        this.m_state = r.State;
                    }
                    // Failure is the highest value, so no later subresult can raise the state
                    // further.
                    if (this.m_state == EResultStatus.failure) {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Dodaje błąd do wyniku.
        /// </summary>
        /// <param name="exception">Wyjątek stanowiący błąd.</param>
        public CResult Add(Exception exception) {
            return this.Add(exception, true);
        }

        // Nie używać poza Symfonii.Common.Defs (używa addExceptionToInfos).
        internal CResult Add(Exception exception, Boolean trace) {
            return this.Add(exception, trace, true);
        }
        // Nie używać poza Symfonii.Common.Defs (używa addExceptionToInfos).
        internal CResult Add(Exception exception, Boolean trace, Boolean addExceptionToInfos) {
            _CheckNotReadOnly();
            if (exception == null) {
                return this;
            }
            // Once this result hangs under a parent, its own state may no longer change directly,
            // because the parent's state was computed from it.
            if (this.Parent != null) {
                throw new EVRIVIKResultStateChangeLockedException();
            }

            try {
                EVRIVIKException scEx = exception as EVRIVIKException;

                // A null TargetSite means the exception was never thrown, only constructed. Its
                // call stack is captured here so the place of origin is not lost. Plain exceptions
                // always get it; EVRIVIK exceptions get it only when they are Traceable.
                if (exception.TargetSite == null) {
                    bool needCallerInfo = false;
                    if (scEx != null) {
                        needCallerInfo = scEx.Traceable;
                    } else {
                        // Każdy zwykły wyjątek nie staje się zwykłym wyjątkiem, chyba że go złapiemy...
                        // i tu go złapaliśmy
                        needCallerInfo = true;
                    }
                    if (needCallerInfo) {
                        CallerInfo ci = new CallerInfo(0);
                        // Data.Add throws on a duplicate key. The check keeps a second Add of the
                        // same exception from landing in the outer catch and forcing failure.
                        if (!exception.Data.Contains("CallerInfo")) {
                            exception.Data.Add("CallerInfo", ci.Callstack());
                        }
                    }
                }

                // Następujące warunki bezpośrednio sterują stanem wyniku.
                try {
                    if (exception is EVRIVIKWarning) {
                        // Wprowadzamy wyjątek typu EVRIVIKWarning do 
                        // wewnętrznych struktur danych obiektu.
                        if (addExceptionToInfos) {
                            this.userInfos.Add(new EVRIVIKUserInfo(exception));
                        }
                        
                        // scEx is non-null here only if EVRIVIKWarning derives from EVRIVIKException; the
                        // same holds for EVRIVIKCriticalException below.
                        if (trace && scEx.Traceable) {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Verbose, scEx.EventId, EVRIVIKUtility.FormatString("Warning catched by CResult: '{0}'", exception.Message), this);
                        }
                    } else if (exception is EVRIVIKCriticalException) {
                        // Wprowadzamy wyjątek "critical" do 
                        // wewnętrznych struktur danych obiektu.
                        if (addExceptionToInfos) {
                            this.userInfos.Add(new EVRIVIKUserInfo(exception));
                        }
                        if (trace && scEx.Traceable) {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Critical, scEx.EventId, EVRIVIKUtility.FormatString("Critical catched by CResult: '{0}'", exception.Message), this);
                        }
                    } else if (scEx != null) {
                        // Wprowadzamy wyjątek typu Exception do 
                        // wewnętrznych struktur danych obiektu.
                        if (exception is BadResultException) {
                            // jeżeli to BadResultException nie dodajemy do listy, lecz
                            // doczepiamy result z jego wnętrza, chyba że jest to próba dodania
                            // samego siebie
                            BadResultException brEx = exception as BadResultException;
                            if ((brEx.Result != this) && (brEx.Result != null)) {
                                AddSubResults(brEx.Result);
                            }

                        } else {
                            if (addExceptionToInfos) {
                                this.userInfos.Add(new EVRIVIKUserInfo(exception));
                            }
                        }
                        if (trace && scEx.Traceable) {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Error, scEx.EventId, EVRIVIKUtility.FormatString("Error catched by CResult: '{0}'", exception.Message), this);
                        }
                    } else {
                        // The wrapper is used only to get an EventId for tracing. The original
                        // exception, not the wrapper, is the one stored in userInfos.
                        EVRIVIKException wrapped = new EVRIVIKWrapException(exception);
                        wrapped.Source = exception.Source; // assign thrown Exception's Source
                        
                        if (addExceptionToInfos) {
                            this.userInfos.Add(new EVRIVIKUserInfo(exception));
                        }
                        if (trace) {
                            FTrace.TraceEvent(EVRIVIKTraceEventType.Error, wrapped.EventId,
                                            EVRIVIKUtility.FormatString("Error catched by CResult: '{0}'", exception.Message), this);
                        }
                    }
                } finally {
                    // Runs even when storing or tracing throws, so State always reflects what was
                    // added before the session is told about the failed result.
                    this.PrepareState();

                    // #623351: aktywny menedżer sesji obsługuje przypadki CResult.Add(exception) 
                    // i sam informuje gwarancyjnie transakcję.
                    if (FCommonServer.CurrentSessionOpened) {
                        FCore.HandleFailedResult(exception, this);
                    }
                }
            } catch {
                // Błąd podczas 'Add exception'
                this.m_state = EResultStatus.failure;
                this.userInfos.Add(new EVRIVIKUserInfo(exception));
            }
            return this;
        }

        /// <summary>
        /// Metoda umożliwia dodawanie do wyniku obiektu z informacją o operacji - tak,
        /// jak dodaje ostrzeżenia lub błędy.
        /// </summary>
        /// <param name="ui">Informacja o operacji.</param>
        public CResult Add(EVRIVIKUserInfo ui) {
            _CheckNotReadOnly();
            if (ui != null) {

                this.userInfos.Add(ui);
                if (ui.Relations != null) {
                    foreach (Exception e in ui.Relations) {
                        this.Add(e, true, false);
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Obsolete!
        /// </summary>
        [Obsolete("Proszę używać metody Add(EVRIVIKUserInfo ui)")]
        [ObsoleteFrom("11.0.1.0")]
        public CResult AddInfo(EVRIVIKUserInfo ui) {
            return this.Add(ui);
        }
        /// <summary>
        /// Umożliwia dodanie informacji o operacji, które zawierają 
        /// zdanie wyjaśniające.
        /// </summary>
        /// <param name="info">Informacja o operacji.</param>
        /// <param name="formatParams">Opcjonalne pararametry formatujące para-
        /// metr pierwszy.</param>
        public CResult AddInfo(String info, params object[] formatParams) {
            _CheckNotReadOnly();

            String s = EVRIVIKUtility.FormatString(info, formatParams);

            bool alreadyPresent = false;
            List<ISCTUserInfo> relationlessItemsToRemove = new List<ISCTUserInfo>();
            // Dedup is by exact formatted text. An identical message is not added twice. Infos
            // with empty text, which hold only exceptions, are merged into the new text info so
            // their relations stay attached to a readable message.
            foreach (ISCTUserInfo ui in this.userInfos) {
                if (ui.UserInfo == s) {
                    alreadyPresent = true;
                    // break stops the scan early. Empty infos after the match are not collected,
                    // but nothing is removed in that case anyway.
                    break;
                } else if (String.IsNullOrEmpty(ui.UserInfo)) {
                    relationlessItemsToRemove.Add(ui);
                }
            }
            if (!alreadyPresent) {
                if (relationlessItemsToRemove.Count > 0) {
                    List<Exception> relations = new List<Exception>();
                    foreach (ISCTUserInfo item in relationlessItemsToRemove) {
                        if (item.Relations != null) {
                            relations.AddRange(item.Relations);
                        }
                        this.userInfos.Remove(item);
                    }
                    EVRIVIKUserInfo nui = new EVRIVIKUserInfo(s, relations);
                    this.userInfos.Add(nui);
                } else {
                    this.userInfos.Add(new EVRIVIKUserInfo(s));
                }
            }

            return this;
        }

        /// <summary>
        /// Dodaje informację tekstową do wyniku jeśli  w wyniku nie ma istniejących informacji.
        /// </summary>
        /// <param name="info">Informacja.</param>
        /// <param name="formatParams">Parametry formatujące.</param>
        public CResult AddInfoIfNotExistInCurrent(String info, params object[] formatParams) {
            _CheckNotReadOnly();
            bool ifNotExist = true;
            foreach (ISCTUserInfo ui in this.userInfos) {
                // Only infos in this result count. Subresults are not consulted, unlike
                // AddInfoIfNotExist, which uses GetUsersInfos and so also sees subresult texts and
                // exception messages.
                if (!String.IsNullOrEmpty(ui.UserInfo)) {
                    ifNotExist = false;
                }
            }
            if (ifNotExist) {
                this.AddInfo(info, formatParams);
            }
            return this;
        }

        /// <summary>
        /// Dodaje informację tekstową do wyniku jeśli  w wyniku nie ma istniejących informacji.
        /// Metoda o tej samej nazwie co AddInfoIfNotExistsInCurrent ale pobiera parametry również  z wcześniejszych informacji
        /// </summary>
        /// <param name="info">Informacja.</param>
        /// <param name="formatParams">Parametry formatujące.</param>
        public CResult AddInfoIfNotExist(String info, params object[] formatParams) {
            _CheckNotReadOnly();
            if (this.GetUsersInfos().Length < 1) {
                this.AddInfo(info, formatParams);
            }
            return this;
        }

        /// <summary>
        /// Metoda zwracająca dowolny obiekt, dodany do wyniku metody,
        /// w fomacie pliku binarnego.
        /// </summary>
        /// <param name="data">Obiekt do dodania.</param>
        public CResult Add(Object data) {
            return this.Add(CResult.DefaultKey, data);
        }

        /// <summary>
        /// Metoda zwracająca dowolny obiekt, dodany do wyniku metody,
        /// w fomacie pliku binarnego.
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <param name="data">Obiekt do dodania.</param>
        public CResult Add(String key, Object data) {
            _CheckNotReadOnly();
            // An existing key is overwritten, so the last value stored under a key wins.
            // Add(Object) always uses DefaultKey and therefore replaces the previous default
            // object.
            if (!this.m_objects.ContainsKey(key)) {
                this.m_objects.Add(key, data);
            } else {
                this.m_objects[key] = data;
            }
            return this;
        }

        /// <summary>
        /// Do not use! Wrapping tool for old VBA code
        /// </summary>
        public CResult AddAndVerify(IResult result) {
            this.Add(result);
            return this.Verify();
        }

        /// <summary>
        /// Do not use! Wrapping tool for old VBA code
        /// </summary>
        public CResult AddAndVerify(Exception exceptionOrWarning) {
            this.Add(exceptionOrWarning);
            return this.Verify();
        }

        /// <summary>
        /// Do not use! Wrapping tool for old VBA code
        /// </summary>
        public CResult CheckAndVerify(IResult result) {
            this.Check(result);
            return this.Verify();
        }
        
        /// <summary>
        /// Do not use! Wrapping tool for old VBA code
        /// </summary>
        public CResult Verify() {
            EVRIVIKUtility.Verify(this);
            return this;
        }

        /// <summary>
        /// Metoda dodaje do wyniku inny wynik działania metody.
        /// </summary>
        /// <param name="result">Wynik do dodania.</param>
        public CResult Add(IResult result) {
            _CheckNotReadOnly();
            this.AddSubResults(result);
            return this;
        }

        /// <summary>
        /// Właściwość umożliwiająca dostęp do informacji o operacji, po filtrowane są
        /// informacje, zamieszczone również w podrzędnych wynikach.
        /// </summary>
        [ComVisible(false)]
        public List<ISCTUserInfo> EVRIVIKUserInfos {
            get {
                return this.userInfos;
            }
        }

        /// <summary>
        /// Ta metoda ma charakter przeciwny do Add(IResult result). W odróżnieniu 
        /// od Add, scala bezpośrednio wyniki, ustawiając anzazem nadrzędny 
        /// i podrzędne w atrybutach.
        /// Umożliwia ona połączenie stanu dwu wyników.
        /// </summary>
        /// <param name="result">Stan</param>
        public CResult Append(IResult result) {
            _CheckNotReadOnly();
            if (result != null) {
                foreach (ISCTUserInfo ui in result.EVRIVIKUserInfos) {
                    this.userInfos.Add(new EVRIVIKUserInfo(ui));
                }
                this.MergeResultData(result);
                this.m_subresults.AddRange(result.Subresults);

                this.PrepareState();
            }
            return this;
        }

        /// <summary>
        /// Metoda akceptuje inny wynik (result jest zaliczony do wyników 
        /// pomyślnych operacji), ale przerzuca informacje o wszelkich błędach 
        /// jako informacje o tym obiekcie.
        /// oczywiście jeżeli w wyniku nie ma fatalnego błędu
        /// </summary>
        /// <para>Wynik do akceptacji</para>
        public CResult Check(IResult result) {
            return this.Accept(result);
        }
        /// <summary>
        /// Data is always merged. The result becomes a child only when it is not success, so
        /// successful results leave no trace in the tree besides their data.
        /// </summary>
        public CResult Accept(IResult result) {
            _CheckNotReadOnly();
            if (result != null) {
                this.MergeResultData(result);
                if (result.State != EResultStatus.success) {
                    this.AddSubResults(result);
                }
            }
            return this;
        }

        /// <summary>
        /// Builds a copy of a through the copy constructor and leaves a unchanged, but b gets
        /// rooted under the copy. Adding the same b to two sums throws
        /// EVRIVIKResultAlreadyRootedException.
        /// </summary>
        public static CResult operator +(CResult a, IResult b) {
            CResult rslt = new CResult(a);
            rslt.AddSubResults(b);
            return rslt;
        }

        private void AddSubResults(IResult result) {
            // A self-reference check only. Indirect cycles through deeper subresults are not
            // detected and would make the recursive walks loop.
            if ((!Object.ReferenceEquals(result, this)) && (result != null)) { // < It's hot fix, while there is no better solution
                // Throws if result already has a parent, and before it is added to the list, so a
                // failed attach leaves this result unchanged.
                result.Parent = this;
                this.m_subresults.Add(result);
                this.PrepareState();
            }
        }

        private void MergeResultData(IResult result) {
            if (result == null) {
                return;
            }

            // Goes through Add(key, value), so on matching keys the incoming data overwrites this
            // result's data.
            foreach (var data in result.ResultData) {
                this.Add(data.Key, data.Value);
            }
        }

        /// <summary>
        /// Ustawia stan obiektu - jako krytyczny.
        /// </summary>
        public void SetFailure() {
            _CheckNotReadOnly();
            if (this.Parent != null) {
                throw new EVRIVIKResultStateChangeLockedException();
            }
            this.m_state = EResultStatus.failure;
        }

        /// <summary>
        /// Operator umożliwiający na "kompresję bieżącego wyniku do stanu" 
        /// w przypadku stanu powodzenia.
        /// </summary>
        public static implicit operator bool(CResult result) {
            return result.Success;
        }

        /// <summary>
        /// Zwraca wyniki podrzędne - uogólnienie obsługę pod-wyników w 
        /// wielopoziomowej hierarchii lista-wyników.
        /// </summary>
        public List<IResult> Subresults {
            get {
                // While read-only, callers get a copy so they cannot change the tree. When
                // writable, the live list is returned and outside changes skip PrepareState.
                return this.ReadOnly ? new List<IResult>(this.m_subresults) : this.m_subresults;
            }
        }

        /// <summary>
        /// Waliduje wszystkie infomacje (wyjątki) przechowane przez obiekty.
        /// </summary>
        /// <returns>True w przypadku powodzenia (brak błędu krytycznego.</returns>
        public bool Success {
            get {
                // The getter records that someone has inspected the outcome; any later state
                // change clears the flag again.
                resultCheckedOut = true;
                return m_state < EResultStatus.error;
            }
        }

        /// <summary>
        /// Mnemonik.
        /// </summary>
        public bool Error {
            get {
                return !Success;
            }
        }

        /// <summary>
        /// Stan wyniku, definiuje wynik jako sukces, warning, lub błąd.
        /// </summary>
        public EResultStatus State {
            get {
                return this.m_state;
            }
        }

        /// <summary>
        /// Źródło, która wymusiła (wygenerowała) wynik.
        /// </summary>
        public Object Source {
            get {
                return this.m_source;
            }
        }

        /// <summary>
        /// Zwraca wektor ostrzeżeń powstałych podczas wykonywania metody.
        /// </summary>
        public EVRIVIKWarning[] Warnings {
            get {
                List<EVRIVIKWarning> result =
                new List<EVRIVIKWarning>();
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (e is EVRIVIKWarning) {
                                result.Add(e as EVRIVIKWarning);
                            }
                        }
                    }
                }
                return result.ToArray();
            }
        }

        public Exception[] Exceptions {
            get {
                List<Exception> result =
                new List<Exception>();
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (!(e is EVRIVIKWarning)) {
                                result.Add(e);
                            }
                        }
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Opis zakończonej operacji
        /// </summary>
        public String FinishedOperationDescription {
            get {
                return this.m_description;
            }
            internal set {
                this.m_description = value;
            }
        }

        /// <summary>
        /// Właściwość umożliwiająca dostęp do informacji przesłane 
        /// do wyniku metody poprzez metody Add().
        /// </summary>
        [ComVisible(false)]
        public Dictionary<String, object> ResultData {
            get {
                // Same rule as Subresults: a copy while read-only, the live dictionary otherwise.
                return this.ReadOnly ? new Dictionary<string, object>(this.m_objects) : this.m_objects;
            }
        }

        /// <summary>
        /// Metoda sprawdzająca, czy wykonywanie metod spowodowało wystąpienie błędu.
        /// </summary>
        /// <param name="withSubclasses">Parametr decyduje o tym, czy wymagana jest ścisła zgodność typów, czy wystarczy, aby typ błędu dziedziczył po jednym z typów podanych jako parametr exceptionTypes.</param>
        /// <param name="exceptionTypes">Tablica zawierają oczekiwane typy błędów sprawdzane w czasie wykonywania metody. Jeżeli nie zostanie podana żadna wartość, metoda wykonuje sprawdzenia na wszystkich wyjątkach.</param>
        public bool HasErrors(bool withSubclasses, params Type[] exceptionTypes) {
            // With types given, warnings are skipped and a match is an exact type or, if
            // withSubclasses, a strict subclass. With no types, the recursive HasExceptions covers
            // the whole tree, so the subresult loop below only repeats that check.
            if (exceptionTypes.Length > 0) {
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (!(e is EVRIVIKWarning)) {
                                if (withSubclasses) {
                                    foreach (Type t in exceptionTypes) {
                                        if (e.GetType().IsSubclassOf(t)) {
                                            return true;
                                        }
                                    }
                                }
                                foreach (Type t in exceptionTypes) {
                                    if (e.GetType() == t) {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            } else if (this.HasExceptions()) {
                return true;
            }
            foreach (IResult r in this.m_subresults) {
                if (r.HasErrors(withSubclasses, exceptionTypes)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda sprawdzająca, czy wykonywanie metod spowodowało wystąpienie ostrzeżenia.
        /// </summary>
        /// <param name="withSubclasses">Parametr decyduje o tym, czy wymagana jest ścisła zgodność typów, czy wystarczy, aby typ ostrzeżenia dziedziczył po jednym z typów podanych jako parametr exceptionTypes.</param>
        /// <param name="warningTypes">Tablica zawierają oczekiwane typy ostrzeżeń sprawdzane w czasie wykonywania metody. Jeżeli nie zostanie podana żadna wartość, metoda wykonuje sprawdzenia na wszystkich ostrzeżeniach.</param>
        public bool HasWarnings(bool withSubclasses, params Type[] warningTypes) {
            if (warningTypes.Length > 0) {
                foreach (ISCTUserInfo ui in this.userInfos) {
                    // Unlike HasErrors, Relations is not null-checked here, so an info without
                    // relations throws NullReferenceException.
                    foreach (Exception e in ui.Relations) {
                        if (e is EVRIVIKWarning) {
                            if (withSubclasses) {
                                foreach (Type t in warningTypes) {
                                    if (e.GetType().IsSubclassOf(t)) {
                                        return true;
                                    }
                                }
                            }
                            foreach (Type t in warningTypes) {
                                if (e.GetType() == t) {
                                    return true;
                                }
                            }
                        }
                    }
                }
            } else if (this.HasWarnings()) {
                return true;
            }
            foreach (IResult r in this.m_subresults) {
                if (r.HasWarnings(withSubclasses, warningTypes)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zwraca informacje o wyniku metody wykonywanej operacji.
        /// </summary>
        public string[] UsersInfos {
            get {
                List<string> result = new List<string>();
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (!String.IsNullOrEmpty(ui.UserInfo)) {
                        result.Add(ui.UserInfo);
                    } else if ((ui.Relations != null) && (ui.Relations.Count > 0)) {
                        result.Add(ui.Relations[0].Message);
                    }
                }


                if (result.Count > 0) {
                    return result.ToArray();
                } else {
                    return this.GetNotDuplicatedWrnOrErrInfos();
                }
            }
        }

        Lorvomex.Common.Defs.VBAAware.IResult Lorvomex.Common.Defs.VBAAware.IResult.Parent {
            set {
                this.Parent = (IResult)value;
            }
        }

        List<Lorvomex.Common.Defs.VBAAware.IResult> Lorvomex.Common.Defs.VBAAware.IResult.Subresults {
            get {
                return new List<Lorvomex.Common.Defs.VBAAware.IResult>(this.Subresults.Select<IResult, Lorvomex.Common.Defs.VBAAware.IResult>(s => s));
            }
        }

        /// <summary>
        /// Wszystkie informacje zostaną pobrane z wyniku oraz z podrzędnych wyników - informacje
        /// zostaną poprzedzone spacją.
        /// </summary>
        /// <returns>Wszystkie informacje</returns>
        public string[] GetUsersInfos() {
            return this.GetUsersInfos(" ");
        }

        /// <summary>
        /// Czyści wszystkie informacje (tak jakby metoda nie wykonywała się).
        /// </summary>
        public void ClearUsersInfos() {
            _CheckNotReadOnly();
            // Clears only text, so infos and exceptions stay and State is unchanged. The cast to
            // EVRIVIKUserInfo throws if some other ISCTUserInfo implementation is stored.
            foreach (EVRIVIKUserInfo sui in this.userInfos) {
                sui.UserInfo = String.Empty;
            }
            foreach (IResult r in this.m_subresults) {
                r.ClearUsersInfos();
            }
        }

        /// <summary>
        ///     Pobiera informacje wyjątków z wyniku oraz z wyników podrzędnych, pomniejszone o powtórzenia danego opisu.
        /// </summary>
        /// <returns>
        ///     Informacje z wyijątków
        /// </returns>
        private string[] GetNotDuplicatedWrnOrErrInfos() {
            List<string> message = new List<string>();
            string[] result;

            // Only the category matching this result's own state is listed, so a warning-state
            // result shows warnings but not errors, and failure or success shows nothing.
            if (this.m_state == EResultStatus.error) {
                foreach (Exception e in this.Exceptions) {
                    string msg = e.Message;
                    if (!message.Contains(msg)) {
                        message.Add(msg);
                    }
                }
            }

            if (this.m_state == EResultStatus.warning) {
                foreach (EVRIVIKWarning w in this.Warnings) {
                    string msg = w.Message;
                    if (!message.Contains(msg)) {
                        message.Add(msg);
                    }
                }
            }

            result = message.ToArray();

            return result;
        }

        /// <summary>
        /// Wszystkie informacje zostaną pobrane z wyniku oraz z podrzędnych wyników - informacje
        /// zostaną rozdzielone przez wskazany ciąg znaków.
        /// </summary>
        /// <param name="separator">Ciąg znaków rozdzielających informację</param>
        /// <returns>Wszystkie informacje</returns>
        public string[] GetUsersInfos(string separator) {
            List<string> result = new List<string>();
            List<string> res = new List<string>();
            List<string> message = new List<string>();

            foreach (ISCTUserInfo sui in this.userInfos) {
                if (!String.IsNullOrEmpty(sui.UserInfo)) {
                    message.Add(sui.UserInfo);
                }
            }

            if (message.Count > 0) {
                foreach (string msg in message) {
                    if (!res.Contains(msg)) {
                        res.Add(msg);
                    }
                }
            } else {
                // Falls back to exception messages when no text info exists, for example a single
                // plain Exception added via Add.
                res.AddRange(this.GetNotDuplicatedWrnOrErrInfos());
            }

            foreach (IResult r in this.m_subresults) {
                // Subresult texts are requested with an empty separator so they are not prefixed
                // twice. The separator is applied once at the end to every entry. Duplicates
                // across the tree are dropped, keeping the first occurrence.
                string[] inf = r.GetUsersInfos("");
                foreach (string ir in inf) {
                    if (!res.Contains(ir)) {
                        res.Add(ir);
                    }
                }
            }
            foreach (string s in res) {
                result.Add(separator + s);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Zwraca tablicę wyjątków zgodnych z typem T bez instancji dziedzących! 
        /// </summary>
        /// <typeparam name="T">Typ wyjątków do zwrócenia</typeparam>
        /// <returns>Tablica wyjątków</returns>
        [ComVisible(false)]
        public T[] GetErrors<T>(Boolean withSubclasses) where T : class {

            List<T> result = new List<T>();
            foreach (ISCTUserInfo ui in this.userInfos) {
                if (ui.Relations != null) {
                    foreach (Exception e in ui.Relations) {
                        // Both branches use as or is, so derived types are included either way,
                        // contrary to the summary. Warnings are included too when T allows them.
                        if (withSubclasses) {
                            if ((e as T) != null) {
                                result.Add(e as T);
                            }
                        } else if (e is T) {
                            result.Add(e as T);
                        }
                    }
                }
            }
            foreach (IResult r in this.m_subresults) {
                result.AddRange(r.GetErrors<T>(withSubclasses));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Pobiera tablicę wszystkich wyjątków wygenerowanych w wyniku.
        /// </summary>
        /// <param name="withSubclasses">Parametr decyduje o tym, czy typy wyników muszą się zgadzać, czy wystarczy, aby
        /// typ wyniku dziedziczył po którymś z typów wskazanych w parametrze exceptionTypes.</param>
        /// <param name="exceptionTypes">Tablica wyjątków które należy odfiltrować z wyniku. Jeżeli wskazana wartość
        /// jest pustą tablicą, metoda zwraca wszystkie wyjątki.</param>
        public Exception[] GetErrors(Boolean withSubclasses, params Type[] exceptionTypes) {
            List<Exception> result = new List<Exception>();
            if (exceptionTypes.Length > 0) {
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (!(e is EVRIVIKWarning)) {
                                foreach (Type t in exceptionTypes) {
                                    // A type listed twice returns the same exception twice. A
                                    // subclass match adds it once per matching type.
                                    if (withSubclasses && e.GetType().IsSubclassOf(t)) {
                                        result.Add(e);
                                    } else if (e.GetType() == t) {
                                        result.Add(e);
                                    }
                                }
                            }
                        }
                    }
                }
            } else {
                List<Exception> ex = new List<Exception>();
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (!(e is EVRIVIKWarning)) {
                                ex.Add(e);
                            }
                        }
                    }
                }
                result.AddRange(ex);
            }
            foreach (IResult r in this.m_subresults) {
                result.AddRange(r.GetErrors(withSubclasses, exceptionTypes));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Pobiera tablicę wszystkich ostrzeżeń wygenerowanych w wyniku.
        /// </summary>
        /// <param name="withSubclasses">Parametr decyduje o tym, czy typy wyników muszą się zgadzać, czy wystarczy, aby
        /// typ wyniku dziedziczył po którymś z typów wskazanych w parametrze warningTypes.</param>
        /// <param name="warningTypes">Tablica wyjątków które należy odfiltrować z wyniku. Jeżeli wskazana wartość
        /// jest pustą tablicą, metoda zwraca wszystkie ostrzeżenia.</param>
        public EVRIVIKWarning[] GetWarnings(Boolean withSubclasses, params Type[] warningTypes) {
            List<EVRIVIKWarning> result = new List<EVRIVIKWarning>();
            if (warningTypes.Length > 0) {
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (e is EVRIVIKWarning) {
                                foreach (Type t in warningTypes) {
                                    if (withSubclasses && e.GetType().IsSubclassOf(t)) {
                                        result.Add(e as EVRIVIKWarning);
                                    } else if (e.GetType() == t) {
                                        result.Add(e as EVRIVIKWarning);
                                    }
                                }
                            }
                        }
                    }
                }
            } else {
                List<EVRIVIKWarning> wrn = new List<EVRIVIKWarning>();
                foreach (ISCTUserInfo ui in this.userInfos) {
                    if (ui.Relations != null) {
                        foreach (Exception e in ui.Relations) {
                            if (e is EVRIVIKWarning) {
                                wrn.Add(e as EVRIVIKWarning);
                            }
                        }
                    }
                }
                result.AddRange(wrn);
            }

            foreach (IResult r in this.m_subresults) {
                result.AddRange(r.GetWarnings(withSubclasses, warningTypes));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Metoda umożliwia "odkręcenie" skutków instrukcji AddInfo() i AddWarning()
        /// </summary>
        public bool RemoveError(params Exception[] exceptions) {
            _CheckNotReadOnly();
            bool result = false;
            foreach (ISCTUserInfo ui in this.userInfos) {
                foreach (Exception toRemove in exceptions) {
                    // Removes by reference from Relations only. An info emptied this way stays in
                    // the list, and State is recomputed once at the end, except that failure
                    // stays.
                    if (ui.Relations != null && ui.Relations.Remove(toRemove)) {
                        result = true;
                    }
                }
            }
            foreach (IResult r in this.m_subresults) {
                if (r.RemoveError(exceptions)) {
                    result = true;
                }
            }
            PrepareState();
            return result;
        }

        /// <summary>
        /// Removeds exception defined in the parameter list if it exists in
        /// the results tree structure.
        /// </summary>
        /// <param name="ex">Exceptions to be removed visible in results (exceptions are not removed from subresults).</param>
        public bool RemoveWarning(params EVRIVIKWarning[] ex) {
            _CheckNotReadOnly();
            bool result = false;
            foreach (ISCTUserInfo ui in this.userInfos) {
                foreach (EVRIVIKWarning toRemove in ex) {
                    if (ui.Relations != null && ui.Relations.Remove(toRemove)) {
                        result = true;
                        // PrepareState runs once for each removed warning. Subresults are skipped
                        // once result is true because of the || short-circuit.
                        PrepareState();
                    }
                }
            }
            foreach (IResult r in this.m_subresults) {
                result = result || r.RemoveWarning(ex);
            }
            return result;
        }

        /// <summary>
        /// Removeds exception defined in the parameter list if it exists in
        /// the results tree structure.
        /// </summary>
        /// <param name="warnings">Exceptions to be removed visible in results (exceptions are not removed from subresults).</param>
        public void RemoveWarnings(params EVRIVIKWarning[] warnings) {
            foreach (EVRIVIKWarning w in warnings) {
                this.RemoveWarning(w);
            }
        }

        /// <summary>
        /// Every instance compares equal, so sorting leaves results in an arbitrary order.
        /// </summary>
        [ComVisible(false)]
        public int CompareTo(object obj) {
            return 0;
        }

        /// <summary>
        /// Klucz do umieszczania wpisów do treei
        /// </summary>
        public const String DefaultKey = "Default";

        public override string ToString() {
            return this.ToString(true, true);
        }

        /// <summary>
        /// Wyświetla jednoliniowy opis wyniku wraz z informacją o tym 
        /// czy jest to błąd, ostrzeżenie, błąd krytyczny.
        /// </summary>
        public String ToStringShort() {
            return this.ToString(false, false);
        }

        /// <summary>
        /// Umożliwia wypisanie jednoliniowy informacji o wyniku.
        /// </summary>
        /// <param name="appendStateInfo">Określa, czy dodać informację o typie wyniku 
        /// (błąd, ostrzeżenie, informacja).</param>
        /// <param name="appendDescription">Określa, czy dodać opis wyniku, który na tyto 
        /// został przekazany przez autora podczas inicjalizowania zmiennej.</param>
        public String ToString(bool appendStateInfo, bool appendDescription) {
            return ToString(appendStateInfo, appendDescription, false);
        }

        /// <summary>
        /// Umożliwia wypisanie jednoliniowy informacji o wyniku.
        /// </summary>
        /// <param name="appendStateInfo">Określa, czy dodać informację o typie wyniku 
        /// (błąd, ostrzeżenie, informacja).</param>
        /// <param name="appendDescription">Określa, czy dodać opis wyniku, który na tyto 
        /// został przekazany przez autora podczas inicjalizowania zmiennej.</param>
        /// <param name="appendCallStack">Określa, czy dodać stos wywołań.</param>
        public String ToString(Boolean appendStateInfo, Boolean appendDescription, Boolean appendCallStack) {
            StringBuilder resStr = new StringBuilder();
            // A success prints only the fixed text and the description, ignoring any infos or
            // data.
            if (this.State == EResultStatus.success) {
                resStr.Append("Operacja wykonana poprawnie");
                if (appendDescription && !String.IsNullOrEmpty(this.m_description)) {
                    resStr.AppendFormat(": {0}", this.m_description);
                }
                return resStr.ToString();
            }
            if (appendStateInfo) {
                switch (this.State) {
                    case EResultStatus.failure:
                        resStr.Append("Operacja zakończona błędem krytycznym");
                        break;
                    case EResultStatus.error:
                        resStr.Append("Operacja zakończona błędem");
                        break;
                    case EResultStatus.warning:
                        resStr.Append("Operacja zakończona ostrzeżeniem");
                        break;
                }
            }
            StringBuilder msgStrOneLine = null;
            StringBuilder msgStrMultiLine = null;
            if (this.EVRIVIKUserInfos.Count > 0) {
                msgStrMultiLine = new StringBuilder();
                foreach (EVRIVIKUserInfo ui in this.EVRIVIKUserInfos) {
                    char[] conv = { '.', ' ' };
                    String uistr;
                    if (!String.IsNullOrEmpty(ui.UserInfo)) {
                        uistr = ui.UserInfo;
                        msgStrMultiLine.Append(uistr.TrimEnd(conv));
                        msgStrMultiLine.AppendLine(". ");
                    }
                    // Relations is not null-checked here, and the loop casts to EVRIVIKUserInfo.
                    foreach (Exception e in ui.Relations) {

                        Exception exError = e;
                        // Reflection wraps the real error, so the innermost exception's message is
                        // shown instead.
                        if (exError is TargetInvocationException) {
                            for (; exError.InnerException != null; exError = exError.InnerException) {
                                ;
                            }
                        }

                        uistr = exError.Message;
                        if (exError is BadResultException) {
                            // wiadomość z wewnątrz (BadResultException) jest nic nie warta
                            uistr = (exError as BadResultException).Result.ToString(false, appendDescription, appendCallStack);
                        }

                        msgStrMultiLine.Append(uistr.TrimEnd(conv));
                        msgStrMultiLine.AppendLine(". ");
                    }
                }
            } else if (this.Subresults.Count > 0) {
                var outs = new List<string>();
                foreach (var subres in this.Subresults) {
                    // Only subresults at least as severe as this one are shown, for example the
                    // error children of an error result.
                    if (subres.State >= this.State) {
                        var msg = subres.ToString(false, appendDescription, appendCallStack);
                        if (!string.IsNullOrWhiteSpace(msg))
                            outs.Add(msg);
                    }
                }
                if (outs.Any()) {
                    msgStrOneLine = new StringBuilder();
                    // Brackets appear only for two or more parts, for example "[a | b]", while a
                    // single part is shown bare.
                    if (outs.Count > 1) { msgStrOneLine.Append("["); }

                    msgStrOneLine.Append(string.Join(" | ", outs));
                    if (outs.Count > 1) { msgStrOneLine.Append("]"); }
                }
            }


            bool windowHasDescriptionInfo = false;

            // The description is shown when nothing else will be printed, when both flags are set,
            // or when a one-line child summary is printed with the call stack requested.
            if (
                (appendDescription &&
                 (msgStrOneLine == null) && (msgStrMultiLine == null))
                ||
                ((appendDescription && appendStateInfo) || (msgStrOneLine != null && appendCallStack))) {
                if (!String.IsNullOrEmpty(this.m_description)) {
                    if (appendStateInfo) {
                        resStr.Append(": ");
                    }
                    resStr.Append(this.m_description);
                    windowHasDescriptionInfo = true;
                }
            }
            if (msgStrMultiLine != null) {
                if (windowHasDescriptionInfo) {
                    resStr.Append(Environment.NewLine);
                }
                resStr.Append(msgStrMultiLine);
            } else if (msgStrOneLine != null) {
                if (appendCallStack && windowHasDescriptionInfo) {
                    resStr.Append("->");
                } else if (windowHasDescriptionInfo) {
                    resStr.Append(": ");
                }
                resStr.Append(msgStrOneLine);
            }
            return resStr.ToString();
        }

        /// <summary>
        /// Deserializacja
        /// </summary>
        public CResult(SerializationInfo info, StreamingContext context) {
            this.m_description = info.GetString("Description");
            this.m_state = (EResultStatus)info.GetValue("State", typeof(EResultStatus));
            this.m_subresults = (List<IResult>)info.GetValue("Subresults", typeof(List<IResult>));
            this.userInfos = (List<ISCTUserInfo>)info.GetValue("UserInfos", typeof(List<ISCTUserInfo>));
            this.m_objects = (Dictionary<string, object>)info.GetValue("ResultData", typeof(Dictionary<string, object>));
            this.m_source = null;
            // Writable results serialize Guid.Empty, which round-trips to writable. Source is not
            // serialized, and resultCheckedOut and parent come back with their defaults.
            this.readOnlyKey = new Guid(info.GetString("ROKey"));
        }

        /// <summary>
        /// Serializacja
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("Description", this.m_description);
            info.AddValue("State", this.m_state);
            info.AddValue("Subresults", this.m_subresults);
            info.AddValue("UserInfos", this.userInfos);
            info.AddValue("ROKey", this.readOnlyKey.ToString());

            var serializableResultData = new Dictionary<string, object>();
            // We have to test each result data object if this is serializable
            foreach (var p in this.m_objects) {
                if (p.Value != null) {
                    // Non-serializable values are replaced by their ToString text so that
                    // serializing the whole result does not fail; null values pass through as they
                    // are.
                    if (p.Value.GetType().IsSerializable) {
                        serializableResultData.Add(p.Key, p.Value);
                    } else {
                        serializableResultData.Add(p.Key,
                            EVRIVIKUtility.FormatString("<NotSerializable>: '{0}'", p.Value != null ? p.Value.ToString() : "<null>"));
                    }
                } else {
                    serializableResultData.Add(p.Key, p.Value);
                }

            }
            info.AddValue("ResultData", serializableResultData);
        }

        /// <summary>
        /// Only a non-success result is traced on disposal. tracedByUsers is set to true straight
        /// after the first trace, so the second trace call is never reached.
        /// </summary>
        public void Dispose() {
            if (this.m_state != EResultStatus.success) {
                Boolean tracedByUsers = false;
                FTrace.TraceResult(this, "Result.Dispose");
                tracedByUsers = true;
                if (!resultCheckedOut && !tracedByUsers) {
                    FTrace.TraceResult(this, "Result.Dispose");
                }
            }
        }

        public static IResult Verify(IResult resultToVerify) {
            return EVRIVIKUtility.Verify(resultToVerify);
        }

        /// <summary>
        /// Converts warning to exception in results tree structrure. The new 
        /// exception is new type in results table.
        /// </summary>
        /// <param name="warningType">Type of warning to be changed.</param>
        /// <param name="exceptionType">Type of syched exception.</param>
        public void ConvertWarningToException(Type warningType, Type exceptionType) {
            // Only exact warningType instances are taken and converted; subclass warnings stay.
            EVRIVIKWarning[] wrns = this.GetWarnings(false, warningType);
            this.RemoveWarnings(wrns);
            foreach (EVRIVIKWarning w in wrns) {
                if (w.GetType() == warningType) {
                    EVRIVIKException e2 = null;

                    // If creating the new exception fails, the original warning is added back as
                    // it was. Add also throws if this result has a parent.
                    try {
                        if (w is ObjectValidationWarning) {
                            e2 = (EVRIVIKException)Activator.CreateInstance(exceptionType, w.Message,
                                (w as ObjectValidationWarning).PropertyName);
                        } else {
                            e2 = (EVRIVIKException)Activator.CreateInstance(exceptionType, w.Message);
                        }
                        if (e2 != null) {
                            this.Add(e2);
                        } else {
                            this.Add(w);
                        }
                    } catch (Exception) {
                        this.Add(w);
                    }
                }
            }
        }
        /// <summary>
        /// Converts exception to warning in results tree structrure. The new 
        /// warning is new type in results table.
        /// </summary>
        /// <param name="errorType">Type of exception to be changed.</param>
        /// <param name="warningType">Type of syched warning.</param>
        public void ConvertExceptionToWarning(Type errorType, Type warningType) {
            // Same pattern as ConvertWarningToException: only exact errorType instances are taken
            // and converted or restored; subclass errors stay. Failure state set earlier stays.
            Exception[] exs = this.GetErrors(false, errorType);
            this.RemoveError(exs);
            foreach (Exception e in exs) {
                if (e.GetType() == errorType) {
                    EVRIVIKWarning w2 = null;

                    try {
                        if (e is ObjectValidationException) {
                            w2 = (EVRIVIKWarning)Activator.CreateInstance(warningType, e.Message,
                                (e as ObjectValidationException).PropertyName);
                        } else {
                            w2 = (EVRIVIKWarning)Activator.CreateInstance(warningType, e.Message);
                        }
                        if (w2 != null) {
                            this.Add(w2);
                        } else {
                            this.Add(e);
                        }
                    } catch (Exception) {
                        this.Add(e);
                    }
                }
            }
        }
    }
}
