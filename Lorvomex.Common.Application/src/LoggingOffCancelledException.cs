/*
 * Signals that logging off was cancelled and carries a flag telling whether the message should be
 * shown.
 */
using System;

#region Lorvomex.Usings

using System.Runtime.Serialization;
using System.Security.Permissions;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.Application
{
    [Serializable()]
    public class LoggingOffCancelledException : FApplicationGeneralException
    {
        bool showMessage;
        protected LoggingOffCancelledException() : base() { }

        public LoggingOffCancelledException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }

        public LoggingOffCancelledException(string message, bool showMessage)
            : base(message)
        {
            this.showMessage = showMessage;
        }

        public bool ShowMessage
        {
            get { return showMessage; }
        }
        /// <summary>
        /// Only the base data is written, and the serialization constructor reads nothing extra, so
        /// ShowMessage is false after deserialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
        }
    }
}
