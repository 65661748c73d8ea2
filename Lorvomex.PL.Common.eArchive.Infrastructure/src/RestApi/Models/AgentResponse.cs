using Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces;
using System;
using System.Net.Http;
using System.Text;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models
{
    /// <summary>
    /// Represents agent's response result. That result can be used for getting message and attaching exception (if occured).
    /// </summary>
    public class AgentResponse
    {
        public AgentResponse()
        {
        }

        /// <summary>
        /// Exception stays null, so a response built here reports no error until AttachException is
        /// called.
        /// </summary>
        public AgentResponse(HttpResponseMessage message, AgentResponseStatus status) : this()
        {
            this.HttpResponse = message;
            this.ResponseStatus = status;
        }

        private StringBuilder message = new StringBuilder();

        public Exception Exception { get; private set; }

        public HttpResponseMessage HttpResponse { get; set; }

        public AgentResponseStatus ResponseStatus { get; set; }

        public virtual string AdditionalMessage
        {
            get { return this.message.ToString(); }
            // Setting appends rather than replaces: each non-blank value becomes a new line, and
            // null or whitespace is ignored.
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                    this.message.AppendLine(value);
            }
        }
        /// <summary>
        /// Check if object had an error.
        /// </summary>
        public bool HasError
        {
            get
            {
                return Exception != null;
            }
        }

        /// <summary>
        /// Attach exception.
        /// </summary>
        /// <param name="exception">Exception instance.</param>
        public void AttachException(Exception exception)
        {
            // Replaces any previously attached exception; passing null clears the error state.
            this.Exception = exception;
        }

        /// <summary>
        /// Clears only the additional messages; an attached exception stays.
        /// </summary>
        public void ClearMessages()
        {
            this.message.Clear();
        }
        /// <summary>
        /// Throw exception if object has an error. If no error, no exception will be thrown.
        /// </summary>
        public void ThrowIfError()
        {
            if (this.HasError)
            {
                // Rethrowing the stored instance resets its stack trace to this point.
                throw this.Exception;
            }
        }

    }
}
