using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Users common to every database: the built-in administrator account.
    /// </summary>
    public static class FCommon
    {
        /// <summary>
        /// Identifier of the administrator account (login "Admin") in the database of the session;
        /// CIdentifier.Empty when the account is not there.
        /// </summary>
        public static IIdentifier Admin
        {
            get { return FUsers.GetUserIdentifierByLogin("Admin"); }
        }
    }
}
