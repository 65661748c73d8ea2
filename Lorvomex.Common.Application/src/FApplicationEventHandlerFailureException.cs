/*
 * Wraps an exception raised while invoking an application event handler, keeping that inner
 * exception and a target string next to the base message. The internal constructor builds the
 * message from a resource format and the inner exception's message. The serialization constructor
 * and GetObjectData carry both extra fields under the keys Failure and Target, so those keys must
 * stay matched.
 */
using System;
using System.Text;

#region Lorvomex.Usings

using Lorvomex.Common.Resources;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion

namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class FApplicationEventHandlerFailureException : FApplicationGeneralException
    {
        Exception failure;
        string target;
        private FApplicationEventHandlerFailureException() : base() { }

        public FApplicationEventHandlerFailureException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            target = information.GetString("Target");
            // The stored object is cast back to Exception, and GetValue throws if no Failure entry
            // exists.
            failure = (Exception)information.GetValue("Failure", typeof(Exception));
        }
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("Failure", Failure);
            information.AddValue("Target", Target);
        }
        /// <summary>
        /// failureOccouredWhileInvoking must not be null, because its Message is read in the base
        /// call before the body runs.
        /// </summary>
        internal FApplicationEventHandlerFailureException(string target, Exception failureOccouredWhileInvoking) :
            base(Resource.EX_APPL_HANDLER_INVOKE_ERROR, failureOccouredWhileInvoking.Message)
        {
            failure = failureOccouredWhileInvoking;
            this.target = target;
        }

        public string Target { get { return target; } }
        public Exception Failure { get { return failure; } }
    }
}
