/*
 * Signals that an operation cannot be performed for lack of permission. The main constructor
 * builds the message from a resource format string and a name for the operation. The other
 * constructors pass a message, format arguments, an inner exception or serialization data to
 * Exception.
 */
using PrilaDex.Users.Interfaces.DTO;
using System;
using System.Runtime.Serialization;

namespace PrilaDex.Users.ApplicationLayer.Exceptions
{
    [Serializable]
    public class NoPermissionToOperationException : Exception
    {
        public OperationId OperationId { get; set; }
        public Operation Operation { get; set; }

        /// <summary>
        /// The name shown is operation.Name when an Operation is given, otherwise operationId.Id,
        /// otherwise an empty string. It fills the resource's placeholder through the format
        /// constructor.
        /// </summary>
        public NoPermissionToOperationException(OperationId operationId, Operation operation) : this(ApplicationLayer.Resources.NoPermissionToOperation, operation != null ? operation.Name : (operationId != null ? operationId.Id : string.Empty))
        {
        }

        protected NoPermissionToOperationException()
        {
        }

        public NoPermissionToOperationException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }

        public NoPermissionToOperationException(string message) : base(message)
        {
        }

        public NoPermissionToOperationException(string stringFormat, params object[] values) : base(string.Format(stringFormat, values))
        {
        }

        public NoPermissionToOperationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
        }
    }
}
