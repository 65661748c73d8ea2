/*
 * Wraps person, contact, address, identifier and element data in read-only objects whose
 * properties carry Polish display names, so that a property grid can show them as nested
 * expandable groups. DisplayPerson is the root. Its constructor builds DisplayElement,
 * DisplayContact and DisplayId from the person, and DisplayContact builds DisplayPOAddress and
 * DisplayTeleITContact from the contact's main address and main tele/IT contact. Leaf wrappers
 * keep a reference to their source and read it on every get. Nested wrappers are created once, in
 * the constructors. A null source at any level is tolerated: strings read empty, flags read false,
 * and nested wrappers may be null.
 */
using System;
using System.ComponentModel;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects.Persons {
    /// <summary>
    /// ExpandableObjectConverter makes a property grid show this object's properties as child rows
    /// instead of a single value. Every class in this file carries it, which produces the nested
    /// layout.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayPOAddress {
        /// <summary>
        /// May be null. Each getter checks it and returns string.Empty instead of throwing, but a
        /// null value returned by the address itself is passed through unchanged.
        /// </summary>
        IPostOfficeAddress poAddress;

        [DisplayName("Miejscowość")]
        public string Place {
            get {
                if (poAddress != null)
                    return poAddress.Place;

                return string.Empty;
            }
        }

        [DisplayName("Ulica")]
        public string Street {
            get {
                if (poAddress != null)
                    return poAddress.Street;

                return string.Empty;
            }
        }

        [DisplayName("Nr domu")]
        public string HouseNo {
            get {
                if (poAddress != null)
                    return poAddress.HouseNo;

                return string.Empty;
            }
        }

        [DisplayName("Nr lokalu")]
        public string ApartmentNo {
            get {
                if (poAddress != null)
                    return poAddress.ApartmentNo;

                return string.Empty;
            }
        }

        [DisplayName("Kod pocztowy")]
        public string PostCode {
            get {
                if (poAddress != null)
                    return poAddress.PostCode;

                return string.Empty;
            }
        }

        [DisplayName("Gmina")]
        public string Commune {
            get {
                if (poAddress != null)
                    return poAddress.Commune;

                return string.Empty;
            }
        }

        [DisplayName("Powiat")]
        public string District {
            get {
                if (poAddress != null)
                    return poAddress.District;

                return string.Empty;
            }
        }

        [DisplayName("Województwo")]
        public string Province {
            get {
                if (poAddress != null)
                    return poAddress.Province;

                return string.Empty;
            }
        }


        [DisplayName("Państwo")]
        public string Country {
            get {
                if (poAddress != null)
                    return poAddress.Country;

                return string.Empty;
            }
        }

        /// <summary>
        /// Stores the address as given, including null, so a wrapper for a missing address still
        /// exists and all of its fields read as empty.
        /// </summary>
        public DisplayPOAddress(IPostOfficeAddress addr) {
            poAddress = addr;
        }

        /// <summary>
        /// Returning an empty string leaves the collapsed row of this expandable node blank, where
        /// the default would show the type name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayTeleITContact {
        /// <summary>
        /// Follows the same null rule as the address wrapper: a null reference makes every field
        /// read as string.Empty.
        /// </summary>
        ITeleITContact teleITContact;

        [DisplayName("Telefon 1")]
        public string Tel1 {
            get {
                if (teleITContact != null)
                    return teleITContact.Telephone1;

                return string.Empty;
            }
        }

        [DisplayName("Telefon 2")]
        public string Tel2 {
            get {
                if (teleITContact != null)
                    return teleITContact.Telephone2;

                return string.Empty;
            }
        }

        [DisplayName("Telefon 3")]
        public string Tel3 {
            get {
                if (teleITContact != null)
                    return teleITContact.Telephone3;

                return string.Empty;
            }
        }

        [DisplayName("Faks")]
        public string Fax {
            get {
                if (teleITContact != null)
                    return teleITContact.Fax;

                return string.Empty;
            }
        }

        [DisplayName("Adres e-mail 1")]
        public string Email1 {
            get {
                if (teleITContact != null)
                    return teleITContact.Email1;

                return string.Empty;
            }
        }

        [DisplayName("Adres e-mail 2")]
        public string Email2 {
            get {
                if (teleITContact != null)
                    return teleITContact.Email2;
                
                return string.Empty;
            }
        }


        /// <summary>
        /// Keeps the contact reference without copying its values, so later changes to the
        /// contact's phone or e-mail fields show on the next read.
        /// </summary>
        public DisplayTeleITContact(ITeleITContact itContact) {
            teleITContact = itContact;
        }

        public override string ToString() {
            return string.Empty;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayContact {
        /// <summary>
        /// Both fields stay null when the constructor gets a null contact, and the two properties
        /// below then return null.
        /// </summary>
        DisplayPOAddress poAddress;
        DisplayTeleITContact teleITContact;

        [DisplayName("Adres główny")]
        public DisplayPOAddress POAddress {
            get {
                return this.poAddress;
            }
        }

        [DisplayName("Adres IT")]
        public DisplayTeleITContact TeleITContact {
            get {
                return this.teleITContact;
            }
        }

        /// <summary>
        /// The child wrappers are built once, from whatever the main address and main tele/IT
        /// contact are at this moment. If the contact later switches to another main address, this
        /// object keeps showing the old one. A non-null contact with a null main address still gets
        /// a wrapper, which reads as empty strings.
        /// </summary>
        public DisplayContact(IContact contact) {
            if (contact != null) {
                poAddress = new DisplayPOAddress(contact.MainPostOfficeAddress);
                teleITContact = new DisplayTeleITContact(contact.MainTeleITContact);
            }
        }

        public override string ToString() {
            return string.Empty;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayElement {
        IElement element;

        [DisplayName("Guid")]
        public string Guid {
            get {
                // Both the element and its Id are checked, because either may be null; only when
                // both exist is the identifier's GuidId turned into text.
                if (element != null && element.Id  != null) {
                    return element.Id.GuidId.ToString();
                }

                return string.Empty;
            }
        }

        [DisplayName("Aktywny")]
        public bool Active {
            // A bool has no empty value, so a missing element reads the same as an inactive one:
            // false.
            get {
                if (element != null)
                    return element.Active;

                return false;
            }
        }

        [DisplayName("Nr konta")]
        public string AccountNo {
            get {
                if (element != null)
                    return element.AccountNo;

                return string.Empty;
            }
        }

        [DisplayName("Skrót")]
        public string Shortcut {
            get {
                if (element != null)
                    return element.Shortcut;

                return string.Empty;
            }
        }

        [DisplayName("Nazwa")]
        public string Title {
            get {
                if (element != null)
                    return element.Title;

                return string.Empty;
            }
        }


        public DisplayElement(IElement element) {
            this.element = element;
        }

        public override string ToString() {
            return string.Empty;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayId {
        /// <summary>
        /// Null exactly when the constructor received null, because the guarded assignment below is
        /// the only place it is set.
        /// </summary>
        IIdentifier m_id;

        [DisplayName("Globalny identyfikator")]
        public string Guid {
            get {
                if (m_id != null)
                    return m_id.GuidId.ToString();

                return string.Empty;
            }
        }

        /// <summary>
        /// The null check only skips storing a null that the field already holds, so the result is
        /// the same with or without it.
        /// </summary>
        public DisplayId(IIdentifier id) {
            if (id != null)
                this.m_id = id;
        }

        public override string ToString() {
            return string.Empty;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    class DisplayPerson {
        DisplayContact contact;
        DisplayElement displayElement;
        DisplayId displayId;
        /// <summary>
        /// The single source for the flat fields below. The three wrapper fields are derived from
        /// it in the constructor, and all four stay null when the person is null.
        /// </summary>
        IPerson person;

        [DisplayName("Id")]
        public DisplayId Id {
            get {
                // Both branches give the same result: the field when it is set, and null when it
                // is not.
                if (displayId != null)
                    return this.displayId;

                return null;
            }
        }

        [DisplayName("Imię")]
        public string FirstName {
            get  {
                if (person != null)
                    return this.person.Firstname;

                return string.Empty;
            }
        }

        [DisplayName("Drugie imię")]
        public string SecondName {
            get {
                if (person != null)
                    return this.person.SecondName;

                return string.Empty;
            }
        }

        [DisplayName("Nazwisko")]
        public string Surname {
            get {
                if (person != null)
                    return this.person.Surname;

                return string.Empty;
            }
        }

        [DisplayName("Skrót")]
        public string UniqueCode {
            get {
                if (person != null)
                    return this.person.UniqueCode;

                return string.Empty;
            }
        }

        [DisplayName("NIP")]
        public string Nip {
            get {
                if (person != null)
                    return this.person.Nip;

                return string.Empty;
            }
        }
        
        [DisplayName("PESEL")]
        public string Pesel {
            get {
                if (person != null)
                    return this.person.Pesel;

                return string.Empty;
            }
        }

        
        /// <summary>
        /// Like the other two flags, this reads false both for a missing person and for a person
        /// whose flag is not set.
        /// </summary>
        [DisplayName("Jest użytkownikiem")]
        public bool IsUser {
            get  {
                if (person != null)
                    return this.person.IsUser;

                return false;
            }
        }

        [DisplayName("Jest pracownikiem")]
        public bool IsEmployee {
            get {
                if (person != null)
                    return this.person.IsEmployee;

                return false;
            }
        }

        [DisplayName("Jest osobą kontaktową kontrahenta")]
        public bool IsContractorContactMan {
            get {
                if (person != null)
                    return this.person.IsContractorContactMan;

                return false;
            }
        }

        /// <summary>
        /// Returns null only when the person was null. A person with a null Element still gets a
        /// DisplayElement, whose fields then read empty or false.
        /// </summary>
        [DisplayName("Element")]
        public DisplayElement Element {
            get {
                if (displayElement != null)
                    return this.displayElement;

                return null;
            }
        }
        
        /// <summary>
        /// Returns the field directly, unlike Id and Element, with the same outcome: null when no
        /// person was given.
        /// </summary>
        [DisplayName("Kontakt")]
        public DisplayContact Contact {
            get {
                return this.contact;
            }
        }

        /// <summary>
        /// All child wrappers are created together here and never rebuilt. Replacing the person's
        /// Element, Contact or Id later leaves them pointing at the old objects, while the flat
        /// name and flag properties follow the person on every read.
        /// </summary>
        public DisplayPerson(IPerson person) {
            if (person != null) {
                this.person = person;
                this.displayElement = new DisplayElement(this.person.Element);
                this.contact = new DisplayContact(person.Contact);
                this.displayId = new DisplayId(person.Id);
            }           
        }

        /// <summary>
        /// An empty string keeps the root row blank. The person's names appear only as child rows.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }
}
