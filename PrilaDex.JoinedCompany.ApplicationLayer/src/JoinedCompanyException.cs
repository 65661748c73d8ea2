using System;
using System.Runtime.Serialization;

namespace PrilaDex.JoinedCompany.ApplicationLayer
{
    /// <summary>
    /// Represents errors that occur during application execution.
    /// </summary>
    [Serializable]
    public class JoinedCompanyException : Exception
    {
        /// <summary>
        /// Protected, so code outside the class hierarchy has to pass a message through one of the
        /// public constructors. Only derived exception types can create an instance without one,
        /// and that instance then carries the default message that Exception supplies when no
        /// message is given.
        /// </summary>
        protected JoinedCompanyException()
            : base()
        { }

        /// <summary>
        /// Deserialises the base class correctly instead of creating just an instance of Exception.
        /// </summary>
        /// <param name="information"></param>
        /// <param name="context"></param>
        public JoinedCompanyException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        { }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <param name="message"></param>
        public JoinedCompanyException(string message)
            : base(message)
        { }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <param name="stringFormat"></param>
        /// <param name="values"></param>
        public JoinedCompanyException(string stringFormat, params object[] values)
            : base(string.Format(stringFormat, values))
        { }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public JoinedCompanyException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <inheritdoc />
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            // call base to add base classes values
            base.GetObjectData(information, context);
        }
    }
}
