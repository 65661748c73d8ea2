using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Users Exception.
    /// </summary>
    [Serializable]
    public class UsersException : EVRIVIKException
    {
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Users.Exception";

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersException" /> class.
        /// </summary>
        public UsersException()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="UsersException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public UsersException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersException" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="args">The agruments for the stringFormat.</param>
        public UsersException(string msg, params object[] args) :
            base(EVRIVIKUtility.FormatString(msg, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected UsersException(SerializationInfo info, StreamingContext context) : base(info, context)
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
            // Only EVRIVIKException contributes to info. Any field added to this class needs writing
            // here and reading back in the protected constructor, or it is lost across a process
            // boundary.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Override eventid.
        /// </summary>
        /// <value>The name of the event id.</value>
        public override string EventId
        {
            // Returns this class's own field. UsersChangeCancelledException keeps a separate field
            // and overrides this property, so its identifier never comes from here.
            get
            {
                return this.eventId;
            }

            // There is no validation, so null is accepted. The initializer runs in every
            // constructor, including deserialization, so each instance starts at
            // "Users.Exception".
            set
            {
                this.eventId = value;
            }
        }
    }
}
