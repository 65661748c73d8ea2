/*
 * Carries the user in a cancellable event, so a handler can set Cancel and explain it through
 * Reason and a MessageType that defaults to Error.
 */
using PrilaDex.Common.Interfaces;
using System.ComponentModel;

namespace PrilaDex.Users.Interfaces.DTO
{
    public class LoggingCancelEventArgs : CancelEventArgs
    {
        private User user;

        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public MessageType MessageType { get; set; } = MessageType.Error;

        public LoggingCancelEventArgs(User user)
        {
            this.user = user;
        }

        public string Reason { get; set; }
    }
}
