/*
 * Serializable error and warning types for the persons subsystem. Every one takes its message from
 * Resource, except PersonsActionCancelledException, which uses the reason the caller gives. Types
 * with extra fields write them in GetObjectData and read them back in their protected
 * serialization constructor under the same key names, so a renamed key on one side breaks
 * deserialization. The parameterless protected constructors leave those fields null or at their
 * default values.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonsActionCancelledException).
    /// </summary>
    [Serializable]
    public class PersonsActionCancelledException : EVRIVIKException
    {
        /// <summary>
        /// The reason is also passed to the base as the message, but this field keeps it under its
        /// own key, CancelReason, through serialization.
        /// </summary>
        private string cancelReason;
        private IIdentifier personId;
        private DataChangeType changeType;

        protected PersonsActionCancelledException() { }

        /// <summary>
        /// changeType records which kind of data change was cancelled, and personId records the
        /// person it affected.
        /// </summary>
        public PersonsActionCancelledException(string cancelReason, IIdentifier personId, DataChangeType changeType)
            : base(cancelReason)
        {
            this.cancelReason = cancelReason;
            this.personId = personId;
            this.changeType = changeType;
        }

        /// <summary>
        /// Keys and types must match those written in GetObjectData below; the identifier is read
        /// back as whatever IIdentifier type was stored.
        /// </summary>
        protected PersonsActionCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            cancelReason = (string)info.GetValue("CancelReason", typeof(string));
            personId = (IIdentifier)info.GetValue("PersonId", typeof(IIdentifier));
            changeType = (DataChangeType)info.GetValue("ChangeType", typeof(DataChangeType));
        }

        /// <summary>
        /// The base data is written first, so the inherited exception state is kept along with the
        /// three extra values.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("CancelReason", cancelReason);
            info.AddValue("PersonId", personId);
            info.AddValue("ChangeType", changeType);
        }

        public string CancelReason
        {
            get { return cancelReason; }
        }

        public IIdentifier PersonId
        {
            get { return personId; }
        }

        public DataChangeType ChangeType
        {
            get { return changeType; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonHandlerAlreadyRegisteredException).
    /// </summary>
    [Serializable]
    public class PersonHandlerAlreadyRegisteredException : EVRIVIKException
    {
        /// <summary>
        /// Carries no data of its own; the message is fixed by
        /// Resource.FPersons_HandlerAlreadyRegistered.
        /// </summary>
        public PersonHandlerAlreadyRegisteredException()
            : base(Resource.FPersons_HandlerAlreadyRegistered)
        {
        }

        protected PersonHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class PersonHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        /// <summary>
        /// Deriving from EVRIVIKWarning rather than EVRIVIKException makes this a warning, not an
        /// error.
        /// </summary>
        public PersonHandlerNotRegisteredWarning()
            : base(Resource.FPersons_HandlerNotRegistered)
        {
        }

        protected PersonHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonNotFoundException).
    /// </summary>
    [Serializable]
    public class PersonNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Unlike PersonNotFoundWarning, this exception carries no person identifier, only the
        /// fixed resource message.
        /// </summary>
        public PersonNotFoundException()
            : base(Resource.ErrorPersonNotFound)
        {
        }

        protected PersonNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonNotFoundWarning).
    /// </summary>
    [Serializable]
    public class PersonNotFoundWarning : ObjectNotFoundWarning
    {
        private IIdentifier personId;

        protected PersonNotFoundWarning() { }

        /// <summary>
        /// The identifier is kept so that handlers can tell which person was missing.
        /// </summary>
        public PersonNotFoundWarning(IIdentifier personId)
            : base(Resource.PersonNotFound)
        {
            this.personId = personId;
        }

        protected PersonNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            personId = (IIdentifier)info.GetValue("PersonId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("PersonId", personId);
        }

        public IIdentifier PersonId
        {
            get { return personId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu osób (PersonsInvalidCopyFromSourceException).
    /// </summary>
    [Serializable]
    public class PersonsInvalidCopyFromSourceException : EVRIVIKException
    {
        /// <summary>
        /// Fixed message from Resource.InvalidCopyFromSourceObject; no source object is stored.
        /// </summary>
        public PersonsInvalidCopyFromSourceException()
            : base(Resource.InvalidCopyFromSourceObject)
        {
        }

        protected PersonsInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
