using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Persons Change Cancelled Exception.
    /// </summary>
    [Serializable]
    public class PersonChangeCancelledException : PersonsException
    {
        /// <summary>
        /// Type of the change.
        /// </summary>
        private DataChangeType typeOfChange;
        
        /// <summary>
        /// The Default EventID.
        /// </summary>
        private string eventId = "Persons.Cancelled";

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonChangeCancelledException" /> class.
        /// </summary>
        private PersonChangeCancelledException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonChangeCancelledException" /> class.
        /// </summary>
        /// <param name="typeofChange">The typeof change.</param>
        internal PersonChangeCancelledException(DataChangeType typeofChange) :
            this(Resource.PersonsChangeCancelledException, typeofChange)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonChangeCancelledException" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="typeOfChange">The type of change.</param>
        public PersonChangeCancelledException(string msg, DataChangeType typeOfChange) :
            base(string.IsNullOrEmpty(msg) ? Resource.PersonsChangeCancelledException : msg)
        {
            // A null or empty msg has already been replaced by the resource text, so Message is
            // never empty from this route. The internal constructor passes that same resource
            // text, so both routes give the same message. typeOfChange is the only state this
            // class adds.
            this.typeOfChange = typeOfChange;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonChangeCancelledException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected PersonChangeCancelledException(SerializationInfo info, StreamingContext context)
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
            // typeOfChange is not written to info, and the deserialization constructor does not
            // read it. A copy from another process therefore reports the default DataChangeType,
            // not the change that was cancelled.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Gets the type of change.
        /// </summary>
        /// <value>The type of change.</value>
        public DataChangeType TypeOfChange
        {
            // This is the default value of DataChangeType when the instance was deserialized or
            // built by the private parameterless constructor.
            get { return this.typeOfChange; }
        }

        /// <summary>
        /// Override eventid.
        /// </summary>
        /// <value>The name of the event id.</value>
        public override string EventId
        {
            // This shadows the field in PersonsException. Setting it here leaves the base field
            // unchanged, and this type defaults to "Persons.Cancelled".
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
