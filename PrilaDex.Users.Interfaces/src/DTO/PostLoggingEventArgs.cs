/*
 * Plain event data carrying a settable User, with no cancel flag, reason or message type.
 */
using System;

namespace PrilaDex.Users.Interfaces.DTO
{
    public class PostLoggingEventArgs : EventArgs
    {
        private User user;

        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public PostLoggingEventArgs(User user)
        {
            this.user = user;
        }

    }
}
