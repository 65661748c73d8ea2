using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
    // Typy wspólne (delegaty, wyliczenia, interfejsy) brakujące w DelegatesForFinalAssignments.cs
    // i Delegates.cs; odtworzone z miejsc użycia.

    #region Moduły

    /// <summary>
    /// Stan modułu (kontrolera modułu). Wartość domyślna to Loaded: moduł wczytany, jeszcze nie zainicjalizowany.
    /// </summary>
    public enum ModuleState
    {
        Loaded,
        Initialized,
        Starting,
        Started,
        Working,
        WorkingStopping,
        Stopping,
        Stopped,
        Deinitialized,
        Installed,
        Attached
    }

    /// <summary>
    /// Delegat obsługi zdarzenia zmiany stanu modułu
    /// </summary>
    public delegate void ModuleStateChangedEventHandler(object sender, ModuleStateChangedEventArgs args);

    /// <summary>
    /// Delegat obsługi zdarzeń kontrolera modułu (inicjalizacja, start, stop, deinicjalizacja)
    /// </summary>
    public delegate IResult ModuleControllerHandler(IModuleController controller);

    /// <summary>
    /// Delegat obsługi wczytania konfiguracji modułu
    /// </summary>
    public delegate IResult ModuleControllerLoadConfigHandler(IModuleController controller, object configuration);

    /// <summary>
    /// Delegat obsługi zapisu konfiguracji modułu
    /// </summary>
    public delegate IResult ModuleControllerSaveConfigHandler(IModuleController controller, out object configuration);

    /// <summary>
    /// Delegat obsługi aktualizacji modułu
    /// </summary>
    public delegate IResult ModuleControllerUpgradeHandler(IModuleController controller, IModuleUpgradeParams upgradeParams);

    /// <summary>
    /// Delegat obsługi instalacji modułu
    /// </summary>
    public delegate IResult ModuleControllerInstallHandler(IModuleController controller, IModuleInstallParams installParams);

    /// <summary>
    /// Delegat obsługi deinstalacji modułu
    /// </summary>
    public delegate IResult ModuleControllerUninstallHandler(IModuleController controller, IModuleInstallParams uninstallParams);

    /// <summary>
    /// Kolejność modułu zależnego względem modułu bieżącego
    /// </summary>
    public enum ModuleDependencyOrder
    {
        /// <summary>
        /// Moduł zależny musi być przygotowany przed modułem bieżącym
        /// </summary>
        Before,
        /// <summary>
        /// Moduł zależny jest przygotowywany po module bieżącym
        /// </summary>
        After,
        /// <summary>
        /// Kolejność przygotowania modułu zależnego względem modułu bieżącego nie jest ustalona
        /// </summary>
        NoOrder
    }

    /// <summary>
    /// Wymagalność obecności modułu zależnego
    /// </summary>
    public enum ModuleDependencyPresence
    {
        /// <summary>
        /// Moduł zależny musi być obecny
        /// </summary>
        Required,
        /// <summary>
        /// Moduł zależny może być nieobecny
        /// </summary>
        Optional
    }

    /// <summary>
    /// Moduł, który może być aktualizowany
    /// </summary>
    public interface IUpgradeableModule
    {
    }

    /// <summary>
    /// Moduł, który może być instalowany
    /// </summary>
    public interface IInstallableModule
    {
    }

    /// <summary>
    /// Tożsamość zarejestrowanego modułu
    /// </summary>
    public interface IRegisteredModuleIdentity
    {
        /// <summary>
        /// Identyfikator
        /// </summary>
        IIdentifier Id { get; set; }

        /// <summary>
        /// Kod modułu
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Nazwa modułu
        /// </summary>
        string Name { get; set; }
    }

    /// <summary>
    /// Wersja zarejestrowanego modułu (wersja bazy danych modułu)
    /// </summary>
    public interface IRegisteredModuleVersion
    {
        /// <summary>
        /// Wersja bazy danych
        /// </summary>
        Version Version { get; set; }

        /// <summary>
        /// Poprzednia wersja bazy danych
        /// </summary>
        Version PreviousVersion { get; set; }

        /// <summary>
        /// Wersja systemu, dla której zarejestrowano wersję
        /// </summary>
        Version SystemVersion { get; set; }
    }

    /// <summary>
    /// Zarejestrowany moduł z wersją binariów
    /// </summary>
    public interface IRegisteredModule2 : IRegisteredModule
    {
        /// <summary>
        /// Wersja modułu binarnego
        /// </summary>
        Version BinariesVersion { get; set; }
    }

    /// <summary>
    /// Zarejestrowany moduł z informacją o możliwości wyłączenia
    /// </summary>
    public interface IRegisteredModule3 : IRegisteredModule2
    {
        /// <summary>
        /// Czy moduł może zostać wyłączony
        /// </summary>
        bool CanDisable { get; set; }

        /// <summary>
        /// Kody modułów wymaganych (powiązanych)
        /// </summary>
        List<string> LinkedModulesCodes { get; set; }

        /// <summary>
        /// Czy moduł wymaga jawnego usunięcia wersji bazy danych
        /// </summary>
        bool ExplicitRemove { get; set; }
    }

    /// <summary>
    /// Stan zarejestrowanego modułu
    /// </summary>
    public enum RegisteredModuleState
    {
        None,
        Installed
    }

    #endregion

    #region Interakcja z użytkownikiem

    /// <summary>
    /// Wynik interakcji z użytkownikiem. Wartości jak w System.Windows.Forms.DialogResult.
    /// </summary>
    public enum InteractionResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    /// <summary>
    /// Możliwe odpowiedzi użytkownika. Wartości jak w System.Windows.Forms.MessageBoxButtons.
    /// </summary>
    public enum PossibleInteractions
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
        /// <summary>Komunikat bez wyboru: okno pokazuje tylko przycisk OK.</summary>
        None = OK
    }

    /// <summary>
    /// Rodzaj komunikatu. Wartości jak w System.Windows.Forms.MessageBoxIcon.
    /// </summary>
    public enum InteractionType
    {
        None = 0,
        Error = 0x10,
        Question = 0x20,
        Warning = 0x30,
        Information = 0x40,
        /// <summary>Błąd krytyczny (MessageBoxIcon.Stop).</summary>
        Critical = 0x10,
        /// <summary>Pytanie z ostrzeżeniem (MessageBoxIcon.Exclamation).</summary>
        ExclamativeQuestion = 0x30,
        /// <summary>Informacja w dymku (MessageBoxIcon.Asterisk).</summary>
        InfoBalloon = 0x40
    }

    /// <summary>
    /// Delegat zdarzenia zwracającego rezultat
    /// </summary>
    public delegate IResult ResultEventHandler<T>(object sender, T args) where T : EventArgs;

    #endregion

    #region Kontekst - subskrypcje

    /// <summary>
    /// Priorytet subskrybenta; subskrybenci są powiadamiani w kolejności rosnącej wartości.
    /// </summary>
    public enum SubscriberPriority
    {
        High,
        Normal
    }

    /// <summary>
    /// Sposób obsługi serii zdarzeń dla jednego subskrybenta
    /// </summary>
    public enum SubscribersFloodControl
    {
        /// <summary>
        /// Zdarzenia oczekujące dla subskrybenta są zastępowane najnowszym
        /// </summary>
        SingleEvent,
        /// <summary>
        /// Każde zdarzenie jest dostarczane
        /// </summary>
        MultipleEvents
    }

    /// <summary>
    /// Rodzaj zmiany listy subskrybentów
    /// </summary>
    public enum SubscribersChangeType
    {
        Added,
        Removed
    }

    /// <summary>
    /// Delegat zdarzenia zmiany listy subskrybentów
    /// </summary>
    public delegate void SubscribersChangedDelegate(object sender, SubscribersChangeType changeType);

    /// <summary>
    /// Sposób sortowania subskrybentów
    /// </summary>
    public enum SubscribersSortingMode
    {
        NoSorting,
        ByPriority
    }

    /// <summary>
    /// Zakres subskrypcji
    /// </summary>
    [Flags]
    public enum Subscription
    {
        Shared = 1,
        AppDependent = 2
    }

    /// <summary>
    /// Delegat rozwiązywania konfliktu przy scalaniu kontekstów
    /// </summary>
    /// <param name="key">Klucz elementu kontekstu</param>
    /// <param name="sourceValue">Wartość źródłowa</param>
    /// <param name="mergedValue">Wartość docelowa; po wywołaniu wartość scalona</param>
    /// <param name="sourceSetTime">Czas ustawienia wartości źródłowej</param>
    /// <param name="destinationSetTime">Czas ustawienia wartości docelowej</param>
    public delegate void MergeConflictResolverHandler(string key, object sourceValue, ref object mergedValue, DateTime sourceSetTime, DateTime destinationSetTime);

    #endregion

    #region Dostawcy danych

    /// <summary>
    /// Delegat żądania nowego obiektu danych
    /// </summary>
    public delegate IResult NewDataEventHandler(ref object data, NewDataParameters newParams);

    /// <summary>
    /// Delegat żądania odczytu danych
    /// </summary>
    public delegate IResult ReadDataEventHandler(ref object data, ReadDataParameters readParams);

    /// <summary>
    /// Delegat odświeżenia widoku
    /// </summary>
    public delegate IResult RefreshDataEventHandler();

    /// <summary>
    /// Dostawca danych
    /// </summary>
    public interface IDaltedorDataSupplier
    {
        /// <summary>
        /// Elementy filtra (mogą być puste)
        /// </summary>
        FilterItems FilterItems { get; set; }

        /// <summary>
        /// Zdarzenie odświeżenia widoku
        /// </summary>
        event RefreshDataEventHandler RefreshDataEvent;

        /// <summary>
        /// Dodaje cel danych
        /// </summary>
        void AddDataTarget(IDataTarget dataTarget);

        /// <summary>
        /// Usuwa cel danych
        /// </summary>
        void RemoveDataTarget(IDataTarget dataTarget);
    }

    /// <summary>
    /// Cel danych
    /// </summary>
    public interface IDaltedorDataTarget : IDataTarget
    {
    }

    /// <summary>
    /// Atrybut z listą nazw właściwości
    /// </summary>
    public interface IDaltedorPropertyNamesAttribute
    {
        /// <summary>
        /// Nazwy właściwości
        /// </summary>
        string[] PropertyNames { get; }
    }

    /// <summary>
    /// Poziom parametryzacji obiektu: określa klucz, pod którym zapamiętywane są parametry
    /// </summary>
    public enum ParametrizationLevel
    {
        /// <summary>
        /// Obowiązuje poziom z atrybutu
        /// </summary>
        DoesntMatter,
        /// <summary>
        /// Parametry wspólne dla klasy
        /// </summary>
        PerClass,
        /// <summary>
        /// Parametry dla instancji
        /// </summary>
        PerInstance,
        /// <summary>
        /// Bez parametryzacji
        /// </summary>
        Suppress
    }

    /// <summary>
    /// Obiekt parametryzowany (sam określa swoje klucze i poziom parametryzacji)
    /// </summary>
    public interface IDaltedorParametrizedObject
    {
        /// <summary>
        /// Klucz klasy obiektu
        /// </summary>
        string ObjectClassId { get; }

        /// <summary>
        /// Klucz instancji obiektu
        /// </summary>
        string ObjectInstanceId { get; }

        /// <summary>
        /// Poziom parametryzacji; DoesntMatter pozostawia poziom z atrybutu
        /// </summary>
        ParametrizationLevel ParametrizationLevel { get; }
    }

    #endregion

    #region Kolekcje ze zdarzeniami

    /// <summary>
    /// Zapytanie o zgodę na dodanie/usunięcie elementu
    /// </summary>
    public delegate void DaltedorCollectionCanAddOrRemove<TType>(TType value, out bool okay);

    /// <summary>
    /// Powiadomienie o dodaniu/usunięciu elementu
    /// </summary>
    public delegate void DaltedorCollectionAddOrRemove<TType>(TType value);

    /// <summary>
    /// Zapytanie o zgodę na wyczyszczenie kolekcji
    /// </summary>
    public delegate void DaltedorCollectionCanClear(out bool okay);

    /// <summary>
    /// Powiadomienie o wyczyszczeniu kolekcji
    /// </summary>
    public delegate void DaltedorCollectionClear();

    /// <summary>
    /// Zapytanie o zgodę na wstawienie/zastąpienie elementu pod indeksem
    /// </summary>
    public delegate void DaltedorCollectionCanChange<TType>(int index, TType value, out bool okay);

    /// <summary>
    /// Powiadomienie o wstawieniu/zastąpieniu elementu pod indeksem
    /// </summary>
    public delegate void DaltedorCollectionChange<TType>(int index, TType value);

    #endregion

    #region Różne

    /// <summary>
    /// Informacja dla użytkownika
    /// </summary>
    public interface ISCTUserInfo
    {
        /// <summary>
        /// Tekst pokazywany użytkownikowi
        /// </summary>
        string UserInfo { get; set; }

        /// <summary>
        /// Wyjątki, których dotyczy informacja
        /// </summary>
        List<Exception> Relations { get; set; }

        /// <summary>
        /// Czy wśród powiązanych wyjątków są ostrzeżenia
        /// </summary>
        bool HasWarnings { get; }

        /// <summary>
        /// Czy wśród powiązanych wyjątków są błędy
        /// </summary>
        bool HasExceptions { get; }
    }

    /// <summary>
    /// Parametr złożony walidatora parametrów
    /// </summary>
    public interface IValidatorComplexParam
    {
        /// <summary>
        /// Przekazana wartość
        /// </summary>
        object PassedValue { get; }

        /// <summary>
        /// Czy wartość jest poprawna
        /// </summary>
        bool Valid();
    }

    /// <summary>
    /// Rodzaj identyfikatora
    /// </summary>
    [Flags]
    public enum IdentifierKind
    {
        None = 0,
        /// <summary>
        /// Identyfikator lokalny (int)
        /// </summary>
        Local = 1,
        /// <summary>
        /// Identyfikator globalny (Guid)
        /// </summary>
        Global = 2,
        /// <summary>
        /// Identyfikator modułu rejestrowanego przez SAG
        /// </summary>
        SAG = 3,
        /// <summary>
        /// Identyfikator obiektu jeszcze niezapisanego (FClasifications sprawdza tę flagę)
        /// </summary>
        NotYetSaved = 4
    }

    /// <summary>
    /// Rodzaje identyfikatorów obiektów drzew, porównywane z <see cref="IIdentifier.Kind"/>
    /// (dlatego są wartościami <see cref="IdentifierKind"/>, a nie osobnym wyliczeniem).
    /// </summary>
    public static class SSIdentifierKind
    {
        /// <summary>
        /// Identyfikator drzewa (int z bazy)
        /// </summary>
        public const IdentifierKind TreeId = IdentifierKind.Local;

        /// <summary>
        /// Brak rodzaju: identyfikator nieprawidłowy
        /// </summary>
        public const IdentifierKind INVALID = IdentifierKind.None;

        /// <summary>
        /// Identyfikator rzeczywisty: zapisany w bazie (int z bazy), jak TreeId
        /// </summary>
        public const IdentifierKind Real = IdentifierKind.Local;
    }

    /// <summary>
    /// Delegat powiadamiania o nowych zdarzeniach powiadomień
    /// </summary>
    public delegate void NotificationChangesCallbackDelegate(List<NotificationValue> notificationsChanges);

    /// <summary>
    /// Bitowość procesu
    /// </summary>
    public enum ProcessType
    {
        _32bit,
        _64bit,
        Configurator
    }

    /// <summary>
    /// Polecenie sterowania usługą Windows
    /// </summary>
    public enum ServiceControl
    {
        Start,
        Stop
    }

    #endregion

    #region Zapytania

    /// <summary>
    /// Operator warunku zapytania
    /// </summary>
    public enum SSOperationType
    {
        None,
        Equal,
        NotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        Like,
        NotLike,
        In,
        NotIn,
        IsNull,
        IsNotNull,
        StartsWith,
        Contains,
        EndsWith,
        /// <summary>Warunek jest gotowym wyrażeniem SQL (wartość: tekst filtra)</summary>
        Filter,
        /// <summary>Warunek stały (wartość logiczna: zawsze spełniony / nigdy)</summary>
        Any,
        /// <summary>Równość z symbolem wieloznacznym na końcu wartości</summary>
        EqualsWithStartFilter,
        /// <summary>Równość z symbolem wieloznacznym na początku wartości</summary>
        EqualsWithEndFilter,
        /// <summary>Równość z symbolami wieloznacznymi na początku i na końcu wartości</summary>
        EqualsWithStartAndEndFilter,
        /// <summary>Lista wartości o zmiennej długości (jak In)</summary>
        VariableSizeArray,
        /// <summary>Wartość zarezerwowana</summary>
        Reserved,
        /// <summary>
        /// Wartość w przedziale od najmniejszej do największej z podanych wartości, z końcami
        /// </summary>
        BetweenInclusive,
        /// <summary>
        /// Wartość należy do wyniku podzapytania (IN (SELECT ...))
        /// </summary>
        InSelect
    }

    /// <summary>
    /// Tryb usuwania obiektu (parametr przestarzałych metod Remove*, które go pomijają)
    /// </summary>
    public enum ObjectRemoveMode
    {
    }

    /// <summary>
    /// Operator logiczny łączący warunki zapytania
    /// </summary>
    public enum SSLogic
    {
        None,
        And,
        Or,
        /// <summary>
        /// Węzeł grupujący: warunki zagnieżdżone ujęte w nawias
        /// </summary>
        OpenBracket
    }

    #endregion
}
