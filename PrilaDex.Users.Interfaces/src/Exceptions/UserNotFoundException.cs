/*
 * UserException is the common base of two user errors, so one catch clause handles both; each
 * subclass builds its own fixed message, one of them inserting the missing login.
 */
using System;

namespace PrilaDex.Users.Interfaces.Exceptions
{
    public class UserException : Exception
    {
        public UserException(string message)
            : base(message)
        {
        }
    }

    public class UserNotFoundException : UserException
    {
        /// <summary>
        /// A null login formats as empty text inside the quotes.
        /// </summary>
        public UserNotFoundException(string userLogin)
            : base(string.Format("W bazie danych nie odnaleziono użytkownika '{0}'.", userLogin))
        {
        }
    }

    public class AdminUserNeededException : UserException
    {
        public AdminUserNeededException()
            : base("Brak zalogowanego użytkownika z prawem do zarządzania uprawnieniami.")
        {
        }
    }
}
