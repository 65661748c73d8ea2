using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;


namespace Lorvomex.Common.Defs.TimeSync
{
    /// <summary>
    /// Obiekt reprezentujący hosta świadczącego SCTP 
    /// </summary>
    /// <remarks>
    /// Ten obiekt jest używany w celach informacyjnych, nie należy go
    /// debugować żadną formą synchronizacji czasu, gdyż hosta można przypisać do
    /// żadnej strategii (synchWith...), dane obiektu są nieaktualizowane!
    /// </remarks>
    public class BroadcastTimeServer
    {
        private string hostName;
        private IPEndPoint endPoint;
        private string request;
        private string response;
        private DateTime requestTimeStamp;
        private DateTime responseTimeStamp;
        private DateTime serverTimeStamp;
        private int clientListeningPort;

        private Dictionary<string, string> requestValues;
        private Dictionary<string, string> responseValues;

        internal BroadcastTimeServer(int clientListeningPort,  IPEndPoint endPoint, string request, string response, DateTime requestTimeStamp,
            DateTime responseTimeStamp)
        {
            this.clientListeningPort = clientListeningPort;
            this.endPoint = endPoint;
            try
            {
                this.hostName = Dns.GetHostEntry(this.endPoint.Address).HostName;
            }
            catch (SocketException)
            {
                this.hostName = this.endPoint.Address.ToString();
            }
            this.request = request;
            this.response = response;
            this.requestTimeStamp = requestTimeStamp;
            this.responseTimeStamp = responseTimeStamp;
            this.requestValues = _CommandsParseHelper._GetValuesFromString(this.request);
            this.responseValues = _CommandsParseHelper._GetValuesFromString(this.response);

            if (this.responseValues.ContainsKey("TimeStamp"))
            {
                try
                {
                    this.serverTimeStamp = new DateTime(Int64.Parse(this.responseValues["TimeStamp"]));
                }
                catch
                {
                    this.serverTimeStamp = EVRIVIKDateTime.MinValue;
                }
            }
            else 
                this.serverTimeStamp = EVRIVIKDateTime.MinValue;
        }

        /// <summary>
        /// Stan hosta, może być 'Synchronized' lub 'NotSynchronized'
        /// </summary>
        public ServerState State
        {
            get
            {
                var src = this.responseValues.ContainsKey("ServerLastSyncStrategy")
                    ? (TimeFetchSource) Enum.Parse(typeof(TimeFetchSource),
                        this.responseValues["ServerLastSyncStrategy"])
                    : TimeFetchSource.LocalMachine;

                return FTimeManagement.IsTimeSourceTrusted(src) && this.responseValues.ContainsKey("TimeStamp")
                    ? ServerState.Synchronized
                    : ServerState.NotSynchronized;
            }
        }

        /// <summary>
        /// Host odpowiadający na zapytanie o czas
        /// </summary>
        public string HostName
        {
            get { return this.hostName; }
        }

        /// <summary>
        /// Adres IP serwera czasu
        /// </summary>
        public IPAddress Address
        {
            get { return this.endPoint.Address; }
        }

        /// <summary>
        /// Port nadawczy serwera (ze względu na to, że przysyła UDP)
        /// </summary>
        public int ResponsePort
        {
            get { return this.endPoint.Port; }
        }

        /// <summary>
        /// Port odbiorczy serwera z którym zgłoszono się o czas
        /// </summary>
        public int ListenPort
        {
            get { return this.clientListeningPort; }
        }

        /// <summary>
        /// Rodzina adresowania wykorzystana do komunikacji
        /// </summary>
        public AddressFamily AddressFamily
        {
            get { return this.endPoint.AddressFamily; }
        }

        /// <summary>
        /// Wartości zapytania przesłanego do serwera czasu SCTP
        /// </summary>
        public Dictionary<string, string> Request
        {
            get { return new Dictionary<string, string>(this.requestValues); }
        }

        /// <summary>
        /// Wartości otrzymanej od serwera odpowiedzi na zapytanie o czas
        /// </summary>
        public Dictionary<string, string> Response
        {
            get { return new Dictionary<string, string>(this.responseValues); }
        }

        /// <summary>
        /// Różnica czasu serwera z czasem hosta odpytującego na jednostkę czasu ustawioną
        /// przez system operacyjny. Nie należy na tej wartości bazować przy rozpoczęciu odpytywania,
        /// ponieważ operacje ramkowania mogą powodować przesunięcie części w czasie zniekształcając dane!
        /// </summary>
        public TimeSpan TimeOffset
        {
            get
            {
                if (this.State == ServerState.NotSynchronized || 
                    this.serverTimeStamp == EVRIVIKDateTime.MinValue)
                    throw new InvalidOperationException();

                return (this.serverTimeStamp.Subtract(this.responseTimeStamp));
            }
        }

        /// <summary>
        /// Zwraca czas serwera przesłany w odpowiedzi na zapytanie.
        /// </summary>
        public DateTime ServerDateTime
        {
            get
            {
                if (this.State == ServerState.NotSynchronized ||
                    this.serverTimeStamp == EVRIVIKDateTime.MinValue)
                    throw new InvalidOperationException();

                return this.serverTimeStamp;
            }
        }

        /// <summary>
        /// Czas wysłania zapytania
        /// </summary>
        public DateTime RequestDateTime
        {
            get { return this.requestTimeStamp; }
        }

        /// <summary>
        /// Czas otrzymania odpowiedzi na zapytanie
        /// </summary>
        public DateTime ResponseDateTime
        {
            get { return this.responseTimeStamp; }
        }

        /// <summary>
        /// Zwraca surowy, niesparsowany ciąg znaków, zawierający
        /// wysyłane zapytanie do serwera SCTP
        /// </summary>
        public string RawRequest
        {
            get { return this.request; }
        }

        /// <summary>
        /// Zwraca surowy, niesparsowany (nieprzetworzony) ciąg znaków, zawierający
        /// odpowiedź otrzymaną od serwera SCTP
        /// </summary>
        public string RawResponse
        {
            get { return this.response; }
        }

        /// <summary>
        /// Stan serwera SCTP. Może być NotSynchronized (jeśli serwer nie ma zsynchronizowanego czasu,
        /// nie można wówczas odczytać przesunięcia) lub Synchronized - w tym przypadku nie występuje żaden
        /// ze stanów wyjątków i zwrócone zostanie przesunięcie czasu serwera do czasu lokalnego w porównaniu do
        /// czasu podanego przy żądaniu, dodatkowo zwrócony zostanie czas serwera SCTP
        /// </summary>
        public enum ServerState
        {
            /// <summary>
            /// Serwer nie jest zsynchronizowany czasowo
            /// </summary>
            NotSynchronized,

            /// <summary>
            /// Serwer jest zsynchronizowany czasowo
            /// </summary>
            Synchronized
        }
    }
}
