using System;
using System.Collections.Generic;
using System.Net;

namespace Lorvomex.Common.Defs.TimeSync
{
    /// <summary>
    /// Parametr zdarzenia ServerCore.BroadcastRequestProcessed
    /// </summary>
    public class BroadcastRequestProcessedEventArgs : EventArgs
    {
        private IPEndPoint clientEndPoint;
        private string clientRequest;
        private string serverResponse;
        /// <summary>
        /// The stamp is kept exactly as the caller passed it, with no time zone conversion.
        /// </summary>
        private DateTime eventStamp;
        Dictionary<string, object> optionalNamedParameters;


        /// <summary>
        /// A null dictionary is replaced by an empty one, so NamedParameters is never null. A
        /// passed dictionary is kept as is, not copied.
        /// </summary>
        internal BroadcastRequestProcessedEventArgs(
            IPEndPoint clientEndPoint, string clientRequest, 
            string serverResponse, DateTime eventStamp,
            Dictionary<string, object> optionalNamedParameters)
        {
            this.clientEndPoint = clientEndPoint;
            this.clientRequest = clientRequest;
            this.serverResponse = serverResponse;
            this.eventStamp = eventStamp;
            this.optionalNamedParameters = optionalNamedParameters;


            if (this.optionalNamedParameters == null)
                this.optionalNamedParameters = new Dictionary<string, object>();
        }

        /// <summary>
        /// Adres IP:port maszyny, która zapytała o czas serwera
        /// </summary>
        public IPEndPoint ClientEndPoint
        {
            get { return this.clientEndPoint; }
        }


        /// <summary>
        /// Zapytanie przesłane przez klienta
        /// </summary>
        public string ClientRequest
        {
            get { return this.clientRequest; }
        }

        /// <summary>
        /// Odpowiedź przesłana klientowi
        /// </summary>
        public string ServerResponse
        {
            get { return this.serverResponse; }
        }

        /// <summary>
        /// Moment, w którym nastąpiło zdarzenie
        /// </summary>
        public DateTime EventStamp
        {
            get { return this.eventStamp; }
        }

        /// <summary>
        /// Nazwane opcjonalne parametry zdarzenia (proces obsługi protokołu musi je
        /// wypełnić własnoręcznie) dostępne jako wartości w słowniku
        /// </summary>
        public Dictionary<string, object> NamedParameters
        {
            // Returns the stored dictionary itself, so changes made through it are seen by
            // everyone holding this instance, including the creator.
            get
            {
                return this.optionalNamedParameters;
            }
        }
    }
}
