/*
 * Turns a login exception's message type into the interaction type that the exception-handling
 * hints expose.
 */
using System;
using PrilaDex.Common.Interfaces;
using PrilaDex.Users.Interfaces.Exceptions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace PrilaDex.Users.SQL.ApplicationLayer.Providers
{
    public class LoginExceptionHandlingHintsProvider:IExceptionHandlingHintsProvider<LoginException>
    {
        #region Implementation of IExceptionHandlingHintsProvider

        public ExceptionHandlingHints GetHints(Exception ex)
        {
            ExceptionHandlingHints hints=new ExceptionHandlingHints();
            // The cast throws InvalidCastException if the exception is not a LoginException, so
            // only login exceptions may be routed here.
            var loginEx=(LoginException) ex;
            switch (loginEx.MessageType)
            {
                case MessageType.Information:
                    hints.InteractionType = InteractionType.Information;
                    break;
                case MessageType.Warning:
                    hints.InteractionType = InteractionType.Warning;
                    break;
                // Unhandled and application errors both map to the error interaction; any other
                // value leaves the default InteractionType on the hints.
                case MessageType.UnhandledError:
                    hints.InteractionType = InteractionType.Error;
                    break;
                case MessageType.ApplicationError:
                    hints.InteractionType = InteractionType.Error;
                    break;
            }
            return hints;
        }

        #endregion
    }
}
