using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Handles the exceptions the application's screens catch: the exception is logged, a plug-in
    /// that can handle it does so (and says whether the user is still told), otherwise the user gets
    /// an error (or warning) message with the text of the first resolver that knows the exception,
    /// or the exception's own message.
    /// </summary>
    public class ExceptionHandler : IExceptionHandler
    {
        private readonly IEnumerable<IExceptionHandlerPlugin> plugins;
        private readonly IShowMessage showMessage;
        private readonly IExceptionsLog exceptionsLog;
        private readonly List<IExceptionUserInfoResolver> resolvers = new List<IExceptionUserInfoResolver>();

        public ExceptionHandler(IEnumerable<IExceptionHandlerPlugin> plugins, IShowMessage showMessage, IExceptionsLog exceptionsLog)
        {
            this.plugins = plugins ?? Enumerable.Empty<IExceptionHandlerPlugin>();
            this.showMessage = showMessage;
            this.exceptionsLog = exceptionsLog;
        }

        public void HandleException(Exception ex)
        {
            HandleException(ex, null);
        }

        public void HandleException(Exception ex, string operationTitle, object owner = null, bool isWarning = false)
        {
            exceptionsLog.LogUnhandledException(ex);

            IExceptionHandlerPlugin plugin = plugins.FirstOrDefault(p => p.CanHandle(ex));
            if (plugin != null)
            {
                plugin.Handle(ex);
                if (!plugin.ShowMessage)
                    return;
            }

            IExceptionUserInfoResolver resolver = resolvers.FirstOrDefault(r => r.CanResolve(ex));
            string message = resolver != null ? resolver.GetUserInfo(ex) : ex.Message;

            if (isWarning)
            {
                if (operationTitle == null)
                    showMessage.ShowWarning(message, owner);
                else
                    showMessage.ShowWarning(message, operationTitle, owner);
            }
            else
            {
                if (operationTitle == null)
                    showMessage.ShowError(message, owner);
                else
                    showMessage.ShowError(message, operationTitle, owner);
            }
        }

        public void RegisterUserInfoResolver(IExceptionUserInfoResolver resolver)
        {
            resolvers.Add(resolver);
        }
    }
}
