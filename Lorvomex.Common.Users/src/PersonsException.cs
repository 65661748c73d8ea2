using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;

namespace Lorvomex.Common.Users
{
    /// <summary>	
    /// Persons Exception.
    /// </summary>
    [Serializable]
    public class PersonsException : EVRIVIKException
    {
        /// <summary>
        /// Default EventId.
        /// </summary>
        private string eventId = "Persons.Exception";

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonsException" /> class.
        /// </summary>
        public PersonsException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonsException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PersonsException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonsException" /> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="args">The agruments for a StringFormat.</param>
        public PersonsException(string msg, params object[] args) :
            base(EVRIVIKUtility.FormatString(msg, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PersonsException" /> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        protected PersonsException(SerializationInfo info, StreamingContext context) : base(info, context)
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
            // This class writes nothing beyond what EVRIVIKException puts into info. Any state added
            // to this type later would need writing here and reading back in the protected
            // constructor.
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// EventId.
        /// </summary>
        /// <value>Event Id.</value>
        public override string EventId
        {
            // Returns this class's own field. Subclasses such as PersonChangeCancelledException
            // declare a separate field and override this property, so their identifier never comes
            // from here.
            get
            {
                return this.eventId;
            }

            // There is no validation, and null is kept as given. The initializer runs in every
            // constructor, the deserialization one included, so each instance starts at
            // "Persons.Exception" until it is set.
            set
            {
                this.eventId = value;
            }
        }
    }
}
