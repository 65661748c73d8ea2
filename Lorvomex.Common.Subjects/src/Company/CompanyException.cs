using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Company
{
    #region CompanyException class

    /// <summary>
    /// Wyjątek używany przez bibliotekę obsługi firm.
    /// </summary>
    [Serializable()]
    public class CompanyException : EVRIVIKException
    {
        /// <summary>
        /// This default is what EventId reports unless it is set. GetObjectData does not write it,
        /// so a deserialized instance reports this default again.
        /// </summary>
        private String    eventId = "Company.General";

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public CompanyException() : base() { }

        /// <summary>
        /// Konstruktor inicjujący treść komunikatu.
        /// </summary>
        public CompanyException(string message) : base(message) { }

        #region constructors with formatting
        /// <summary>
        /// Konstruktor inicjujący treść komunikatu.
        /// </summary>
        public CompanyException(String msg, params Object[] args) : base(EVRIVIKUtility.FormatString(msg, args)) { }
        #endregion

        #region serialization stuff

        /// <summary>
        /// Konstruktor deserializujący dane do tego obiektu.
        /// </summary>
        /// <param name="info">Obiekt przechowujący serializowane dane danego typu.</param>
        /// <param name="context">Przekazywanie informacji o strumieniu (w przyszłości opcjonalne).</param>
        protected CompanyException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Metoda odpowiedzialna za serializację danych relacyjnych do strumienia.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Only the base data is serialized. EventId is not part of the stream.
            base.GetObjectData(info, ctxt);
        }
        #endregion

        #region properties

        /// <summary>
        /// Właściwość, która określa event id.
        /// </summary>
        public override string EventId
        {
            get
            {
                return eventId;
            }
            set
            {
                eventId = value;
            }
        }
        #endregion

    }

    #endregion
}
