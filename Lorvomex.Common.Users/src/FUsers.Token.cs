using System;

namespace Lorvomex.Common.Users
{
    public static partial class FUsers
    {
        /// <summary>
        /// Drops the token issued by GetUserToken, so no token is accepted in place of a password
        /// until the next one is issued (RememberUserTokenScope ends with it).
        /// </summary>
        internal static void ResetUserToken()
        {
            userTokenData = null;
        }
    }
}
