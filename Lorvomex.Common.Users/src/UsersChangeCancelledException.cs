using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Users Change Cancelled Exception.
    /// </summary>
    [Serializable]
    public class UsersChangeCancelledException : UsersException
    {
        /// <summary>
        /// Type of the change.
        /// </summary>
        private DataChangeType typeOfChange;
        
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Users.CancelledChanges";

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersChangeCancelledException" /> class.
        /// </summary>
        private UsersChangeCancelledException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersChangeCancelledException" /> class.
        /// </summary>
        /// <param name="typeofChange">The typeof change.</param>
        internal UsersChangeCancelledException(DataChangeType typeofChange) :
            this(Resource.UsersChangeCancelledException, typeofChange)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersChangeCancelledException" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="typeOfChange">The type of change.</param>
        internal UsersChangeCancelledException(string msg, DataChangeType typeOfChange) :
            base(string.IsNullOrEmpty(msg) ? Resource.UsersChangeCancelledException : msg)
        {
            // The message was already replaced by the resource text when msg was null or empty.
            // Both constructors are internal, so only this assembly can raise the exception with a
            // change type.
            this.typeOfChange = typeOfChange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersChangeCancelledException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected UsersChangeCancelledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.typeOfChange = (DataChangeType)info.GetValue("TypeOfChange", typeof(DataChangeType));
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
            // typeOfChange is added to info, and the deserialization constructor restores it.
            base.GetObjectData(info, ctxt);
            info.AddValue("TypeOfChange", this.typeOfChange);
        }

        /// <summary>
        /// Gets the type of change.
        /// </summary>
        /// <value>The type of change.</value>
        public DataChangeType TypeOfChange
        {
            // This is the default value of DataChangeType when the instance was built by the
            // private parameterless constructor.
            get { return this.typeOfChange; }
        }

        /// <summary>
        /// Override eventid.
        /// </summary>
        /// <value>The name of the event id.</value>
        public override string EventId
        {
            // This field is separate from the one in UsersException. Setting it here leaves that
            // field unchanged, and this type defaults to "Users.CancelledChanges".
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
