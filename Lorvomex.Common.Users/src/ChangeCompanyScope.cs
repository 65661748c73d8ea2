using System;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Wrapper do zmiany operacji na zbiorze secure set clients do potrzeby New Session.
    /// wyłączenie komunikacji bezstanowej przy odświeżanie tokena w New Session
    /// dzieki wprowadzeniu zakresu - konfigurujemy token dostepowy i stan w jaki przechodzi pierwszy klient
    /// nie ma konieczności uzycia lockow pomagających oczekiwać do uzyskania tokena
    /// </summary>
    public class ChangeCompanyScope : IDisposable
    {
        /// <summary>
        /// All state is static, so it is shared by the whole process, not kept per session. The
        /// counter tracks scopes still open.
        /// </summary>
        private static int counter = 0;
        private static object lockObj = new object();
        private static ChangeCompanyState state = ChangeCompanyState.NotActive;
        private static string token;
        private bool isDisposed = false;



        public ChangeCompanyScope()
        {
            lock (ChangeCompanyScope.lockObj)
            {
                ChangeCompanyScope.counter++;
                ChangeCompanyScope.state = ChangeCompanyState.Active;
                // Each new scope takes a fresh token, overwriting the one from any scope still
                // open.
                ChangeCompanyScope.Token = FUsers.GetUserToken();
            }
        }

        public static bool IsActive
        {
            get { return ChangeCompanyScope.state.Equals(ChangeCompanyState.Active); }
        }

        public static bool IsCanceled
        {
            get { return ChangeCompanyScope.state.Equals(ChangeCompanyState.Canceled); }
        }

        public static string Token
        {
            get { return ChangeCompanyScope.token; }
            private set { ChangeCompanyScope.token = value; }
        }

        public static void Cancel()
        {
            // Stays Canceled until a new scope sets Active or the last open scope is disposed.
            ChangeCompanyScope.state = ChangeCompanyState.Canceled;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                try
                {
                    lock (ChangeCompanyScope.lockObj)
                    {
                        // The token is cleared on every dispose. Example: with two scopes open,
                        // disposing one leaves the counter at 1 and the state Active, but Token
                        // empty.
                        ChangeCompanyScope.Token = string.Empty;
                        ChangeCompanyScope.counter--;
                        if (ChangeCompanyScope.counter == 0)
                            ChangeCompanyScope.state = ChangeCompanyState.NotActive;
                    }
                }
                finally
                {
                    isDisposed = true;
                }
            }
        }

    }
}
