using Lorvomex.Common.ObjectModel;
using Lorvomex.Common.Users;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Zawiera metody publiczne obiektu Users.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUsers : ISCOMPublicObject
    {
        /// <summary>
        /// Metoda zwraca informację o ostatnim błędzie który wystąpił w czasie wykonywania operacji.
        /// </summary>
        /// <param name="errorMessage">Treść błędu.</param>
        /// <returns>S_OK – Operacja wykonana prawidłowo, H_FAIL – Operacja zakończona niepowodzeniem.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        /// <summary>
        /// Metoda dodaje uzytkownika.
        /// </summary>
        [ComVisible(true)]
        HResult AddUser(string loginName, string description, bool disabled, bool integratedUser, DateTime activeFrom,
            DateTime activeTo, string password);


        /// <summary>
        /// Metoda dodaje użytkownika z zakresem ważności ustawionym od 1900-01-01 do 2999-01-01.
        /// </summary>
        /// <param name="loginName">Login.</param>
        /// <param name="description">Opis.</param>
        /// <param name="disabled">Pole mówiące o tym, czy użytkownik jest aktywny.</param>
        /// <param name="integratedUser">Pole mówiące o tym, czy użytkownik jest zintegrowany ze strybutem siecowym.</param>
        /// <param name="password">Hasło.</param>
        /// <returns>S_OK – Operacja wykonana prawidłowo, H_FAIL - Podany login juz istnieje w bazie danych.</returns>
        [ComVisible(true)]
        HResult AddUserFullActivityRange(string loginName, string description, bool disabled, bool integratedUser,
            string password);


        /// <summary>
        /// Metoda usuwa wskazanego użytkownika.
        /// </summary>
        /// <param name="loginName">Login - nazwa użytkownika</param>
        [ComVisible(true)]
        HResult RemoveUserByLogin(string loginName);


        /// <summary>
        /// Metoda usuwa wskazanego użytkownika.
        /// </summary>
        /// <param name="uid">Id użytkownika.</param>
        [ComVisible(true)]
        HResult RemoveUserById(IIdentifier uid);


        /// <summary>
        /// Metoda zmienia hasło użytkownika o wskazanym identyfikatorze.
        /// </summary>
        /// <param name="uid">Id użytkownika.</param>
        /// <param name="oldPassword">Stare hasło.</param>
        /// <param name="newPassword">Nowe hasło.</param>
        [ComVisible(true)]
        HResult ChangePasswordById(IIdentifier uid, string oldPassword, string newPassword);


        /// <summary>
        /// Metoda zmienia hasło użytkownika o wskazanym login.
        /// </summary>
        /// <param name="loginName">Login.</param>
        /// <param name="oldPassword">Stare hasło.</param>
        /// <param name="newPassword">Nowe hasło.</param>
        [ComVisible(true)]
        HResult ChangePasswordByLogin(string loginName, string oldPassword, string newPassword);


        /// <summary>
        /// Metoda nadaje nowe hasło użytkownikowi o podanym identyfikatorze.
        /// </summary>
        /// <param name="uid">Id użytkownika.</param>
        /// <param name="newPassword">Nowe hasło.</param>
        [ComVisible(true)]
        HResult SetPasswordById(IIdentifier uid, string newPassword);


        /// <summary>
        /// Metoda nadaje nowe hasło użytkownikowi o podanym loginie.
        /// </summary>
        /// <param name="loginName">Login.</param>
        /// <param name="newPassword">Nowe hasło.</param>
        [ComVisible(true)]
        HResult SetPasswordByLogin(string loginName, string newPassword);


        /// <summary>
        /// Metoda modyfikuje podstawowe właściwości użytkownika o wskazanym identyfikatorze.
        /// </summary>
        /// <param name="userId">Id użytkownika.</param>
        /// <param name="description">Nowy opis.</param>
        /// <param name="disabled">Nowe ustawienie pola "Aktywny" (true/false).</param>
        /// <param name="integratedUser">Nowe ustawienie pola "Zintegrowany" (true/false).</param>
        /// <param name="activeFrom">Data od obowiązywania.</param>
        /// <param name="activeTo">Data do obowiązywania.</param>
        [ComVisible(true)]
        HResult ModifyUserById(IIdentifier userId, string description, bool disabled, bool integratedUser,
            DateTime activeFrom, DateTime activeTo);

        /// <summary>
        /// Metoda sprawdza czy wskazany użytkownik ma hasło.
        /// </summary>
        /// <param name="loginName">Login użytkownika.</param>
        /// <param name="has">True, jeżeli użytkownik posiada hasło.</param>
        [ComVisible(true)]
        HResult HasPasswordByLogin(string loginName, out bool has);

        /// <summary>
        /// Metoda sprawdza czy wskazany użytkownik ma hasło.
        /// </summary>
        /// <param name="uid">Id użytkownika.</param>
        /// <param name="has">True, jeżeli użytkownik posiada hasło.</param>
        [ComVisible(true)]
        HResult HasPasswordById(IIdentifier uid, out bool has);


        /// <summary>
        /// Metoda zwraca loginy wszystkich użytkowników.
        /// </summary>
        /// <param name="loginNames">Tablica loginów użytkowników.</param>
        [ComVisible(true)]
        HResult GetLoginNames(out string[] loginNames);


        /// <summary>
        /// Metoda zwraca id wskazanego użytkownika.
        /// </summary>
        /// <param name="loginName">Login użytkownika.</param>
        /// <param name="uid">Id użytkownika.</param>
        [ComVisible(true)]
        HResult GetUserAsIdByLogin(string loginName, out IIdentifier uid);

        /// <summary>
        /// Metoda zwraca nowy obiekt typu CUser.
        /// </summary>
        /// <param name="user">Obiekt typu CUser.</param>
        [ComVisible(true)]
        HResult NewUser(out CUser user);

        /// <summary>
        /// Metoda zwraca obiekt typu CUser wskazany przez podany id użytkownika.
        /// </summary>
        /// <param name="uid">Id użytkownika.</param>
        /// <param name="user">Obiekt typu CUser.</param>
        [ComVisible(true)]
        HResult GetUserById(IIdentifier uid, out CUser user);


        /// <summary>
        /// Metoda zwraca obiekt typu CUser wskazany przez podany login użytkownika.
        /// </summary>
        /// <param name="loginName">Login użytkownika.</param>
        /// <param name="user">Obiekt typu CUser.</param>
        HResult GetUserInstanceByLogin(string loginName, out CUser user);

        /// <summary>
        /// Metoda zwraca obiekt typu CUser wskazany przez podany login użytkownika.
        /// </summary>
        /// <param name="loginName">Login użytkownika.</param>
        /// <param name="user">Obiekt typu CUser.</param>
        [ComVisible(true)]
        HResult GetUserByLogin(string loginName, out CUser user);

        /// <summary>
        /// Metoda informuje czy jest uruchomiony użytkownik programu.
        /// </summary>
        /// <param name="isOrNot">True, jeżeli jest uruchomiony użytkownik programu; false, jeżeli jest uruchomiony użytkownik system</param>
        [ComVisible(true)]
        HResult IsUserLoggedIn(out bool isOrNot);


        /// <summary>
        /// Metoda zwraca Id aktualnie zalogowanego użytkownika.
        /// </summary>
        /// <param name="userId">Id użytkownika.</param>
        [ComVisible(true)]
        HResult GetLoggedUserId(out IIdentifier userId);


        /// <summary>
        /// Metoda zwraca szczegółowe informacje o aktualnie uruchomionym zintegrowanym użytkowniku - w przypadku użytkownika innego niż zintegrowany metoda zwraca dane aktualnie zalogowanego użytkownika.
        /// </summary>
        /// <param name="firmGroup">Nazwa bazy firmy</param>
        /// <param name="userName">Nazwa użytkownika Windows</param>
        /// <param name="integrated">True - jeżeli użytkownikiem jest "użytkownik zintegrowany", false - jeżeli inny typ użytkownika.</param>
        [ComVisible(true)]
        HResult GetAuthUserDetails(out string firmGroup, out string userName, out bool integrated);

        /// <summary>
        /// Metoda zwraca iterator po wszystkich użytkownikach.
        /// </summary>
        HResult GetAllUsersCollection(out IEnumerable users);

        /// <summary>
        /// Metoda otwiera okno zarządzania użytkownikami.
        /// </summary>
        HResult ShowUsersControl();
    }
}
