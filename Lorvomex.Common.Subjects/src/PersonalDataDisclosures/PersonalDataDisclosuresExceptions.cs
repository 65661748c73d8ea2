/*
 * Declares the exceptions and warnings of the personal data disclosure subsystem, each taking its
 * message from a FPersonalDataDisclosuresResource entry. Two derive from not-found bases, one from
 * EVRIVIKException and one from EVRIVIKWarning. Each has a protected (SerializationInfo,
 * StreamingContext) constructor so it can be rebuilt after serialization; only
 * PersonalDataDisclosureNotFoundWarning carries extra state, an identifier it writes and reads
 * under the key "PersonalDataDisclosureId".
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu oświadczeń o udostępnieniu danych (PDDisclosureNotFoundException).
    /// </summary>
    [Serializable]
    public class PDDisclosureNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Carries no identifier; it uses the ErrorPersonalDataDisclosureNotFound entry, not the
        /// PersonalDataDisclosureNotFound entry the warning below uses.
        /// </summary>
        public PDDisclosureNotFoundException()
            : base(FPersonalDataDisclosuresResource.ErrorPersonalDataDisclosureNotFound)
        {
        }

        protected PDDisclosureNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu oświadczeń o udostępnieniu danych (PDDisclosuresHandlerAlreadyRegisteredException).
    /// </summary>
    [Serializable]
    public class PDDisclosuresHandlerAlreadyRegisteredException : EVRIVIKException
    {
        public PDDisclosuresHandlerAlreadyRegisteredException()
            : base(FPersonalDataDisclosuresResource.EX_HANDLER_ALREADY_REGISTERED)
        {
        }

        protected PDDisclosuresHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu oświadczeń o udostępnieniu danych (PDDisclosuresHandlerNotRegisteredWarning).
    /// </summary>
    [Serializable]
    public class PDDisclosuresHandlerNotRegisteredWarning : EVRIVIKWarning
    {
        public PDDisclosuresHandlerNotRegisteredWarning()
            : base(FPersonalDataDisclosuresResource.EX_HANDLER_NOT_REGISTERED)
        {
        }

        protected PDDisclosuresHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu oświadczeń o udostępnieniu danych (PersonalDataDisclosureNotFoundWarning).
    /// </summary>
    [Serializable]
    public class PersonalDataDisclosureNotFoundWarning : ObjectNotFoundWarning
    {
        private IIdentifier personalDataDisclosureId;

        /// <summary>
        /// Protected, so only derived types can use it; the identifier then stays null and
        /// PersonalDataDisclosureId returns null.
        /// </summary>
        protected PersonalDataDisclosureNotFoundWarning() { }

        public PersonalDataDisclosureNotFoundWarning(IIdentifier personalDataDisclosureId)
            : base(FPersonalDataDisclosuresResource.PersonalDataDisclosureNotFound)
        {
            this.personalDataDisclosureId = personalDataDisclosureId;
        }

        protected PersonalDataDisclosureNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the identifier under the same key GetObjectData writes; a key changed on one
            // side only makes GetValue throw SerializationException.
            personalDataDisclosureId = (IIdentifier)info.GetValue("PersonalDataDisclosureId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // The identifier object is serialized along with the warning, so its own type must be
            // serializable.
            info.AddValue("PersonalDataDisclosureId", personalDataDisclosureId);
        }

        public IIdentifier PersonalDataDisclosureId
        {
            get { return personalDataDisclosureId; }
        }
    }
}
