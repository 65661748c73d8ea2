using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Root API object. Call one Initialize variant before using the sub-objects and Deinitialize
    /// when done. It is IDisposable, so .NET callers can release it with using.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILorvomex : ISCOMPublicObject, IDisposable
    {
        /// <summary>
        /// Metoda inicjalizackyjna API. Inicjalizacja odbywa się z wykorzystaniem domyślnych pluginów.
        /// </summary>
        /// <param name="uiSession">Wartość określająca czy stosować sesję użytkownika biezącej aplikacji.</param>
        HResult InitializeDefault( bool uiSession);
        /// <summary>
        /// Alternatywna metoda inicjalizackyjna API. Inicjalizacja odbywa się z wykorzystaniem domyślnych pluginów.
        /// </summary>
        /// <param name="uiSession">Wartość określająca czy stosować sesję użytkownika biezącej aplikacji.</param>
        /// <param name="userName">Nazwa użytkownika.</param>
        /// <param name="userPassword">Hasło</param>
        HResult Initialize(bool uiSession, string userName, string userPassword);
        
        /// <summary>
        /// Metoda inicjalizackyjna API. Plugin i jego wersja wskazane są w przekazywanej
        /// parametrze.
        /// </summary>
        /// <param name="plugins">Informacje o pluginie. Nazwa pluginu i jego wersja</param>
        HResult InitializeWithPluginsDefault( ref DALPlugin[] plugins);
        /// <summary>
        /// Alternatywna metoda inicjalizujaca API. Plugin i jego wersja wskazane są w przekazywanej
        /// parametrze.
        /// </summary>
        /// <param name="plugins">Informacje o pluginie. Nazwa pluginu i jego wersja</param>
        /// <param name="userName">Nazwa użytkownika.</param>
        /// <param name="userPassword">Hasło.</param>
        HResult InitializeWithPlugins(ref DALPlugin[] plugins, string userName, string userPassword);

        /// <summary>
        /// Metoda inicjalizująca obiekt z wykorzystaniem domyślonych wartości pluginówi sesji.
        /// </summary>
        /// <param name="uiSession">Wartość określająca czy stosować sesję użytkownika biezącej aplikacji.</param>
        /// <param name="sessionId">Identyfikator sesji stosowany przez API. (istotne w przypadku stosowania sesji użytkownika dostępnej w aplikacji).</param>
        /// <param name="userName">Nazwa użytkownika.</param>
        /// <param name="userPassword">Hasło.</param>
        HResult InitializeWithSession(bool uiSession, string sessionId, string userName, string userPassword);
        
        /// <summary>
        /// Funkcja służąca do asocjowania API z biezącym wątkiem aplikacji. Wywołanie metody
        /// nie jest wymagane i ma sens jedynie w wypadku komplikowania API za pomocą komplida
        /// Java. Dzięki API kompilowanemu za pomocą Javy nie istnieje metoda “Initialize”. W
        /// tym wypadku wystarczy wywołać EnterInstance a wszystkie parametry inicjalizacyjne
        /// API zostaną ustawione na domyślne wartości. 
        /// </summary>
        HResult EnterInstance();
        
        /// <summary>
        /// Ends the state set up by the Initialize methods; initialize again before further use.
        /// </summary>
        HResult Deinitialize();
        
        /// <summary>
        /// Obiekt DALFactory™ może pracować w jednym z dwóch trybów pracy z API †– tryb z
        /// sesją użytkownika wyznaczonego przez autoryzację oraz sesją stworzoną samodzielnie
        /// w wypadku kiedy użytkownik nie został uwierzytelniony lub nie inicjalizujemy API.
        /// W wypadku kiedy korzystamy z sesji użytkownika należy przed wyżej wymienionymi
        /// operacjami usunąć dotychczasową sesję i ustawić jako sesję a sesję użytkownika za
        /// pomocą metody UseSession. Identyfikator sesji możemy otrzymać używając odpowiedniej
        /// metody z obiektu WorkSession biblioteki VCL. 
        /// </summary>
        /// <param name="sessionId">zawiera unikalny identyfikator istniejącej sesji (istotne w wypadku stosowania
        /// sesji użytkownika).</param>
        HResult UseSession(string sessionId);

        /// <summary>
        /// zawiera unikalny identyfikator istniejącej sesji (istotne w wypadku stosowania
        /// sesji użytkownika).
        /// </summary>
        HResult OpenSession(string sessionId, bool uisession);

        /// <summary>
        /// Metoda służąca do uwierzytelnienia użytkownika w przypadku kiedy API zostało
        /// uruchamiane jako samodzielna aplikacja. W wypadku kiedy API używane jest wraz z
        /// innymi aplikacjami Lorvomex (poprzez wykorzystanie API Funkcje Lorvomex i Lorvomex
        /// SQL Serwer) użytkownik zostaje uwierzytelniony automatycznie i po wywołaniu metody
        /// zostanie zwrócony błąd.
        /// W wypadku kiedy metoda autoryzacji zostanie wywołana wicej niż jeden raz rzucony
        /// zostanie błąd. Jest to związane z tym że DALFactory™ działa jako aplikacja w
        /// pojedynczej instancji. Aby uwierzytelnić innego użytkownika należy zakończyć sesję
        /// za pomocą metody Terminate i ponownie wywołać API autoryzacji.
        /// </summary>
        /// <param name="firmGroup">Firma grupa. </param>
        /// <param name="userName">Nazwa użytkownika.</param>
        /// <param name="integrated">Wartość określająca czy API używane będzie w trybie Authentication Domain.</param>
        /// <param name="password">Hasło użytkownika.</param>
        HResult AuthenticateUser(string firmGroup, string userName, bool integrated, string password);
        
        /// <summary>
        /// Metoda służąca do wyczyszczenia danych użytkownika, po uprzednim wywołaniu metody
        /// AuthenticateUser.
        /// </summary>
        HResult ResetAuthenticatedUser();

        /// <summary>
        /// W niektórych wypadkach (w przypadku wywołań serwerowych) nie jest możliwe
        /// zagwarantowanie właściwych wartości parametrów inicjalizacyjnych pluginów. W tym
        /// celu należy wykorzystać metodę GetInitializeRequirements i odczytać zalecane
        /// parametry.
        /// </summary>
        /// <param name="plugin">Nazwy i wersje pluginów, które powinny zostać użyte.</param>
        HResult GetInitializeRequirements(out DALPlugin[] plugin);


        /// <summary>
        /// API używa mechanizmu wyjątków i umożliwia zwracanie  kontekstu błędów. Metoda
        /// zwraca informacje na temat ostatniego błędu API o ile taki wystąpił.
        /// </summary>
        /// <param name="errorMessage">Informacja zwracana przez API.</param>
        HResult GetLastErrorMessage(out string errorMessage);

        /// <summary>
        /// Zwraca numer wersji
        /// </summary>
        /// <param name="version">Zwracany numer wersji</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetVersion(out string version);
        /// <summary>
        /// Zwraca numer wersji
        /// </summary>
        /// <param name="minor">Składowa wersji</param>
        /// <param name="build">Składowa wersji</param>
        /// <param name="revision">Składowa wersji</param>
        /// <returns>Kod błędu, SKOK</returns>
        HResult GetVersionFull(out int major, out int minor, out int build, out int revision);

        /// <summary>
        /// Metoda umożliwia zmianę formatu daty z którym operuje API oraz aplikacje. Domyślna
        /// wartość to RRRR-MM-DD.
        /// </summary>
        /// <param name="culture">nie używany</param>
        /// <param name="pattern">wzorzec daty, np <i>"rrrr-mm-dd"</i> lub <i>"rrrr.mm.dd"</i> lub <i>"rrrr_mm_dd"</i>.</param>
        /// <returns>Wykryte wyjątki</returns>
        HResult SetDateTimeParseFormat(string culture, string pattern);

        /// <summary>
        /// Metoda umożliwia zwrócenie bieżącego formatu daty z którym operuje API. Domyślna
        /// wartość to RRRR-MM-DD.
        /// </summary>
        /// <param name="culture">nazwa kultury narodowej</param>
        /// <param name="pattern">wzorzec daty</param>
        /// <returns>Wykryte wyjątki</returns>
        HResult GetDateTimeParseFormat(out string culture, out string pattern);

        /// <summary>
        /// Converts the COM-friendly LId/GId pair into the IIdentifier that the other methods
        /// accept.
        /// </summary>
        HResult ScomId2Identifier(IScomId scomId, out IIdentifier id);

        /// <summary>
        /// The identifier of the current session; UseSession and OpenSession take this kind of
        /// value.
        /// </summary>
        string SessionId { get; }
        
        /// <summary>
        /// The sub-objects below rely on the API having been initialized first.
        /// </summary>
        IUsers Users { get; }

        IPermissions Permissions { get; }

        IAmDataViews DataViews { get; }

        IStructTree StructTree { get; }

        /// <summary>
        /// Persons, employees, contractors and wares are reached through this property.
        /// </summary>
        ISubjects Subjects { get; }
    }
}
