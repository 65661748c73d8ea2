using Lorvomex.Common.Defs;
using System;
using System.Threading;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// WCF cyklicznie przełącza się pomiędzy sesjami: 'default' i 'explorer' - powoduje to wystąpienia wyjątków w teście jednostkowym. Obsługiwana klasa jest m.in. do zarządzania tymi sesjami.
    /// </summary>
    public static class CommonSessionHelper
    {
        /// <summary>
        /// W teście działającym po stronie serwera WCF odwołania do FCommonServer zwrócą null.
        /// </summary>
        /// <returns>Return null if otwarta sesja nie została przydzielona.</returns>
        public static string GetCurrentSessionId()
        {
            // CurrentSession is read only when a session is open, so callers get null instead of
            // touching an unopened session.
            return FCommonServer.CurrentSessionOpened
                ? FCommonServer.CurrentSession.SessionId
                : null;
        }

        /// <summary>
        /// Pozwala wymusić na wątku by wykonywał się w kontekście sesji przekazanej w SessionId. Dzięki użyciu sesji o nazwie "" nie potrzeba stosować pełnego zestawu SetCredential.
        /// </summary>
        /// <param name="sessionId">Sesja na rzecz której ma działać wątek w przypadku użycia using.</param>
        /// <returns>Obiekt IDisposable, który należy zamknąć za pomocą using.</returns>
        public static IDisposable UseSession(string sessionId)
        {
            // The returned scope must be disposed, typically with using, so the thread leaves the
            // given session when the block ends.
            return new ThreadSessionScope(sessionId);
        }

        /// <summary>
        /// Używany w bibliotece Common.CommonSession. Ta część sprawdza tylko czy wątek wykonuje się w kontekście właściwej sesji.
        /// </summary>
        /// <param name="currentSessionId">Null, jęśli nie mamy otwartej sesji. W innym wypadku bieżąca sesja.</param>
        /// <param name="defaultSessionId">Null, jeśli nie występuje etap Initial aplikacji. Nazwa automatycznie otwieranej sesji. Scenariusz wykorzystania znany jest tylko w kodzie Common i tylko dzięki temu statycznemu kodowi Platformy.</param>
        /// <returns>
        /// True, jeśli jest to wątek tej samej puli, który wykonuje się w kontekście zewnętrznej sesji. Inne wątki są zwykle ignorowane.</returns>
        public static bool IsPoolThreadInForeignSession(out string currentSessionId, out string defaultSessionId)
        {
            // Both ids are returned through out parameters even when the result is false, so
            // callers can log or compare them.
            currentSessionId = GetCurrentSessionId();
            defaultSessionId = FCommonServer.DefaultSessionName;
            // True only for a thread-pool thread whose open session differs from the default one;
            // an empty or missing id on either side always gives false.
            return Thread.CurrentThread.IsThreadPoolThread && !string.IsNullOrEmpty(currentSessionId) && !string.IsNullOrEmpty(defaultSessionId) && currentSessionId != defaultSessionId;
        }
    }
}
