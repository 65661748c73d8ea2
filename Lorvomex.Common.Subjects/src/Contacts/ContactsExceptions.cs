/*
 * Defines the contact subsystem's serializable errors and warnings. Errors derive from
 * EVRIVIKException or ObjectNotFoundException, and warnings derive from EVRIVIKWarning,
 * ObjectNotFoundWarning or RemovingObjectNotFoundWarning. Most take their message from
 * FContactsResource. ContactDetailUnknownWarning uses a fixed Polish literal instead, and
 * ContactMainDetailExists takes its whole message from the caller. The not-found types each carry
 * an IIdentifier. GetObjectData writes it under a fixed key, and the serialization constructor
 * reads it back under the same key, so the two strings must stay equal.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contacts
{
    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (CitiesDictNotFoundException).
    /// </summary>
    [Serializable]
    public class CitiesDictNotFoundException : EVRIVIKException
    {
        /// <summary>
        /// Takes no arguments, so every instance carries the same EX_CITIES_DICT_NOT_FOUND resource
        /// text and no further data.
        /// </summary>
        public CitiesDictNotFoundException()
            : base(FContactsResource.EX_CITIES_DICT_NOT_FOUND)
        {
        }

        /// <summary>
        /// The type adds no fields, so the base constructor restores everything it has.
        /// </summary>
        protected CitiesDictNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (CountriesDictNotFoundException).
    /// </summary>
    [Serializable]
    public class CountriesDictNotFoundException : EVRIVIKException
    {
        /// <summary>
        /// Like the cities case: no arguments, and the message is always
        /// EX_COUNTRIES_DICT_NOT_FOUND.
        /// </summary>
        public CountriesDictNotFoundException()
            : base(FContactsResource.EX_COUNTRIES_DICT_NOT_FOUND)
        {
        }

        protected CountriesDictNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (ContactDetailUnknownWarning).
    /// </summary>
    [Serializable]
    public class ContactDetailUnknownWarning : EVRIVIKWarning
    {
        /// <summary>
        /// The detail whose kind was not recognised, exposed through Detail. It is null when the
        /// instance was built through the protected parameterless constructor.
        /// </summary>
        private IContactDetail detail;

        protected ContactDetailUnknownWarning() { }

        /// <summary>
        /// The message is a fixed literal rather than a resource, so it is the same for every
        /// detail. The offending detail is reachable only through Detail.
        /// </summary>
        public ContactDetailUnknownWarning(IContactDetail detail)
            : base("Nieznany rodzaj szczegółu kontaktu")
        {
            this.detail = detail;
        }

        protected ContactDetailUnknownWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public IContactDetail Detail
        {
            get { return detail; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (ContactMainDetailExists).
    /// </summary>
    [Serializable]
    public class ContactMainDetailExists : EVRIVIKException
    {
        protected ContactMainDetailExists() { }

        /// <summary>
        /// The caller supplies the whole message; no resource text is involved.
        /// </summary>
        public ContactMainDetailExists(string message)
            : base(message)
        {
        }

        protected ContactMainDetailExists(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (ContactNotFoundException).
    /// </summary>
    [Serializable]
    public class ContactNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Identifier of the contact that was not found. It is serialized under the key
        /// "ContactId".
        /// </summary>
        private IIdentifier contactId;

        protected ContactNotFoundException() { }

        /// <summary>
        /// The message EX_CONTACT_NOT_FOUND is shared with ContactNotFoundWarning and
        /// RemovingContactNotFoundWarning, so only the class type tells these three apart.
        /// </summary>
        public ContactNotFoundException(IIdentifier contactId)
            : base(FContactsResource.EX_CONTACT_NOT_FOUND)
        {
            this.contactId = contactId;
        }

        /// <summary>
        /// The base restores its own state first, then the identifier is read back under
        /// "ContactId". A stored null comes back as null through the cast.
        /// </summary>
        protected ContactNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            contactId = (IIdentifier)info.GetValue("ContactId", typeof(IIdentifier));
        }

        /// <summary>
        /// Base data is written first, then "ContactId". Renaming this key without changing the
        /// constructor above would make GetValue throw a SerializationException on deserialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ContactId", contactId);
        }

        public IIdentifier ContactId
        {
            get { return contactId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (ContactNotFoundWarning).
    /// </summary>
    [Serializable]
    public class ContactNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Same identifier, key and message as ContactNotFoundException, but the type belongs to
        /// the ObjectNotFoundWarning hierarchy instead of the exception one.
        /// </summary>
        private IIdentifier contactId;

        protected ContactNotFoundWarning() { }

        public ContactNotFoundWarning(IIdentifier contactId)
            : base(FContactsResource.EX_CONTACT_NOT_FOUND)
        {
            this.contactId = contactId;
        }

        protected ContactNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key written by GetObjectData below; the two names must match.
            contactId = (IIdentifier)info.GetValue("ContactId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ContactId", contactId);
        }

        public IIdentifier ContactId
        {
            get { return contactId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (PostOfficeAddressNotFoundWarning).
    /// </summary>
    [Serializable]
    public class PostOfficeAddressNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Identifier of the post office address. It travels under the key "AddressId" with the
        /// message EX_POA_NOT_FOUND.
        /// </summary>
        private IIdentifier addressId;

        protected PostOfficeAddressNotFoundWarning() { }

        public PostOfficeAddressNotFoundWarning(IIdentifier addressId)
            : base(FContactsResource.EX_POA_NOT_FOUND)
        {
            this.addressId = addressId;
        }

        protected PostOfficeAddressNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // "AddressId" must stay identical to the key passed to AddValue in GetObjectData.
            addressId = (IIdentifier)info.GetValue("AddressId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("AddressId", addressId);
        }

        public IIdentifier AddressId
        {
            get { return addressId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (TeleItContactNotFoundWarning).
    /// </summary>
    [Serializable]
    public class TeleItContactNotFoundWarning : ObjectNotFoundWarning
    {
        /// <summary>
        /// Identifier under the key "TeleItContactId". The message EX_TELEIT_NOT_FOUND is shared
        /// with RemovingTeleItContactNotFoundWarning.
        /// </summary>
        private IIdentifier teleItContactId;

        protected TeleItContactNotFoundWarning() { }

        public TeleItContactNotFoundWarning(IIdentifier teleItContactId)
            : base(FContactsResource.EX_TELEIT_NOT_FOUND)
        {
            this.teleItContactId = teleItContactId;
        }

        protected TeleItContactNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Must use the same "TeleItContactId" key as GetObjectData, or deserialization fails.
            teleItContactId = (IIdentifier)info.GetValue("TeleItContactId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("TeleItContactId", teleItContactId);
        }

        public IIdentifier TeleItContactId
        {
            get { return teleItContactId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (RemovingContactNotFoundWarning).
    /// </summary>
    [Serializable]
    public class RemovingContactNotFoundWarning : RemovingObjectNotFoundWarning
    {
        /// <summary>
        /// Reuses the "ContactId" key and EX_CONTACT_NOT_FOUND message of ContactNotFoundException,
        /// but derives from RemovingObjectNotFoundWarning.
        /// </summary>
        private IIdentifier contactId;

        protected RemovingContactNotFoundWarning() { }

        public RemovingContactNotFoundWarning(IIdentifier contactId)
            : base(FContactsResource.EX_CONTACT_NOT_FOUND)
        {
            this.contactId = contactId;
        }

        protected RemovingContactNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            contactId = (IIdentifier)info.GetValue("ContactId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ContactId", contactId);
        }

        public IIdentifier ContactId
        {
            get { return contactId; }
        }
    }

    /// <summary>
    /// Błąd lub ostrzeżenie podsystemu kontaktów (RemovingTeleItContactNotFoundWarning).
    /// </summary>
    [Serializable]
    public class RemovingTeleItContactNotFoundWarning : RemovingObjectNotFoundWarning
    {
        /// <summary>
        /// Same key and message as TeleItContactNotFoundWarning, placed under
        /// RemovingObjectNotFoundWarning.
        /// </summary>
        private IIdentifier teleItContactId;

        protected RemovingTeleItContactNotFoundWarning() { }

        public RemovingTeleItContactNotFoundWarning(IIdentifier teleItContactId)
            : base(FContactsResource.EX_TELEIT_NOT_FOUND)
        {
            this.teleItContactId = teleItContactId;
        }

        protected RemovingTeleItContactNotFoundWarning(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            teleItContactId = (IIdentifier)info.GetValue("TeleItContactId", typeof(IIdentifier));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Base state first, then the identifier, mirroring the read order in the serialization
            // constructor.
            base.GetObjectData(info, ctxt);
            info.AddValue("TeleItContactId", teleItContactId);
        }

        public IIdentifier TeleItContactId
        {
            get { return teleItContactId; }
        }
    }
}
