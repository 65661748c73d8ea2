using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Transactions;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Threading;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Delegata wywoływana przy wystąpieniu zdarzenia krytycznego
    /// </summary>
    /// <param name="criticalEvent">Wynik opisujący zdarzenie krytyczne</param>
    /// <param name="exception">Wyjątek towarzyszący zdarzeniu</param>
    public delegate void ActionOnCriticalEventHandler(IResult criticalEvent, Exception exception);

    /// <summary>
    /// Delegata zwracająca widok danych o podanej nazwie
    /// </summary>
    /// <param name="dataViewName">Nazwa widoku</param>
    /// <returns>Dane widoku</returns>
    public delegate DataTable AmDataViewHandler(string dataViewName);

    /// <summary>
    /// Rodzaje baz danych
    /// </summary>
    public enum BaseType
    {
        /// <summary>
        /// Baza aplikacji
        /// </summary>
        App = 1,
        /// <summary>
        /// Baza wspólna
        /// </summary>
        Common = 2,
        /// <summary>
        /// Nieznany rodzaj bazy
        /// </summary>
        Unknown = 3
    }

    /// <summary>
    /// Delegata określająca czy można kontynuować pracę
    /// </summary>
    /// <returns>Czy można kontynuować</returns>
    public delegate bool CanDoWork();

    /// <summary>
    /// Delegata obsługująca żądanie anulowania zmian obiektu danych
    /// </summary>
    /// <param name="data">Obiekt danych</param>
    /// <param name="cancelParams">Parametry anulowania</param>
    /// <returns>Wynik operacji</returns>
    public delegate IResult CancelChangesEventHandler(object data, CancelChangesParameters cancelParams);

    /// <summary>
    /// Mody operacji na indeksie kolumny
    /// </summary>
    [Flags]
    public enum ColumnIndexType : int
    {
        /// <summary>
        /// Indeks typu nieklastrowy
        /// </summary>
        NonClustered = 0x0004,

        /// <summary>
        /// Indeks typu klastrowy
        /// </summary>
        Clustered = 0x0002,

        /// <summary>
        /// Indeks typu unikalny
        /// </summary>
        Unique = 0x0001
    }

    /// <summary>
    /// Rodzaje danych wspólnych
    /// </summary>
    public enum CommonDataState
    {
        /// <summary>Brak danych wspólnych.</summary>
        OnlyMirror = 0,
        /// <summary>Proper Common Data (appropriate date).</summary>
        WithCommonData = 1,
        /// <summary>Obecność wyłącznie danych wspólnych (dane zerowe).</summary>
        CommonData = 2
    }

    /// <summary>
    /// Możliwe zakresy obowiązywania opcji konfiguracyjnych
    /// </summary>
    public enum ConfigEntryScope
    {
        /// <summary>
        /// Grupowanie po bazie i user'ze (nie po workstation, czyli nie zależy od stacji roboczej)
        /// </summary>
        [Obsolete("Proszę korzystać z WorkstationClientDependent lub WorkstationCommon")]
        [ObsoleteFrom("15.0.0.0")]
        Workstation = WorkstationClientDependent,

        /// <summary>
        /// Grupowanie po workstation (i branie pod uwagę użytkownika)
        /// </summary>
        WorkstationClientDependent = 0x00000000,

        /// <summary>
        /// Grupowanie po appid i user'ze (ale nie ma grupowania po workstation, czyli nie zależy od stacji roboczej)
        /// </summary>
        Global = 0x00000001,

        /// <summary>
        /// Ustawienia per user
        /// </summary>
        User = 0x00000002,

        /// <summary>
        /// Dane widoczne dla jednej sesji
        /// </summary>
        Session = 0x00000003,

        /// <summary>
        /// Grupowanie po client_id (nie ma tutaj zależności od jakiegokolwiek usera)
        /// </summary>
        GlobalClientDependent = 0x00000004,

        /// <summary>
        /// Ustawienia per baza
        /// </summary>
        Database = 0x00000005,

        /// <summary>
        /// Settings grouped by appName and CTEXT of a given Client (not Workstation).
        /// Shared between users on the same client.
        /// </summary>
        WorkstationCommon = 0x00000006,

        /// <summary>
        /// Ustawienia per Windows user, appid i client
        /// </summary>
        WindowsUser = 0x00000007
    }

    /// <summary>
    /// Delegata określająca wywoływana przy zmianie elementu kontekstu
    /// </summary>
    /// <param name="sender">Obiekt wywołujący modyfikację elementu</param>
    /// <param name="args">Argumenty opisujące wykonaną modyfikację</param>
    public delegate void ContextChangedEvHandler(object sender, ContextEventArgs args);

    /// <summary>
    /// Sposoby mergowania kontekstów
    /// </summary>
    public enum ContextMergeType
    {
        /// <summary>
        /// Wartości w kontekście destination są nadpisywane wartościami z kontekstu source.
        /// </summary>
        UseSourceContextValues,
        /// <summary>
        /// Jeżeli wartość w kontekście destination jest nowsza niż wartość w source - nadpisanie nie zachodzi.
        /// </summary>
        PreserveNewerValuesInDestination,
        /// <summary>
        /// This is the third merge mode, with no rule stated here. Unlike the two above, it does
        /// not name a fixed winner between source and destination. The members carry implicit
        /// values 0, 1 and 2 in declaration order, so inserting a member above this one renumbers
        /// it for any code that stores or compares the integer.
        /// </summary>
        UseMergeResolvers
    }

    /// <summary>
    /// Dostępne typy kontekstu
    /// </summary>
    public enum ContextType
    {
        /// <summary>
        /// Domyślny typ
        /// </summary>
        Default = 0x00000001,
        /// <summary>
        /// Kontekst przechowywany w pamięci
        /// </summary>
        Memory = 0x00000001,
        /// <summary>
        /// Kontekst powiadomień
        /// </summary>
        Notification = 0x00000008
    }

    /// <summary>
    /// Tryb transakcji DTC
    /// </summary>
    public enum DTCMode
    {
        /// <summary>
        /// Simulated
        /// </summary>
        Simulated = 0,
        /// <summary>
        /// Native
        /// </summary>
        Native = 1,
    }

    /// <summary>
    /// Typy zmian zachodzącyh w  IDataTarget
    /// </summary>
    [Serializable]
    public enum DataChangeType
    {
        /// <summary>
        /// Dodanie
        /// </summary>
        Add = 0,
        /// <summary>
        /// Kasowanie
        /// </summary>
        Delete = 1,
        /// <summary>
        /// Modyfikacja
        /// </summary>
        Modify = 2,
        /// <summary>
        /// Modyfikowanie referencji
        /// </summary>
        ModifyReferences = 3
    }

    /// <summary>
    /// Delegata wywoływana po zmianie danych
    /// </summary>
    /// <param name="dataChangedParams">Parametry zmiany danych</param>
    /// <returns>Wynik operacji</returns>
    public delegate IResult DataChangedEventHandler(DataChangedParameters dataChangedParams);

    /// <summary>
    /// Delegata reprezentująca metode transformującą obiekt
    /// </summary>
    [ComVisible(false)]
    public delegate void DataRowTransformMethod<TOriginalDR, TTransformedDR>(TOriginalDR row, out TTransformedDR obj)
        where TOriginalDR : DataRow;

    /// <summary>
    /// Mody operacji na odwołaniach
    /// </summary>
    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
    public delegate IResult ChangeReferencesDelegate(IIdentifier id, ICollection<string> apps, bool add);

    /// <summary>
    /// Stan  wiersza DataTable
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum DataState
    {
        /// <summary>
        /// Wiersz odłączony
        /// </summary>
        Detached = 0x0001,
        /// <summary>
        /// Wiersza nie modyfikowano
        /// </summary>
        Unchanged = 0x0002,
        /// <summary>
        /// Wiersz dodano
        /// </summary>
        Added = 0x0004,
        /// <summary>
        /// Wiersz usunięto
        /// </summary>
        Deleted = 0x0008,
        /// <summary>
        /// Wiersz zmodyfikowano
        /// </summary>
        Modified = 0x0010,
    }

    /// <summary>
    /// Rodzaje oddziaływania 
    /// </summary>
    [Flags]
    public enum DefaultInteraction
    {
        /// <summary>
        /// Odziaływanie domyślne
        /// </summary>
        Interaction1 = 0x0000,
        /// <summary>
        /// Interakcja typu 2
        /// </summary>
        Interaction2 = 0x0100,
        /// <summary>
        /// Interakcja typu 3
        /// </summary>
        Interaction3 = 0x0200,
    }
    /// <summary>
    /// Mody realizacji metody DispatchQueueWork
    /// </summary>
    internal enum DispatchQueueWorkMode
    {
        /// <summary>
        /// Natychmiastowa akcja
        /// </summary>
        WorkAsImmediateQueue,
        /// <summary>
        /// Opóźniana akcja
        /// </summary>
        WorkAsDelayedQueue
    }

    /// <summary>
    /// Linie produktowe konfiguracji
    /// </summary>
    public enum EConfigurationProductLine
    {
        /// <summary>
        /// Linia Start
        /// </summary>
        LorvomexStart = 0,
        /// <summary>
        /// Linia podstawowa
        /// </summary>
        Lorvomex = 1,
        /// <summary>
        /// Linia Cyvetro
        /// </summary>
        Cyvetro = 2,
        /// <summary>
        /// Linia, dla której szczegóły list blokują edytowany element (PrilaDex.UI DetailedControlWithActions)
        /// </summary>
        CDNSFERASFR_XXX = 3,
        /// <summary>
        /// Linia LAKE (FCompany: konwersja bazy wymaga uprawnienia do konwersji)
        /// </summary>
        LAKE = 6,
        /// <summary>
        /// Linia Gastronomia (FCompany: wpis konfigurowanej bazy odświeżany na liście baz)
        /// </summary>
        Gastronomy = 4,
        /// <summary>
        /// Linia S2000i (FCompanyBankAccounts: bez atrybutu rachunku elektronicznego)
        /// </summary>
        S2000i = 5,
        /// <summary>
        /// Linia Księgowość (wymiana bankowa: kolumna rachunku elektronicznego na liście rachunków)
        /// </summary>
        Ksiegowosc = 7,
        /// <summary>
        /// Linia GracePL (wymiana bankowa: prawo edycji rachunków z rachunków bankowych firmy, rachunek elektroniczny)
        /// </summary>
        GracePL = 8,
        /// <summary>
        /// Linia Standard (wymiana bankowa: waluta rachunku wymagana)
        /// </summary>
        Standard = 9,
        /// <summary>
        /// Linia Merlin (wymiana bankowa: zakładka podmiotów przelewu)
        /// </summary>
        Merlin = 10,
        /// <summary>
        /// Linia Office (przelew walutowy)
        /// </summary>
        ProductLineOffice = 11,
        /// <summary>
        /// Linia 2008 (przelew walutowy)
        /// </summary>
        ProductLine2008 = 12,
        /// <summary>
        /// Linia walutowa (wymiana bankowa: pomoc przelewu walutowego)
        /// </summary>
        Currency = 13,
        /// <summary>
        /// Linia Nexo (wymiana bankowa: prawo edycji rachunków z rachunków bankowych firmy)
        /// </summary>
        Nexo = 14,
        /// <summary>
        /// Linia XL (wymiana bankowa: zakładka podmiotów przelewu i operacji bankowej)
        /// </summary>
        CDNXL = 15,
        /// <summary>
        /// Linia Organizer (wymiana bankowa: zakładka podmiotów przelewu SEPA)
        /// </summary>
        OrganizerPL = 16,
        /// <summary>
        /// Linia Handel (wymiana bankowa: zakładka podmiotów przelewu walutowego)
        /// </summary>
        Trade = 17
    }

    /// <summary>
    /// Stopień wypełnienia danych
    /// </summary>
    [ComVisible(true)]
    public enum EFillStatus
    {
        /// <summary>
        /// Niewypełnione
        /// </summary>
        NotFilled = 0,
        /// <summary>
        /// Wypełniony korzeń
        /// </summary>
        RootFilled = 1,
        /// <summary>
        /// Wypełnione
        /// </summary>
        Filled = 2
    }

    /// <summary>
    /// Konteksty komunikatów
    /// </summary>
    public enum EMessageContext
    {
        /// <summary>
        /// Wymiarowanie
        /// </summary>
        Dimensioning = 0,
        /// <summary>
        /// Atrybuty HMF
        /// </summary>
        HMFAttributes = 1
    }

    /// <summary>
    /// Statusy wyniku operacji
    /// </summary>
    [ComVisible(true)]
    public enum EResultStatus
    {
        /// <summary>
        /// Sukces
        /// </summary>
        success = 0,
        /// <summary>
        /// Ostrzeżenie
        /// </summary>
        warning = 1,
        /// <summary>
        /// Błąd
        /// </summary>
        error = 2,
        /// <summary>
        /// Niepowodzenie
        /// </summary>
        failure = 3
    }

    /// <summary>
    /// Możliwe stany sesji na bazie danych
    /// </summary>
    public enum ESessionState
    {
        /// <summary>
        /// Sesja jest otwarta
        /// </summary>
        Open = 0,
        /// <summary>
        /// Sesja jest zamknięta
        /// </summary>
        Closed = 1
    }

    /// <summary>
    /// Stany wersji
    /// </summary>
    public enum EVersionState
    {
        /// <summary>
        /// Stan OK
        /// </summary>
        [EVRIVIKEnumDescription("OK")]
        OK = 0,
        /// <summary>
        /// Stan informacji o instalacji
        /// </summary>
        [EVRIVIKEnumDescription("W trakcie instalacji")]
        Installing = 1,
        /// <summary>
        /// Stan informacji o uaktualnieniu
        /// </summary>
        [EVRIVIKEnumDescription("W trakcie konwersji")]
        Upgrading = 2,
        /// <summary>
        /// Stan informacji o błędnej instalacji
        /// </summary>
        [EVRIVIKEnumDescription("Błąd instalacji")]
        InstallError = 3,
        /// <summary>
        /// Stan informacji o błędnym uaktualnieniu
        /// </summary>
        [EVRIVIKEnumDescription("Błąd konwersji")]
        UpgradeError = 4
    }

    /// <summary>
    /// Operatory selektywnego zestawiania elementów dla filtra
    /// </summary>
    public enum FilterItemOperator
    {
        /// <summary>
        /// Puste
        /// </summary>
        [Description("brak")]
        Null,
        /// <summary>
        /// Tak
        /// </summary>
        [Description("tak")]
        Yes,
        /// <summary>
        /// Nie
        /// </summary>
        [Description("nie")]
        No,
        /// <summary>
        /// Po
        /// </summary>
        [Description("po")]
        After,
        /// <summary>
        /// Przed
        /// </summary>
        [Description("przed")]
        Before,
        /// <summary>
        /// Dnia
        /// </summary>
        [Description("dnia")]
        Day,
        /// <summary>
        /// Pomiędzy
        /// </summary>
        [Description("pomiędzy")]
        Between,
        /// <summary>
        /// Większe od
        /// </summary>
        [Description("większy od")]
        Greater,
        /// <summary>
        /// Większe lub równe
        /// </summary>
        [Description("większy, równy")]
        GreaterEq,
        /// <summary>
        /// Mniejsze od
        /// </summary>
        [Description("mniejszy od")]
        Less,
        /// <summary>
        /// Mniejsze od lub równe
        /// </summary>
        [Description("mniejszy, równy")]
        LessEq,
        /// <summary>
        /// Zawiera
        /// </summary>
        [Description("zawiera")]
        Contains,
        /// <summary>
        /// Zaczyna się od
        /// </summary>
        [Description("rozpoczyna się na")]
        StartsWith,
        /// <summary>
        /// Kończy się na 
        /// </summary>
        [Description("kończy się na")]
        EndsWith,
        /// <summary>
        /// Pasuje do
        /// </summary>
        [Description("jest (dokładnie)")]
        Like
    }

    /// <summary>
    /// Firewalls group names.
    /// </summary>
    public enum FirewallRulesGroup
    {
        /// <summary>
        /// DTC's one.
        /// </summary>
        DTC = 33502
    }

    /// <summary>
    /// Delegata określająca metodę która tworzy transformowany obiekt 
    /// przekazywany w parametrze jako słownik pól zawierających dane.
    /// </summary>
    /// <param name="input">Słownik mapujący pola z bazy do pola w klasie obiektu wynikowego </param>
    /// <returns>Obiekt transformowany</returns>
    [ComVisible(false)]
    public delegate TTransformedObj GeneralTransformMethod<TTransformedObj>(Dictionary<string, object> input);

    /// <summary>
    /// Delegata określająca metodę która przeksaztałca obiekt w zapisywalny w bazie danych 
    /// </summary>
    /// <param name="parameter">Określony parametr delegaty</param>
    /// <returns>Wynik operacji</returns>
    [ComVisible(false)]
    public delegate IResult GenericCommonDataDelegate<T>(T parameter);


    /// <summary>
    /// Flaga opisująca rodzaj zmiany zapisywanej w historii.
    /// </summary>
    [Flags]
    public enum HistoryType
    {
        /// <summary>
        /// Brak zdefiniowanego typu
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Usunięcie
        /// </summary>
        Deleted = 0x01,
        /// <summary>
        /// Wstawienie
        /// </summary>
        Inserted = 0x02,
        /// <summary>
        /// Aktualizacja
        /// </summary>
        Updated = 0x04,
        /// <summary>
        /// Przywrócenie
        /// </summary>
        Restored = 0x08,
        /// <summary>
        /// Replikacja
        /// </summary>
        Replicated = 0x10,
        /// <summary>
        /// Dowolny typ
        /// </summary>
        Any = ~0 & 0x7fffffff,

    }

    /// <summary>
    /// Wskazuje, że dany obiekt posiada dodatkowe parametry.
    /// </summary>
    public interface IAdditionalParams
    {
        /// <summary>
        /// Only a getter is declared, so the dictionary instance itself cannot be replaced through
        /// this interface; any change goes through the returned dictionary. Values are typed as
        /// object, so each reader has to cast an entry to the type its writer stored.
        /// </summary>
        IDictionary<string, object> AdditionalParams { get; }
    }

    /// <summary>
    /// Wskazuje  obiekt, który może dostarczać widoki w postaci DataTable
    /// </summary>
    [ComVisible(true)]
    [Guid("9FF7A298-77EB-4d71-A785-18FCA555C02B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAmDataIterator : IEnumerable, IEnumerator
    {
        /// <summary>
        /// Identyfikator
        /// </summary>
        IIdentifier Identifier { get; }

        /// <summary>
        /// This interface is exposed to COM as dual with a fixed Guid. Its members form a vtable in
        /// declaration order, so reordering, removing or inserting members changes the layout that
        /// existing COM clients were bound to.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Both readable and writable. The contract does not tie the position inherited from
        /// IEnumerator to this table, so whether assigning a new table resets enumeration is left
        /// to each implementation.
        /// </summary>
        System.Data.DataTable Data { get; set; }
    }

    /// <summary>
    /// Dostarcza widok danych w postaci tabeli
    /// </summary>
    [ComVisible(true)]
    [Guid("B748D0CE-540E-4076-9725-E5236A443A77")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAmDataView
    {
        /// <summary>
        /// The Guid and member order of this dual interface are what COM clients bind to. New
        /// members are only layout-neutral when added at the end. RowsCount and ColsCount give the
        /// extent of the view, which bounds the row and column arguments of GetCell.
        /// </summary>
        [ComVisible(true)]
        int RowsCount { get; }

        /// <summary>
        /// Column count of the view. ColumnName and ColumnIndex translate between positions in this
        /// range and column names.
        /// </summary>
        [ComVisible(true)]
        int ColsCount { get; }

        /// <summary>
        /// Name of the view. Each member repeats ComVisible(true), which matches the attribute
        /// already set on the interface.
        /// </summary>
        [ComVisible(true)]
        string Name { get; }

        /// <summary>
        /// Converts a column position to its name. ColumnIndex does the reverse, from name to
        /// position.
        /// </summary>
        [ComVisible(true)]
        string ColumnName(int columnIndex);

        /// <summary>
        /// Converts a column name to its position. This contract does not fix what is returned for
        /// a name that does not exist, so callers need to check the result before passing it to
        /// GetCell.
        /// </summary>
        [ComVisible(true)]
        int ColumnIndex(string columnName);

        /// <summary>
        /// Every cell is returned as a string whatever the column type. Callers that need numbers
        /// or dates have to parse the text, and the text format is decided by the implementation.
        /// </summary>
        [ComVisible(true)]
        string GetCell(int row, int column);
    }
    /// <summary>
    /// Dostarcza obiekty będące źródłami widoków
    /// </summary>
    public interface IAmDataViewProvider
    {
        /// <summary>
        /// Zwraca listę obiektów które udostępnia warstwa wyżej do wyświetlania amDataViews
        /// </summary>
        /// <param name="dataViews">Lista obiektów dostarczający widoki</param>
        /// <returns></returns>
        [ComVisible(false)]
        IResult ProvidedDataViews(out IEnumerable<IAmDataView> dataViews);
    }

    /// <summary> 
    /// Interfejs wymagany do zrealizowania, by obiekt mógł być brany pod uwagę w trakcie rejestracji nowej bazy danych 
    /// </summary>
    [ComVisible(false)]
    public interface IBaseRegInfo
    {
        /// <summary> 
        /// Globalny unikalny identyfikator (GUID) rejestrowanej bazy danych.
        /// </summary> 
        Guid BaseGuid { get; set; }
        /// <summary>
        /// Alias - nazwa bazy danych.
        /// </summary>
        string BaseAlias { get; set; }

        /// <summary>  Server name - nazwa serwera na którym znajduje się baza danych </summary>
        string Server { get; set; }
        /// <summary>  Database name (Base) - nazwa bazy </summary> 
        string Base  { get; set; }

        /// <summary> Login administratora bazy danych </summary>  
        string DBAdminLogin    { get; set; }
        /// <summary> Hasło administratora bazy danych </summary> 
        string DBAdminPwd      { get; set; }
        /// <summary>
        /// Czy logowanie administratora jest zintegrowane
        /// </summary>
        bool DBAdminIntegrated { get; set; }

        /// <summary> DbUserLogin </summary> 
        string DBUserLogin     { get; set; }
        /// <summary> DbUserPwd </summary>
        string DBUserPwd       { get; set; }
        /// <summary>
        /// Czy logowanie użytkownika jest zintegrowane
        /// </summary>
        bool DBUserIntegrated { get; set; }

        /// <summary>
        /// Login użytkownika aplikacji
        /// </summary>
        string AppUserLogin     { get; set; }

        /// <summary>  
        /// Hasło użytkownika aplikacji
        /// </summary>
        string AppUserPwd       { get; set; }
    }
    /// <summary>
    /// Interfejs na obiekty dostarczające informację o wspieranych wersjach instancji modułu CMN (Cyvetro 2012 i inne)
    /// </summary>
    public interface ICMNModuleKnownVersionsSupplier
    {
        /// <summary>
        /// Wersje, które bieżąca linia produktowa może skonwertować
        /// </summary>
        Version[] CurrentProductLineConvertableVersions { get; }

        /// <summary>
        /// Dictionary of verions which all product lines (keys) could convert from versions (values)
        /// </summary>
        Dictionary<string, string> AllProductLinesConvertableVersions { get; }

        /// <summary>
        /// Lowest compatible DB version
        /// </summary>
        Version LowestCompatibleDataBaseVersion { get; }

        /// <summary>
        /// Lowest compatible Common version
        /// </summary>
        Version LowestCompatibleCommonVersion { get; }
    }

    /// <summary>
    /// Interfejs reprezentujący obiekt, który tworzy bądź edytuje obiekty na podstawie danych z czytnika.
    /// </summary>
    [ComVisible(false)]
    public interface ICompositeDRInterpreter<T>
    {
        /// <summary>
        /// Metoda tworzy bądź edytuje obiekt w oparciu o otrzymany czytnik
        /// </summary>
        /// <param name="dr">Czytnik danych</param>
        /// <param name="columns">Słownik mapujący nazwy pól na nazwy kolumn</param>
        /// <param name="readObject">Obiekt do stworzenia badź edycji</param>
        /// <returns>Informacja o powodzeniu operacji</returns>
        IResult CreateOrEdit(System.Data.Common.DbDataReader dr, Dictionary<string, string> columns, ref T readObject);
    }

    /// <summary>
    /// Interfejs dostępowy do kontekstów
    /// </summary>
    internal  interface IContext : IEnumerable<KeyValuePair<string, IContextElement>>, IDisposable
    {
        /// <summary>
        /// Dodanie nowego elementu
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void Add(string key, IContextElement value);

        /// <summary>
        /// Usuwanie elementu
        /// </summary>
        /// <param name="key">Klucz</param>
        void Remove(string key);

        /// <summary>
        /// Sprawdzenie istnienia elementu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <returns>Czy element istnieje</returns>
        bool ContainsKey(string key);

        /// <summary>
        /// Sprawdzenie istnienia elementu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <param name="includeDeleted">Czy uwzględniać elementy oznaczone jako usunięte</param>
        /// <returns>Czy element istnieje</returns>
        bool ContainsKey(string key, bool includeDeleted);

        /// <summary>
        /// Liczba elementów
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Usunięcie wszystkich elementów
        /// </summary>
        void Clear();


        /// <summary>
        /// Usunięcie elementów oznaczonych jako usunięte
        /// </summary>
        void ClearDeleted();

        /// <summary>
        /// Oznaczenie elementu jako usuniętego
        /// </summary>
        /// <param name="key">Klucz</param>
        void Delete(string key);

        /// <summary>
        /// Oznaczenie wszystkich elementów jako usuniętych
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// Rozesłanie elementu do subskrybentów
        /// </summary>
        /// <param name="element">Element do rozesłania</param>
        void Dispatch(DispatchElement element);

        /// <summary>
        /// Rozesłanie zmiany do subskrybenta
        /// </summary>
        /// <param name="args">Argumenty zmiany</param>
        /// <param name="client">Subskrybent</param>
        void Dispatch(ContextEventArgs args, Subscriber client);

        /// <summary>
        /// Kontrola integralności
        /// </summary>
        bool IntegrityCheck { get; }

        /// <summary>
        /// Nazwa kontekstu
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Dostęp do elementu kontekstu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <param name="includeDeleted">Czy uwzględniać elementy oznaczone jako usunięte</param>
        /// <returns>Element kontekstu</returns>
        IContextElement this[string key, bool includeDeleted] { get; set; }

        /// <summary>
        /// Dostęp do elementu kontekstu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <returns>Element kontekstu</returns>
        IContextElement this[string key] { get; set; }

        /// <summary>
        /// Znacznik czasu
        /// </summary>
        DateTime TimeStamp { get; }

        /// <summary>
        /// Klucze
        /// </summary>
        ICollection<string> Keys { get; }

        /// <summary>
        /// Wartości
        /// </summary>
        ICollection<IContextElement> Values { get; }

        /// <summary>
        /// Znacznik otwarcia
        /// </summary>
        string OpenTag { get; set; }

        /// <summary>
        /// Zwraca obiekt synchronizacji dla elementu
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        ContextElementSynchroObject GiveSyncObject(IContextElement element);

        /// <summary>
        /// Próba pobrania elementu
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <param name="element">element</param>
        /// <returns>Czy element został znaleziony</returns>
        bool TryGetValue(string key, out IContextElement element);

        /// <summary>
        /// Zwraca uchwyty oczekiwania dla klucza
        /// </summary>
        /// <param name="key">Klucz</param>
        /// <returns>Uchwyty oczekiwania</returns>
        List<WaitHandle> ReturnWaitHandles(string key);

        /// <summary>
        /// Zwraca wszystkie uchwyty oczekiwania
        /// </summary>
        /// <returns>Uchwyty oczekiwania</returns>
        List<WaitHandle> ReturnWaitHandles();

        /// <summary>
        /// Zmiana stanu subskrypcji
        /// </summary>
        /// <param name="callee">Element, którego subskrypcja się zmieniła</param>
        void SubscriptionStateChanged(IContextElement callee);

        /// <summary>
        /// Czy kontekst jest przechowywany w pamięci
        /// </summary>
        bool InMemoryContext { get; }


    }


    /// <summary>
    /// Element kontekstu
    /// </summary>
    internal interface IContextElement: IDisposable
    {

        /// <summary>
        /// Podłączenie subskrybenta
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="dispatchDelay"></param>
        /// <param name="subscriberPriority"></param>
        /// <param name="floodControl"></param>
        void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl);

        /// <summary>
        /// Po prostu podłączenie subskrybenta
        /// </summary>
        /// <param name="handler"></param>
        void AddSubscriber(ContextChangedEvHandler handler);

        /// <summary>
        /// Podłączenie subskrybenta z opóźnieniem rozsyłania
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="dispatchDelay"></param>
        void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay);

        /// <summary>
        /// Podłączenie subskrybenta z priorytetem
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="dispatchDelay"></param>
        /// <param name="SubscriberPriority"></param>
        void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority SubscriberPriority);

        /// <summary>
        /// Podłączenie subskrybenta
        /// </summary>
        /// <param name="subs"></param>
        void AddSubscriber(Subscriber subs);

        /// <summary>
        /// Marking element with delete flag
        /// </summary>
        void Delete();

        /// <summary>
        /// Czy element jest oznaczony jako usunięty
        /// </summary>
        bool Deleted { get; }

        /// <summary>
        /// Zwrócenie wartości elementu 
        /// </summary>
        /// <param name="shared">Czy wartość współdzielona</param>
        /// <returns>Wartość</returns>
        object GetValue(bool shared);

        /// <summary>
        /// Kontrola integralności
        /// </summary>
        bool IntegrityCheck { get; }

        /// <summary>
        /// Kontekst będący właścicielem elementu
        /// </summary>
        IContext Owner { get; set; }


        /// <summary>
        /// Odłączenie subskrybenta
        /// </summary>
        /// <param name="handler">Obsługa zdarzenia</param>
        void RemoveSubscriber(ContextChangedEvHandler handler);

        /// <summary>
        /// Czas ustawienia wartości
        /// </summary>
        System.DateTime SetTime { get; }

        /// <summary>
        /// Ponowne użycie elementu
        /// </summary>
        /// <param name="value"></param>
        /// <param name="shared"></param>
        /// <param name="p"></param>
        void Reuse(object value, bool shared, Dictionary<string, Object> p);

        /// <summary>
        /// Ustawienie wartości
        /// </summary>
        /// <param name="value">Wartość</param>
        /// <param name="parameters">Parametry</param>
        void SetValue(object value, Dictionary<string, Object> parameters);

        /// <summary>
        /// Ustawienie wartości
        /// </summary>
        /// <param name="value">Wartość</param>
        /// <param name="shared">Czy wartość współdzielona</param>
        /// <param name="parameters">Parametry</param>
        void SetValue(object value, bool shared, Dictionary<string, Object> parameters);

        /// <summary>
        /// Ustawienie wartości
        /// </summary>
        /// <param name="value">Wartość</param>
        /// <param name="shared">Czy wartość współdzielona</param>
        void SetValue(object value, bool shared);

        /// <summary>
        /// Ustawienie wartości
        /// </summary>
        /// <param name="value">Wartość</param>
        void SetValue(object value);

        /// <summary>
        /// Próba pobrania wartości
        /// </summary>
        /// <param name="shared"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool TryGetValue(bool shared, out object value);

        /// <summary>
        /// Klucz elementu
        /// </summary>
        string Key { get; }

        /// <summary>
        /// A parameterless read of the value. GetValue and TryGetValue take a shared flag, but this
        /// property does not, so which shared setting it reflects is decided by the implementation.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// Subskrybenci
        /// </summary>
        Subscriber[] Subscribers { get; }

        /// <summary>
        /// Liczba subskrybentów
        /// </summary>
        int SubscribersCount { get; }

        /// <summary>
        /// Usunięcie wszystkich subskrybentów
        /// </summary>
        void ClearSubscribers();
 
        /// <summary>
        /// Event for changes to the subscriber list. The members of this interface that alter that
        /// list are the AddSubscriber overloads, RemoveSubscriber and ClearSubscribers.
        /// </summary>
        event SubscribersChangedDelegate SubscribersChanged;
    }


    /// <summary>
    /// Klucz kontekstu
    /// </summary>
    public interface IContextKey : IComparable<IContextKey>
    {
        /// <summary>
        /// Nazwa kontekstu
        /// </summary>
        string ContextName { get; }
        /// <summary>
        /// Klucz w kontekście
        /// </summary>
        string ContextKey { get; }

        /// <summary>
        /// Tekstowa postać klucza
        /// </summary>
        /// <returns>Tekst</returns>
        string ToString();
    }
    /// <summary>
    /// Interfejs reprezentujący wartość znaną komponentowi FORM GUI
    /// </summary>
    public interface IControlData
    {
        /// <summary>
        /// Nazwa controlki
        /// </summary>
        string DataName { get; }

        /// <summary>
        /// Czy istnieją dane w podanym stanie
        /// </summary>
        /// <param name="state">Stan danych</param>
        /// <returns>Czy dane istnieją</returns>
        bool HasData(DataState state);
    }
    /// <summary>
    /// Udostępnia możliwość skopiowania właściwości innego obiektu.
    /// </summary>
    public interface ICopyFrom
    {
        /// <summary>
        /// Skopiowanie właściwości obiektu 'source' do bierzącego. 
        /// </summary>
        /// <param name="source">obiekt do skopiowania</param>
        void CopyFrom(object source);
    }

    /// <summary>
    /// Custom module menu item location
    /// - for modules defining their own root of menu 
    /// </summary>
    public interface ICustomModuleMenuItemLocation
    {
        /// <summary>
        /// Location path
        /// </summary>
        string LocationPath { get; }

        /// <summary>
        /// Path delimiter
        /// </summary>
        string LocationPathDelimiter { get; }
    }
    /// <summary>
    /// Represent read only IEnumerable from database
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [ComVisible(false)]
    public interface IDREnumerable<T> : IEnumerable<T>, IDisposable
    {
        /// <summary>
        /// Reader actually closed or not
        /// </summary>
        bool DataReaderClosed { get; }

        /// <summary>
        /// Check if a problem arised for a reader running in separate thread
        /// </summary>
        void CheckBackgroundReaderException();

        /// <summary>
        /// The enumeration position, settable from outside. The interface is documented as
        /// read-only data from a database and exposes DataReaderClosed, so any change to the
        /// position is served by what the implementation still holds rather than by rereading.
        /// </summary>
        int EnumeratorIndex { get; set; }

        /// <summary>
        /// Czy odczyt jest złożony
        /// </summary>
        bool CompositeRead { get;  }

        /// <summary>
        /// Czy kolekcja jest duża
        /// </summary>
        bool LargeCollection { get; }

        /// <summary>
        /// Size of the buffer that FlushBuffer empties. The contract does not define the meaning of
        /// zero or negative sizes.
        /// </summary>
        int ObjectsBufferSize { get; set; }

 
        /// <summary>
        /// Opróżnienie bufora obiektów
        /// </summary>
        void FlushBuffer();
    }
    /// <summary>
    /// Interfejs reprezentujący obiekt, który jest w stanie odczytywać wiersze z DataReader reprezentując je w innej postaci
    /// </summary>
    [ComVisible(false)]
    public interface IDRInterpreter
    {
        /// <summary>
        /// Czytanie wierszy z czytnika i transformacja na obiekt
        /// </summary>
        /// <param name="dbReader">Czytnik danych</param>
        /// <param name="columns">Słownik kolumn</param>
        /// <returns>Informacja o powodzeniu odczytu</returns>
        bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns);
    }
    /// <summary>
    /// IDataReaderClosedWaitHandle
    /// </summary>
    [ComVisible(false)]
    public interface IDataReaderClosedWaitHandle
    {
        /// <summary>
        /// DataReaderClosedWaitHandle
        /// </summary>
        WaitHandle ReaderClosedWaitHandle { get; }
    }

    /// <summary>
    /// Obiekt posiadający stan danych
    /// </summary>
    public interface IDataState
    {
        /// <summary>
        /// Stan danych
        /// </summary>
        DataState DataState { get; set; }
    }

    /// <summary>
    /// Interfejs opisujący obiekt, który dostarcza dane.
    /// </summary>
    public interface IDataSupplier : IComponent, IDisposable
    {
        /// <summary>
        /// Zdarzenie zmiany danych.
        /// </summary>
        event DataChangedEventHandler DataChangedEvent;
        
        /// <summary>
        /// Dodaje element odbierający dane z tego obiektu
        /// </summary>
        void AddDataTarget(IDataTarget dataTarget);

        /// <summary>
        /// Usuwa element odbierający dane  z tego obiektu
        /// </summary>
        void RemoveDataTarget(IDataTarget dataTarget);
    }

    /// <summary>
    /// Interfejs, który musi zaimplementować klasa chcąca otrzymywać i wysyłać dane.
    /// </summary>
    /// <title>Interfejs IDataTarget</title>
    [ComVisible(true)]
    [Guid("E2F4A798-8F8C-4261-BE70-81174A7BF696")]
    public interface IDataTarget
    {
        /// <summary>
        /// Zdarzenie żądania nowego obiektu danych.
        /// </summary>
        event NewDataEventHandler NewDataEvent;
        /// <summary>
        /// Zdarzenie żądania innych danych niż te bieżące obiektu danych.
        /// </summary>
        event ReadDataEventHandler ReadDataEvent;
        /// <summary>
        /// Zdarzenie żądania zapisu danych obiektu.
        /// </summary>
        event WriteDataEventHandler WriteDataEvent;
        /// <summary>
        /// Zdarzenie żądania weryfikacji danych obiektu.
        /// </summary>
        event ValidateDataEventHandler ValidateDataEvent;
        /// <summary>
        /// Zdarzenie żądania anulowania zmian obiektu danych.
        /// </summary>
        event CancelChangesEventHandler CancelChangesEvent;

        /// <summary>
        /// Metoda wywoływana po zmianie danych.
        /// </summary>
        [ComVisible(true)]
        IResult OnDataChanged(DataChangedParameters dataChangedParams);

        /// <summary>
        /// Ustawienie lub pobranie dostawcy danych
        /// </summary>
        [ComVisible(true)]
        IDaltedorDataSupplier DataSupplier { get; set; }
    }

    /// <summary>
    /// Interfejs udostępniający  najważniejsze funkcje obiektu jednocześnie udostępniając uproszczony oraz niezależny 
    /// od interfejsu IDataTarget interfejs dostępowy dla warstwy wyżej (np. aplikacji). <br/>
    /// Implementacja tego interfejsu daje możliwość wykorzystania mechanizmów IDataTarget bez narzucania konieczności 
    /// implementacji tego interfejsu dla niej.
    /// </summary>
    [ComVisible(true)]
    public interface IDataTargetFasade : IDataTargetFasadeVBAAware, IDataTarget, IComparable, ICopyFrom, IIdentifiable
    {
        /// <summary>
        /// Metoda do wykonania zapisu zmian wykonanych na obiekcie a nie zapisanych do bazy danych.
        /// </summary>
        [ComVisible(false)]
        new IResult Save();

        /// <summary>
        /// Zapis jako nowy
        /// </summary>
        [ComVisible(false)]
        new IResult SaveAsNew();
        /// <summary>
        /// Usunięcie danych
        /// </summary>
        [ComVisible(false)]
        new IResult Remove();

        /// <summary>
        /// Exposed to COM like the VBA-facing members. By contrast, Save, SaveAsNew and Remove
        /// above are hidden with ComVisible(false) and redeclared with new. As a result, managed
        /// callers get IResult from this namespace, while COM callers keep the VBAAware.IResult
        /// versions from IDataTargetFasadeVBAAware.
        /// </summary>
        [ComVisible(true)]
        bool CompleteRead { get; set; }
        
    }
    /// <summary>
    /// VBA friendly interejs z IDataTarget
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDataTargetFasadeVBAAware : IDataTarget, IComparable, ICopyFrom, IIdentifiable
    {
        /// <summary>
        /// Zapis (wersja dla VBA)
        /// </summary>
        [ComVisible(true)]
        Lorvomex.Common.Defs.VBAAware.IResult Save();

        /// <summary>
        /// Zapis jako nowy (wersja dla VBA)
        /// </summary>
        [ComVisible(true)]
        Lorvomex.Common.Defs.VBAAware.IResult SaveAsNew();

        /// <summary>
        /// Usunięcie danych (wersja dla VBA)
        /// </summary>
        [ComVisible(true)]
        Lorvomex.Common.Defs.VBAAware.IResult Remove();
    }
    /// <summary>
    /// Identyfikujący format transmisji danych
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDataTransferFormat<T>
    {
        /// <summary>
        /// Nazwa metody transmisji danych
        /// </summary>
        string FormatName { get; }

        /// <summary>
        /// Opis formatu transmisji danych
        /// </summary>
        string FormatDescription { get;  }
        /// <summary>
        /// Nazwa tpu przenoszonego obiektu
        /// </summary>
        string DataTypeName { get; }

        /// <summary>
        /// Nazwa typu wraz z przestrzenią nazw
        /// </summary>
        string DataTypeFullName { get; }
        /// <summary>
        /// Wersja formatu transmisji danych
        /// </summary>
        Version FormatVersion { get; }
    }

    /// <summary>
    /// Interfejs używany dla określenia zależności pomiędzy modułami
    /// </summary>
    public interface IDependableModule
    {
        /// <summary>
        /// Moduły od których zależny jest dany moduł
        /// </summary>
        ICollection<ModuleDependency> DependsOn { get; }
    }

    /// <summary>
    /// Reprezentuje generyczny obiekt formatu eksportu
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IExportFormat<T> : IDataTransferFormat<T>
    {
        /// <summary>
        /// Dane do eksportowania
        /// </summary>
        IEnumerable<T> Data2Export { get; set; }

        /// <summary>
        /// Metoda której służy do wyboru celu eksportu
        /// </summary>
        /// <returns>Informacja o pomyślności selekcji</returns>
        bool SelectDataTarget();

        /// <summary>
        /// Metoda eksportu danych z aktualnie wybranego celu
        /// </summary>
        /// <param name="declareCount">Ilość elementów do eksportu</param>
        /// <returns>Wynik operacji</returns>
        IResult Export(int declareCount);

        /// <summary>
        /// Metoda eksportu danych z aktualnie wybranego celu
        /// </summary>
        /// <param name="declareCount">Ilość elementów do eksportu</param>
        /// <param name="doWrkDelegate">Delegat do realizacji asynchronicznej  akcji eksportu</param>
        /// <returns>Wynik operacji</returns>
        IResult Export(int declareCount, CanDoWork doWrkDelegate);
    }
    /// <summary>
    /// Interfejs dostepowy do wypytywania o stopień wypełnienia datatable
    /// </summary>
    [ComVisible(false)]
    public interface IFillStatusHolder
    {
        /// <summary>
        /// Stopień wypełnienia
        /// </summary>
        EFillStatus FillStatus { get; }
    }

    /// <summary>
    /// Obiekt dostarcza iterator filtrów
    /// </summary>
    public interface IFilterItemsSupplier
    {
        /// <summary>
        /// Filter items
        /// </summary>
        FilterItems FilterItems { get; set; }
    }

    /// <summary>
    /// Marker interface is of type T is findable by a valid identifier
    /// </summary>
    public interface IFindableById
    {
        /// <summary>
        /// Find rownumber by an id
        /// </summary>
        /// <param name="id">valid id for an object</param>
        /// <returns>row number. -1 for not found</returns>
        int FindById(IIdentifier id);
    }

    /// <summary>
    /// Fabryka globalnych muteksów
    /// </summary>
    public interface IGlobalMutexFactory
    {
        /// <summary>
        /// Pozyskanie Global Mutex
        /// </summary>
        /// <param name="mutexName">Nazwa mutex</param>
        /// <param name="createdNew">Czy mutex został utworzony</param>
        /// <returns></returns>
        Mutex GetMutex(string mutexName, out bool createdNew);
    }
  
    /// <summary>
    /// Obiekt posiada identyfikator
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIdentifiable
    {
        /// <summary>
        /// Identyfikator obiektu
        /// </summary>
        IIdentifier Id { get; set; }
    }

    /// <summary>
    /// Interfejs reprezentujący identyfikator wiersza w bazie danych
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [Guid("1538FA09-1894-422b-9DF1-BCFA2D357608")]
    public interface IIdentifier : IComparable, ICopyFrom
    {
        /// <summary>
        /// Rodzaj identyfikatora
        /// </summary>
        IdentifierKind Kind { get; }

        /// <summary>
        /// The integer form of the identifier. Kind is read-only, so by this contract setting IntId
        /// or GuidId does not change the kind reported.
        /// </summary>
        int IntId { get; set; }

        /// <summary>
        /// The Guid form of the identifier. It is declared alongside IntId on the same object, and
        /// Kind reports which form applies.
        /// </summary>
        Guid GuidId { get; set; }

        /// <summary>
        /// Redeclaring ToString puts it into the COM interface so COM clients can call it. In C#, a
        /// class's public ToString override implicitly implements this member.
        /// </summary>
        string ToString();
    }
    /// <summary>
    /// Reprezentuje generyczneg obiekt formatu importu
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IImportFormat<T> : IDataTransferFormat<T>
    {
        /// <summary>
        /// Import save action
        /// </summary>
        Action<T> SaveAction { get; set; }

        /// <summary>
        /// Metoda do selekcji miejsca z którego importujemy
        /// </summary>
        /// <returns>informacja o pomyślności selekcji</returns>
        bool SelectDataSource();

        /// <summary>
        /// Metoda do importowania z aktualnie wybranego źródła
        /// </summary>
        /// <returns>Wynik operacji</returns>
        IResult Import();

        /// <summary>
        /// Metoda do importowania z aktualnie wybranego źródła
        /// </summary>
        /// <param name="doWrkDelegate">Delegat do realizacji asynchronicznej akcji importu</param>
        /// <returns>Wynik operacji</returns>
        IResult Import(CanDoWork doWrkDelegate);
    }


    /// <summary>
    /// Interface to handle shared memory between processes
    /// </summary>
    public interface IInterProcessCache
    {
  
        /// <summary>
        /// Getter
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>data</returns>
        byte[] Get(string key);

        /// <summary>
        /// Setter
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">data</param>
        void Set(string key, byte[] value);
    }

    /// <summary>
    /// Implement possibility to works with an objects within a shared cache extended capabilities
    /// </summary>
    public interface IInterProcessCacheExt
    {
        /// <summary>
        /// Generic type getter.
        /// </summary>
        /// <typeparam name="T">type of return value</typeparam>
        /// <param name="key">key</param>
        /// <returns>data</returns>
        T Get<T>(string key) where T : class;

        /// <summary>
        /// Generic type getter and with funtion to fill initial data as object is not gettable
        /// </summary>
        /// <typeparam name="T">type of return data</typeparam>
        /// <param name="key">key</param>
        /// <param name="valueSource">Function to get data</param>
        /// <returns>data</returns>
        T Get<T>(string key, Func<string, T> valueSource) where T : class;

        /// <summary>
        /// Generic type Xml serialized getter.
        /// </summary>
        /// <typeparam name="T">type of return value</typeparam>
        /// <param name="key"> key</param>
        /// <returns>data</returns>
        T GetFromXml<T>(string key) where T : class;

        /// <summary>
        /// Get wtih filling
        /// </summary>
        /// <typeparam name="T">type of retrurn value</typeparam>
        /// <param name="key"> key</param>
        /// <param name="valueSource">f to fill data</param>
        /// <returns>data</returns>
        T GetFromXml<T>(string key, Func<string, T> valueSource) where T : class;

        /// <summary>
        /// Generic type setter
        /// </summary>
        /// <typeparam name="T">type of stored object</typeparam>
        /// <param name="key"> key</param>
        /// <param name="value">data</param>
        void Set<T>(string key, T value);

        /// <summary>
        /// Generic type setter that stores data as Xml string.
        /// </summary>
        /// <typeparam name="T">type of stored object</typeparam>
        /// <param name="key"> key</param>
        /// <param name="value"> data</param>
        void SetAsXml<T>(string key, T value) where T : class;
    }

    /// <summary>
    /// Interfejs modułu
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// GUID modułu
        /// </summary>
        string Guid { get; }

        /// <summary>
        /// Nazwa
        /// </summary>
        string Name { get; }

 
        /// <summary>
        /// Opis
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Kontroler modułu
        /// </summary>
        IModuleController Controller { get; }

        /// <summary>
        /// Przygotowanie modułu
        /// </summary>
        /// <returns></returns>
        IResult InternalPrepare();

        /// <summary>
        /// Zwolnienie przygotowania modułu
        /// </summary>
        /// <returns></returns>
        IResult InternalUnprepare();


    }

    /// <summary>
    /// Obiekt przechowujący kod modułu
    /// </summary>
    public interface IModuleCodeHolder
    {
        /// <summary>
        /// Setter & getter
        /// </summary>
        string ModuleCode {get; set;}
    }
    /// <summary>
    /// Interfejs kontrolera modułu
    /// </summary>
    public interface IModuleController
    {
        /// <summary>
        /// Inicjalizacja
        /// </summary>
        /// <returns></returns>
        IResult Initialize();


        /// <summary>
        /// Uruchomienie
        /// </summary>
        /// <returns></returns>
        IResult Start();

        /// <summary>
        /// Zatrzymanie
        /// </summary>
        /// <returns></returns>
        IResult Stop();

        /// <summary>
        /// Zapis konfiguracji
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        IResult SaveConfiguration(out object configuration);
 
       
        /// <summary>
        /// Takes the object that SaveConfiguration hands out. The parameter is typed as object, so
        /// nothing in the signature stops a configuration saved by one controller from reaching
        /// another. Checking its type is left to the implementation.
        /// </summary>
        IResult LoadConfiguration(object configuration);
 
        /// <summary>
        /// Deinicjalizacja
        /// </summary>
        IResult Deinitialize();

        /// <summary>
        /// Stan modułu
        /// </summary>
        ModuleState State { get; }
 
        /// <summary>
        /// Zdarzenie zmiany stanu modułu
        /// </summary>
        event ModuleStateChangedEventHandler ModuleStateChanged;

        /// <summary>
        /// Upgrade...
        /// </summary>
        /// <param name="upgradeParams"></param>
        /// <returns></returns>
        IResult Upgrade(IModuleUpgradeParams upgradeParams);

        /// <summary>
        /// Instalacja...
        /// </summary>
        /// <param name="installParams"></param>
        /// <returns></returns>
        IResult Install(IModuleInstallParams installParams);
    }
    /// <summary>
    /// Interfejs kontrolera modułu - extension with uninstallation
    /// </summary>
    public interface IModuleController2 : IModuleController
    {
        /// <summary>
        /// Uninstallation section
        /// </summary>
        /// <param name="uninstallParams">Parameters of a module uninstallation</param>
        /// <returns>Methods result</returns>
        IResult Uninstall(IModuleInstallParams uninstallParams);

        /// <summary>
        /// Ending an uninstall procedure
        /// </summary>
        /// <param name="uninstallParams">Parameters of a module uninstallation</param>
        /// <returns>Methdos result</returns>
        IResult FinishUninstall(IModuleInstallParams uninstallParams);
    }
    /// <summary>
    /// Interfejs wersji modułu w bazie danych
    /// </summary>
    public interface IModuleDataBaseVersion: IRegisteredModule
    {
        /// <summary>
        /// Zainstalowany
        /// </summary>
        bool Installed { get; }

        /// <summary>
        /// Data instalacji
        /// </summary>
        DateTime InstallDate { get; set; }

        /// <summary>
        /// Stan
        /// </summary>
        EVersionState VersionState { get; set; }

        /// <summary>
        /// Informacja o wersji
        /// </summary>
        string VersionInfo { get; set; }
    }
    /// <summary>
    /// Wersja bazy danych
    /// </summary>
    public interface IModuleDataBaseVersion2: IModuleDataBaseVersion
    {
        /// <summary>
        /// Czy moduł jest włączony
        /// </summary>
        bool Enabled { get;set; }
    }

    /// <summary>
    /// Interfejs reprezentujący ustawienia indeksów modułu
    /// </summary>
    public interface IModuleIndexesSettings
    {
        /// <summary>
        /// Ustawienia indeksów
        /// </summary>
        List<string> IndexesSettings { get; }
    }

    /// <summary>
    /// Parametry instalacji modułu
    /// </summary>
    public interface IModuleInstallParams
    {
        /// <summary>
        /// Docelowa wersja modułu
        /// </summary>
        IModuleDataBaseVersion TargetVersion{ get;}
    }

    /// <summary>
    /// Interfejs udostępniający parametry uaktualniania modułu.
    /// </summary>
    public interface IModuleUpgradeParams
    {
        /// <summary>
        /// Wersja bieżąca modułu przed uaktualnieniem
        /// </summary>
        IModuleDataBaseVersion CurrentVersion{ get;}

        /// <summary>
        /// Wersja docelowa modułu po uaktualnieniu
        /// </summary>
        IModuleDataBaseVersion TargetVersion{ get;}

        /// <summary>
        /// Czy uaktualnianie do wspólnej bazy.
        /// </summary>
        [Obsolete("Nie konwertujemy już baz do wspólnej bazy Cyvetro 2012, a do stwierdzenia tego służyło to property.")]
        [ObsoleteFrom("13.10.416.0")]
        bool UpgradingToCommonDatabase { get; }

        /// <summary>
        /// Metoda wskazująca czy dany moduł będzie uaktualniony do wersji.
        /// </summary>
        /// <param name="ver"></param>
        /// <returns></returns>
        bool UpgradingModuleToVersion(Version ver);

        /// <summary>
        /// Wskazuje czy dany moduł będzie uaktualniony do najnowszej wersji.
        /// </summary>
        bool UpgradingModuleToLatestVersion { get; set; }
    }

    /// <summary>
    /// Interfejs reprezentujący słownik (klucz - GUID Modułu) modułów instalowanych wraz z ich parametrami instalacji
    /// </summary>
    public interface IModulesInstallParams : IDictionary<string, IModuleInstallParams>
    {
        /// <summary>
        /// Wersja docelowa systemu
        /// </summary>
        Version TargetSystemVersion{ get;}
    }
    /// <summary>
    /// Interfejs reprezentujący słownik (klucz - GUID Modułu) modułów uaktualnianych wraz z ich parametrami uaktualnienia
    /// </summary>
    public interface IModulesUpgradeParams : IDictionary<string, IModuleUpgradeParams>
    {
        /// <summary>
        /// Wersja systemu przed uaktualnieniem
        /// </summary>
        Version CurrentSystemVersion{ get;}

        /// <summary>
        /// Docelowa wersja systemu
        /// </summary>
        Version TargetSystemVersion{ get;}

        /// <summary>
        /// Metoda wskazująca czy system będzie docelowo miał określoną wersję.
        /// </summary>
        /// <param name="ver"></param>
        /// <returns></returns>
        bool UpgradingSystemToVersion(Version ver);
    }

    /// <summary>
    /// Interface to pass NotificationChangesCallbackPtr from native code
    /// </summary>
    public interface INotificationHandler
    {
        /// <summary>
        /// Read handle notification values
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="key">key</param>
        /// <param name="fromTime">readdate</param>
        /// <param name="values">data</param>
        /// <returns>operation result</returns>
        IResult ReadValues(string context, string key, DateTime fromTime, out List<NotificationValue> values);

        /// <summary>
        /// Odczyt historii wartości powiadomień
        /// </summary>
        IResult ReadValuesHistory(string context, string key, DateTime fromTime,
            int fromId, out int lastId, out List<NotificationValue> values);

        /// <summary>
        /// Store Notification
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        /// <returns>operation result</returns>
        IResult SaveValue(string context, string key, object value);
    
        /// <summary>
        /// Ustaw callback dla wykrywania nowych eventów powiadomień
        /// </summary>
        /// <param name="notificationChangesCallback">callback</param>
        /// <returns>Operation result.</returns>
        IResult UseNotificationChangesCallback(NotificationChangesCallbackDelegate notificationChangesCallback);

        /// <summary>
        /// Zakomunikuj o zmianie chęci uczestniczenia w notyfikacjach
        /// </summary>
        /// <param name="notificationsNeeded">Czy potrzeba korzystania z powiadomień</param>
        /// <returns>Result</returns>
        IResult NotificationRequirementChanged(bool notificationsNeeded);

        /// <summary>
        /// Zwraca bieżące waithandles do monitorowania
        /// </summary>
        /// <returns>Tablica waithandles</returns>
        WaitHandle[] CurrentWaitHandles();
    }
    /// <title>IParamValidator Interface</title>
    /// <summary>Parameter validator object interface. The validator object remember passed values and let their later test
    /// as well as inform as about the reason of the validation failure.<br/> How to use: <br/>
    /// <code>
    /// &nbsp;&nbsp;&nbsp;MyParameterValidator validator = new MyParameterValidator("ParameterName");<br/>
    /// &nbsp;&nbsp;&nbsp;... // optionally construct the parameter validator <br/>
    /// &nbsp;&nbsp;&nbsp;DoSomethingWithThisParameter(<br/>
    /// &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;param1, param2, validator.Pass(param3), param4);<br/>
    /// &nbsp;&nbsp;&nbsp;...<br/>
    /// &nbsp;&nbsp;&nbsp;if (!validator.Valid())
    /// &nbsp;&nbsp;&nbsp;{
    /// &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; // report error
    /// &nbsp;&nbsp;&nbsp;}</code>
    /// </summary> 
    public interface IParamValidator
    {
        /// <summary>Keeps the name of this parameter</summary>
        string ParamName { get; }
        /// <summary>Keeps the value of this parameter passed to a method</summary>
        object PassedValue { get; }
        /// <summary>Comment for passed argument</summary>
        string UserInfo { get; }
        /// <summary>Keeps a list of all forbidden values</summary>
        object[] ForbiddenValues { get; }
        /// <summary>Validator of complex (array) parameter values.</summary>
        IValidatorComplexParam ComplexParamValidator { get; }
        /// <summary>Method test a validity of passed param.</summary>
        /// <returns>True when the parameter is valid and the program can safely use it, otherwise false is returned.</returns>
        bool Valid();
    }
    /// <summary>
    /// Performance monitor
    /// </summary>
    public interface IPerfMon
    {
        /// <summary>
        /// Ustawienie nazwy
        /// </summary>
        /// <param name="name">Nazwa</param>
        void SetName(string name);

        /// <summary>
        /// Zapis do logu
        /// </summary>
        /// <param name="message">Wiadomość</param>
        /// <param name="data">Monitorowane dane</param>
        void Log(string message, object data);

        /// <summary>
        /// Opróżnienie bufora
        /// </summary>
        void Flush();
    }

    /// <summary>
    /// Marker interface for supplier od information about software version used 
    /// during migration.
    /// </summary>
    public interface IProductLineMigrationSupplier
    {
        /// <summary>
        /// Source system vrsion for migration
        /// </summary>
        /// <param name="prodLine">Configuration product line type</param>
        /// <returns>Version of a system</returns>
        Version GetMigrationSourceSystemVersion(EConfigurationProductLine prodLine);

        /// <summary>
        /// Target system version for migration
        /// </summary>
        /// <returns></returns>
        Version GetMigrationTargetSystemVersion();
    }
    /// <summary>
    /// Interfejs zarejestrowanego modułu
    /// </summary>
    public interface IRegisteredModule : IRegisteredModuleIdentity, IRegisteredModuleVersion
    {

        /// <summary>
        /// Stan modułu
        /// </summary>
        RegisteredModuleState State { get; set; }

        /// <summary>
        /// Wersje modułu zarejestrowane w bazie
        /// </summary>
        IList<IRegisteredModuleVersion> RegisteredModuleVersions { get; }
    }
}
