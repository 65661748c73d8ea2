using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;

namespace PrilaDex.UI
{
    /// <summary>
    /// No-UI messenger plugin, allows using and showing <see cref="IResult"/> objects.
    /// Used in nongraphic \ background modes of Lorvomex.
    /// </summary>
    public class MessengerNoUIPlugin : IMessengerPlugin
    {
        /// <inheritdoc />
        public MessengerResult ShowResult(MessengerButtons? buttons, MessengerIcon? icon, IResult data, 
            string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out IResult result)
        {
            // The incoming result is passed back unchanged, so callers can still inspect its
            // state.
            result = data;

            // debug
            FTrace.TraceResult(data, "MessengerNoUIPlugin.ShowResult");

            // Cancel is returned whatever buttons were requested, so a caller waiting for a Yes
            // never gets one in this mode.
            return MessengerResult.Cancel;
        }

        /// <inheritdoc />
        public MessengerResult ShowMessage(MessengerButtons buttons, MessengerIcon icon, string message, bool showAnswerMemory, 
            string personalizedRememberMessage, out bool rememberAnswer)
        {
            // Nothing is shown, so no answer can be remembered.
            rememberAnswer = false;
            return MessengerResult.Cancel;
        }

        /// <inheritdoc />
        public MessengerResult GetCredentials(Uri uri, out System.Net.NetworkCredential credential)
        {
            // Credentials cannot be gathered without a user, so the call fails with an exception
            // instead of returning a result.
            throw new Exception("Niepoprawne wywołanie metody w trybie bez UI");
        }

        /// <inheritdoc />
        public MessengerResult GetFormValues(string label, string helpKeyWord, List<IInteligentTextValue> values, out Dictionary<string, string> returnDatas)
        {
            throw new Exception("Niepoprawne wywołanie metody w trybie bez UI");
        }

        /// <inheritdoc />
        public Guid StartWaiterForm(string message, int latencyMiliseconds)
        {
            // A fresh identifier is returned only so that callers have something to pass to
            // HideWaiterForm, which ignores it.
            return Guid.NewGuid();
        }

        /// <inheritdoc />
        public void HideWaiterForm(Guid identifier)
        {
            //nothing to do
        }
    }
}
