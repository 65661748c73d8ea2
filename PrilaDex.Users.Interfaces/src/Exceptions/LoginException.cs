/*
 * A login failure message paired with a MessageType that stays at its default unless set.
 */
using System;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Users.Interfaces.Exceptions
{
    public class LoginException : Exception
    {
        public LoginException(string message)
            : base(message)
        { ;}

        public MessageType MessageType { get; set; }
    }
}
