/*
 * Exception raised for database errors, with constructors for a plain message, a format string
 * with arguments, a wrapped inner exception, and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace PrilaDex.Database.ApplicationLayer
{
    [Serializable]
    public class DatabaseException : Exception
    {
        protected DatabaseException()
        {
        }

        public DatabaseException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }

        public DatabaseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Formats the message with string.Format; a format string whose placeholders exceed the
        /// supplied values throws FormatException instead.
        /// </summary>
        public DatabaseException(string stringFormat, params object[] values) : base(string.Format(stringFormat, values))
        {
        }

        public DatabaseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// No extra fields are stored, so this only forwards to the base.
        /// </summary>
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
        }
    }
}
