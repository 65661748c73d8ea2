using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// To be raised from the server when client exceptions occur.
    /// This way the service can send security information about the server e.g. file paths,
    /// server name, server implementation.
    /// In these cases no exception of this type should be raised as the client EVRIVIKExceptions are
    /// transient.
    /// For remoting interop these exceptions are sent across AppDomain boundaries.  Maintaining
    /// typesafety.  All logging is handled by the central exception handler.
    /// </summary>
    [Serializable]
    public class ServiceCommonUserException : EVRIVIKException
    {
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "CommonUser.Exception";

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommonUserException" /> class.
        /// </summary>
        public ServiceCommonUserException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommonUserException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ServiceCommonUserException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommonUserException" /> class.
        /// </summary>
        /// <param name="msg">A message about the exception.</param>
        /// <param name="args">The agruments for the stringFormat.</param>
        public ServiceCommonUserException(string msg, params object[] args) :
            base(EVRIVIKUtility.FormatString(msg, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommonUserException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected ServiceCommonUserException(SerializationInfo info, StreamingContext context)
            : base(info, context)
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
            // No entries beyond those of EVRIVIKException go into info. The class is meant to cross
            // boundaries by remoting, so any new field must be added here and read back in the
            // protected constructor, or it will not survive the trip.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Event ID.
        /// </summary>
        /// <value>Event ID.</value>
        public override string EventId
        {
            // A call with a single string binds to the (string) constructor, not the params one,
            // so formatting only happens when at least one argument is passed. The identifier
            // defaults to "CommonUser.Exception".
            get
            {
                return this.eventId;
            }

            // This changes only this instance. The initializer runs again in the deserialization
            // constructor, so a copy received from another AppDomain starts at
            // "CommonUser.Exception".
            set
            {
                this.eventId = value;
            }
        }
    }
}
