using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Permissions Action Cancelled Exception.
    /// </summary>
    [Serializable]
    public class PermissionsActionCancelledException : PermissionsException
    {
        /// <summary>
        /// The handler.
        /// </summary>
        private Delegate handler;
        
        /// <summary>
        /// The type of change.
        /// </summary>
        private DataChangeType typeOfChange;
        
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Permissions.ActionCancelled";

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsActionCancelledException" /> class.
        /// </summary>
        private PermissionsActionCancelledException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsActionCancelledException" /> class.
        /// </summary>
        /// <param name="typeofChange">The typeof change.</param>
        /// <param name="handler">The handler.</param>
        internal PermissionsActionCancelledException(DataChangeType typeofChange, Delegate handler) :
            this(Resource.PermissionsActionCancelledException, typeofChange, handler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsActionCancelledException" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="typeOfChange">The type of change.</param>
        /// <param name="handler">The handler.</param>
        internal PermissionsActionCancelledException(string msg, DataChangeType typeOfChange, Delegate handler) : base(msg)
        {
            // Only this constructor stores a handler and change type, and both are stored without
            // a null check. msg goes to the base as given, with no fallback for null or empty
            // text, unlike the Persons and Users change exceptions. The constructor that takes no
            // message reaches here with the resource text.
            this.handler = handler;
            this.typeOfChange = typeOfChange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PermissionsActionCancelledException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected PermissionsActionCancelledException(SerializationInfo info,
            StreamingContext context) : base(info, context)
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
            // Neither handler nor typeOfChange is written to info, and the deserialization
            // constructor reads neither back. After crossing a process boundary, Handler is null
            // and TypeOfChange holds the default value of DataChangeType.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Gets the type of change.
        /// </summary>
        /// <value>The type of change.</value>
        public DataChangeType TypeOfChange
        {
            // Holds the value passed at construction. It is the default after deserialization or
            // the private parameterless constructor.
            get { return this.typeOfChange; }
        }

        /// <summary>
        /// Gets the handler.
        /// </summary>
        /// <value>The handler.</value>
        public Delegate Handler
        {
            // This can be null, either because null was passed in or because the instance was
            // deserialized. Check it before invoking.
            get { return this.handler; }
        }

        /// <summary>
        /// Override eventid.
        /// </summary>
        /// <value>The name of the event id.</value>
        public override string EventId
        {
            // This field is separate from the one declared in PermissionsException. Setting
            // EventId here leaves that field unchanged, and this type defaults to
            // "Permissions.ActionCancelled".
            get
            {
                return this.eventId;
            }

            set
            {
                this.eventId = value;
            }
        }
    }
}
