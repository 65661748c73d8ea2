using System;

namespace Lorvomex.Common.Defs.TimeSync
{
    #region Definicje klas współdzielących

    /// <summary>
    /// Wyliczenie definiujące źródło użyte do pobrania czasu jakim będzie operować SCommonTime
    /// </summary>
    public enum TimeFetchSource
    {
        /// <summary>
        /// Names the place the time was taken from. It is an enum, so reordering or inserting
        /// members changes the underlying numbers.
        /// </summary>
        LocalMachine,
        TimeServer,
        DomainController,
        ExternalSource,
        /// <summary>
        /// Pobrano czas z GlobalConfigServer
        /// </summary>
        GlobalConfigServer,
        /// <summary>
        /// The time came from a UDP broadcast reply, whose fields are named in
        /// BroadcastMessageResponseParams.
        /// </summary>
        Broadcast
    }

    #endregion //Definicje klas współdzielących

    #region Stałe wykorzystywane w transmisji UDP dotyczące synchronizacji

    /// <summary>
    /// Parametry żądania synchronizacji UDP wysyłanego z klienta
    /// </summary>
    internal static class BroadcastMessageRequestParams
    {
        /// <summary>
        /// These are the keys of a client's UDP sync request. The server sends its answer to the
        /// port carried under ResponsePort.
        /// </summary>
        public const string CLIENT_PROCESS_ID = "PID";
        public const string CLIENT_SC_VERSION = "Version";
        public const string CLIENT_RESPONSE_PORT = "ResponsePort";
    }
    /// <summary>
    /// Parametry żądania synchronizacji odpowiedzi serwera wysyłanego do klienta
    /// </summary>
    internal static class BroadcastMessageResponseParams
    {
        /// <summary>
        /// These are the keys of the server's UDP reply. A client reads them by these exact names,
        /// so renaming one breaks sync with peers that run a different build.
        /// </summary>
        public const string SERVER_TIMESTAMP = "TimeStamp";
        public const string SERVER_MACHINE_NAME = "ServerName";
        public const string SERVER_PROCESS_PID = "ServerPID";
        public const string SERVER_CLIENT_ID = "ServerCID";
        public const string SERVER_LAST_SYNCED = "ServerLastSyncedTimeStamp";
        public const string SERVER_STRATEGY = "ServerStrategy";
        public const string SERVER_LAST_SYNC_STRATEGY = "ServerLastSyncStrategy";
    }
    #endregion // Stałe wykorzystywane w transmisji UDP dotyczące synchronizacji
}
