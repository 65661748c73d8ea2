using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Zakres typów użytkowników obowiązujący w bieżącej sesji.
    /// </summary>
    public class UserTypeScope : IDisposable
    {
        /// <summary>
        /// Scopes nest per session as a stack, and only the newest scope's types count as the
        /// session's types.
        /// </summary>
        private List<String> types = new List<string>();
        private UserTypeScope parentScope = null;
        private bool disposed;



        /// <summary>
        /// Scope reprezentujący szereg typów jako zbiór przekazuwany w konstruktorze.
        /// </summary>
        /// <param name="userTypes">Tablica typów.</param>
        public UserTypeScope(params string[] userTypes)
        {
            // Dodanie wszystkich typów z tablicy userType do zbioru naszego scope.
            if (userTypes != null)
                foreach (string type in userTypes)
                    this.types.Add(type);

            // Locks on the type, so stack changes are serialised across all sessions in the
            // process.
            lock (typeof(UserTypeScope))
            {
                // Pobranie (lub stworzenie) zbioru stacków nakładających na siebie UserTypeScope 
                // (bo jeden mógł uruchomic kolejny w innym obiekcie).
                Stack<UserTypeScope> usStack = FCommonServer.CurrentSession.GetData<Stack<UserTypeScope>>(sessionKey);
                // The new stack is written to the session only when the first scope is pushed.
                // Later scopes push onto the same stored instance.
                if (usStack == null)
                    usStack = new Stack<UserTypeScope>();

                if (usStack.Count == 0)
                {
                    // Jesli stos jest pusty ten Scope jest pierwszy - dodajemy go na górę.
                    usStack.Push(this);
                    FCommonServer.CurrentSession[sessionKey] = usStack;
                }
                else
                {
                    // Jesli stos nie jest pusty musimy powiązać ten scope z poprzednim
                    parentScope = usStack.Peek();
                    // ... a następnie wskoczyc na stos.
                    usStack.Push(this);
                }
            }
        }

        /// <summary>
        /// Klucz dostepu do zbioru stackow tego Scope w sesji.
        /// </summary>
        private static String sessionKey
        {
            // Klucz nie powoduje uzywania przy zaglagiwaniu do sesji zadnych lockow. Lepsze to niż rejestrowanie 
            // stałej w kilu miejscach.
            get { return "{52CB6E4E-22AC-49a6-AEBC-24FC8AFA1390}"; }
        }

        /// <summary>
        /// Metoda pomocnicza na zewnątrz.
        /// </summary>
        public void Dispose()
        {
            // Dispose pops whatever is on top, not necessarily this instance. Scopes must
            // therefore be disposed in reverse order of creation, for example with nested using
            // blocks.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sprzątamy po zakresie.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Podwójny Dispose też ok.
            if (!disposed)
            {
                try
                {
                    lock (typeof(UserTypeScope))
                    {
                        // Pobranie zbioru stackow obiektow tego typu.
                        Stack<UserTypeScope> usStack = FCommonServer.CurrentSession.GetData<Stack<UserTypeScope>>(sessionKey);
                        // A missing or empty stack is tolerated, so disposing never throws for
                        // lack of a scope.
                        if (usStack != null && usStack.Count > 0)
                            usStack.Pop();
                    }
                }
                finally
                {
                    // Set in finally, so a failure reaching the session still marks the scope
                    // disposed and a second Dispose does nothing.
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Typy skonfigurowane w Content value w tym zakresie.
        /// </summary>
        public String[] UserTypes
        {
            // Returns a copy; callers cannot alter the scope's types.
            get { return this.types.ToArray(); }
        }

        /// <summary>
        /// Bieżące typy dostępne w sesji (typy z objętych zakresem serwerów obiektów Content value).
        /// </summary>
        public static String[] SessionUserTypes
        {
            // Returns an empty array, never null, when no scope is open. Reads without the lock
            // used by the constructor and Dispose.
            get
            {
                // atakujemy tylko 'góre' stosu.
                Stack<UserTypeScope> usStack = FCommonServer.CurrentSession.GetData<Stack<UserTypeScope>>(sessionKey);
                // Jak nie ma zakresu to nie ma typów.
                return (usStack == null || usStack.Count == 0) ? new string[0] : usStack.Peek().UserTypes;
            }
        }
    }
}
