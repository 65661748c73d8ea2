using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// User cancelled loggingoff.
    /// </summary>
    [Serializable]
    public class UserLoggingOffCancelledException : LoggingOffCancelledException
    {
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Users.LoggingOffCancelled";

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLoggingOffCancelledException" /> class.
        /// </summary>
        protected UserLoggingOffCancelledException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLoggingOffCancelledException" /> class.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <param name="context">The context.</param>
        public UserLoggingOffCancelledException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see
        /// cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the
        /// exception.
        /// </summary>
        /// <param name="info">
        /// The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the
        /// serialized object data about the exception being thrown.
        /// </param>
        /// <param name="ctxt">
        /// The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains
        /// contextual information about the source or destination.
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="info" /> parameter is a null reference (Nothing in Visual
        /// Basic).
        /// </exception>
        /// <filterpriority>2</filterpriority>
        /// <PermissionSet>
        /// 	<IPermission
        ///         class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///         version="1" PathDiscovery="*AllFiles*" />
        /// 	<IPermission
        ///         class="System.Security.Permissions.SecurityPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        ///         version="1" Flags="SerializationFormatter" />
        /// </PermissionSet>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // This class adds nothing to info beyond what LoggingOffCancelledException writes. The
            // deserialization constructor is public here, so code outside the type hierarchy can
            // also rebuild an instance from serialized data.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserLoggingOffCancelledException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="showMessage">if set to <c>true</c> [show message].</param>
        public UserLoggingOffCancelledException(string message, bool showMessage)
            : base(message, showMessage)
        {
        }

        /// <summary>
        /// Event ID.
        /// </summary>
        /// <value>Event ID.</value>
        public override string EventId
        {
            // This overrides the EventId from LoggingOffCancelledException, so this type reports
            // "Users.LoggingOffCancelled" in place of the base class's identifier.
            get
            {
                return this.eventId;
            }

            // Any value is accepted, including null. The field initializer runs in every
            // constructor, including deserialization, so each instance starts at
            // "Users.LoggingOffCancelled".
            set
            {
                this.eventId = value;
            }
        }
    }
}
