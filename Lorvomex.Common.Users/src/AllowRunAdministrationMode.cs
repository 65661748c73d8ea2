using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// W programie wprowadzone zostało rozróżnienie na logowanie w trybie normalnym i Admin.
    /// Admin dostaje prawa do konfiguracji systemu (tworzenie uzytkownikow jako administrator, modyfikacja uprawnien
    /// wszystkich operatorow, ustawianie uprawnien operatora systemu).
    /// Klasa wprowadzona by umożliwić pracę z normalnymi uprawnieniami operatora admina, ktory mimo tego bedzie mogl uruchomic
    /// program w trybie admina.
    /// Jest to ustawienie sesja-owe, nie wplywa na stan bazy, wiec w kazdej chwili pracy mozna sie 'przelogowac'.
    /// </summary>
    [Serializable]
    public class AllowRunAdministrationMode
    {
        /// <summary>
        /// Session-level flag stored as a BoolLock under this key; it never touches the database.
        /// </summary>
        private const String sessionKey = "{3342D884-E683-4FD7-AFC7-C769DD73F4D5}";

        public static bool IsActive
        {
            // A missing key reads as false.
            get { return FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession.GetData<BoolLock>(sessionKey).State; }
            set
            {
                // The first set creates the entry; later sets change the stored BoolLock in place.
                if (!FCommonServer.CurrentSession.ContainsKey(sessionKey))
                    FCommonServer.CurrentSession.Add(sessionKey, new BoolLock(value));
                else
                    FCommonServer.CurrentSession.GetData<BoolLock>(sessionKey).State = value;
            }
        }
        /// <summary>
        /// Private constructor, since only the static member is used.
        /// </summary>
        private AllowRunAdministrationMode() { }
    }
}
