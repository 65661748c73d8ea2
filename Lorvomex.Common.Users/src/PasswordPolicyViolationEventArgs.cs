/*
 * Carries the id of a user and the result describing a password policy violation; as a
 * CancelEventArgs it lets handlers set Cancel. Only code in the same assembly can create it.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public class PasswordPolicyViolationEventArgs : System.ComponentModel.CancelEventArgs
    {
        private IIdentifier userID;
        private IResult reason;

        public IIdentifier UserID
        {
            get { return userID; }
        }

        public IResult Reason
        {
            get { return reason; }
        }

        internal PasswordPolicyViolationEventArgs(IIdentifier userId, IResult r)
        {
            reason = r;
            userID = userId;
        }

    }
}
