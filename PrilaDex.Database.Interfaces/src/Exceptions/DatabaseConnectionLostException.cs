/*
 * Exception for a lost database connection; both constructors default the message to a fixed
 * Polish text, and one also keeps the underlying exception as inner.
 */
using System;

namespace PrilaDex.Database.Interfaces.Exceptions
{
    public class DatabaseConnectionLostException : Exception
    {
        public DatabaseConnectionLostException(Exception innerException, string message = "Brak połączenia do bazy danych")
            :base(message, innerException)
        {
        }

        public DatabaseConnectionLostException(string message = "Brak połączenia do bazy danych")
            : base(message)
        {
        }
    }
}
