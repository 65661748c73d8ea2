using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Permissions Exception.
    /// </summary>
    [Serializable]
    public class PermissionsException : EVRIVIKException
    {
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Permission.Exception";

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsException" /> class.
        /// </summary>
        public PermissionsException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsException" /> class.
        /// </summary>
        /// <param name="message">A message about the exception.</param>
        public PermissionsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsException" /> class.
        /// </summary>
        /// <param name="msg">The message.</param>
        /// <param name="args">The agruments for the stringFormat.</param>
        public PermissionsException(string msg, params object[] args) :
            base(EVRIVIKUtility.FormatString(msg, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected PermissionsException(SerializationInfo info, StreamingContext context) : base(info, context)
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
            // This class adds no entries of its own to info. Everything that crosses a process
            // boundary is whatever EVRIVIKException writes.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Override eventid.
        /// </summary>
        /// <value>The name of the event id.</value>
        public override string EventId
        {
            // Returns this class's own field. A subclass that declares its own eventId and
            // overrides EventId replaces this value, while one that does not override reports
            // "Permission.Exception".
            get
            {
                return this.eventId;
            }

            // The setter accepts any value, including null, and affects only this instance. Every
            // constructor, the deserialization one included, runs the field initializer, so each
            // new or deserialized instance starts at "Permission.Exception".
            set
            {
                this.eventId = value;
            }
        }
    }
}
