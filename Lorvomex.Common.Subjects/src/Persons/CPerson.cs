/*
 * Holds one person record: names, code, tax and national numbers, note, birth date, role flags,
 * consent and anonymization flags, and a lazily loaded contact and banking info. The contact and
 * banking info each pair a cached object with a stored id, and the getters reload the object from
 * the database whenever the two disagree. Records come in from a database reader (Read), another
 * IPerson (CopyFrom, CopyFromLite) or XML (ImportFromXmlBody), and go out through ExportToXmlBody.
 * OnCompare checks equality field by field. A history object is created or fetched on demand, and
 * setting CompleteRead to true cascades to every child object and makes sure the history exists,
 * so export sets it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml;
using System.ComponentModel.Design;		// IDesignerHost

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Users;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.PersonalDataDisclosures;
using Lorvomex.Common.Resources;

using Lorvomex.Common.StructTree.Struct;


namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// The class is exposed to COM with an auto-dual class interface under the given ProgId, and
    /// members marked ComVisible(false) below are left out of that interface. Serializable makes
    /// every field of this class part of the serialized state, including the cached contact,
    /// banking info, history object and the supplier instance.
    /// </summary>
    [TypeConverter(typeof(AllTypeConverter))]
    [Serializable()]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CPerson.20.0")]
    public class CPerson : CDataTargetFasade4Subjects, IDRInterpreter, IPerson, IHistoryObjectSite
    {
        /// <summary>
        /// Backs both Id and PersonId. Each setter wraps the value in a new CIdentifier, so this
        /// field never holds the caller's own reference.
        /// </summary>
        private CIdentifier id;
        /// <summary>
        /// The stored contact id is what the Contact getter loads from. It is compared by GuidId
        /// against the cached iContact, and a mismatch triggers a database read.
        /// </summary>
        internal CIdentifier contactId;
        /// <summary>
        /// The stored banking info id, paired with iBankingInfo in the same way contactId is paired
        /// with iContact.
        /// </summary>
        internal CIdentifier bankinginfoId;
        private string firstname;
        private string secondName;
        private string surname;

        private string uniqueCode;
        private string nip;
        private string pesel;
        private string note;
        /// <summary>
        /// The three role flags are filled from classification dimension columns in Read, not by
        /// FPersons.ReadPerson.
        /// </summary>
        private bool isEmployee = false;
        private bool isUser = false;
        private bool isContractorContactMan = false;

        /// <summary>
        /// This is only the person's own part of the read state. The CompleteRead property also
        /// requires the element, contact, banking info, additional elements and history to be
        /// complete.
        /// </summary>
        private bool completeRead = false;

        /// <summary>
        /// CopyFromLite and ImportFromXmlBody assign these cached objects directly, which leaves
        /// contactId and bankinginfoId unchanged. The Contact and BankingInfo setters update the
        /// ids as well.
        /// </summary>
        internal CContact iContact = null;
        internal IBankingInfo iBankingInfo = null;

        /// <summary>
        /// The constructors that take no birth date store EVRIVIKDateTime.MinValue here.
        /// </summary>
        private DateTime birthDate;

        /// <summary>
        /// The consent and anonymization flags are plain storage. They take part in OnCompare,
        /// CopyFrom and XML export and import, but CopyFromLite does not assign them.
        /// </summary>
        private bool dataProcessingAgree;
        private bool dataMarketingProcessingAgree;
        private bool excludedFromAnonymization;
        private bool anonymized;

        /// <summary>
        /// Starts null and is created or fetched on first use through HistoryObject, the
        /// CompleteRead setter or an XML import.
        /// </summary>
        private IHistoryObject historyObject = null;
        /// <summary>
        /// Becomes true only after a fetch that returned a non-null history. From then on
        /// _FetchHistoryObjectData returns without going to the database.
        /// </summary>
        private bool dataFetched = false;

        #region ToString
        /// <summary>
        /// Joins the non-empty name parts, putting a single space before the second and third. For
        /// example, Firstname "A", SecondName null and Surname "B" give "A B". An empty Firstname
        /// with Surname "B" gives " B", with a leading space, and all three empty give an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string temp = string.Empty;
            if (!string.IsNullOrEmpty(Firstname))
            {
                temp = Firstname;
            }
            if (!string.IsNullOrEmpty(SecondName))
            {
                temp = temp + " " + SecondName;
            }
            if (!string.IsNullOrEmpty(Surname))
            {
                temp = temp + " " + Surname;
            }
            return temp;
        }
        #endregion  ToString

        /// <summary>
        /// The data source fields start as empty strings rather than null. CopyFrom and XML import
        /// overwrite them.
        /// </summary>
        private string dataSourceName = String.Empty;
        private string dataSourceAddress = String.Empty;
        #region Reading and editing

        /// <summary>
        /// Binds the static FPersons functions to the new, get, save, validate and remove
        /// operations of the base data supplier. GetDataSupplier hands it to the base data-target
        /// logic.
        /// </summary>
        private class PersonSupp : CDataSupplierOO<IPerson>
        {
            public PersonSupp()
                : base
                    (
                        new NewDataFunc(FPersons.NewPerson),
                        new GetDataFunc(FPersons.GetPerson),
                        new SaveFunc(FPersons.SavePerson),
                        new ValidateFunc(FPersons.ValidatePerson),
                        new RemoveFunc(FPersons.RemovePerson)
                    )
            {
            }

        }

        /// <summary>
        /// Created by the field initializer, so it exists before any constructor body runs. That
        /// includes the copy constructor, whose CopyFrom may reach base code that uses the
        /// supplier.
        /// </summary>
        private PersonSupp m_supp = new PersonSupp();

        #endregion Reading and editing

        #region Constructors

        /// <summary>
        /// Delegates everything to CopyFrom, so a null source makes the `as` cast yield null and
        /// throws PersonsInvalidCopyFromSourceException.
        /// </summary>
        public CPerson(IPerson srcPerson)
        {
            this.CopyFrom(srcPerson);
        }

        /// <summary>
        /// Produces an unsaved person: empty identifier, no contact or banking info, a fresh
        /// element and empty strings for every text field.
        /// </summary>
        public CPerson() : this(CIdentifier.Empty, null, null, new CElement(), "", "", "", string.Empty, string.Empty, string.Empty, "")
        {
        }

        /// <summary>
        /// Forwards to the full constructor with EVRIVIKDateTime.MinValue as the birth date.
        /// </summary>
        public CPerson(IIdentifier id, IContact contact, IBankingInfo bankinginfo, IElement element, string firstname, string secondName, string surname, string uniqueCode, string nip, string pesel, string note)
            : this (id, contact, bankinginfo, element, firstname, secondName, surname, uniqueCode, EVRIVIKDateTime.MinValue, nip, pesel, note)
        {

        }
        public CPerson(IIdentifier id, IContact contact, IBankingInfo bankinginfo, IElement element, string firstname, string secondName, string surname, string uniqueCode, DateTime birthDate, string nip, string pesel, string note)
        {
            this.PersonId = id;
            // The contact id is taken from the caller's contact before wrapping. The contact
            // itself is held as a new CContact built from it, so edits go to that instance.
            this.contactId = contact == null ? CIdentifier.Empty : new CIdentifier(contact.Id);
            if (contact != null)
            {
                this.iContact = new CContact(contact);
            }
            // Same pattern as the contact: the id is copied from the caller's banking info, and
            // the object is held as a new CBankingInfo.
            this.bankinginfoId = bankinginfo == null ? CIdentifier.Empty : new CIdentifier(bankinginfo.Id);
            if (bankinginfo != null)
            {
                this.iBankingInfo = new CBankingInfo(bankinginfo);
            }
            this.Firstname = firstname;
            this.SecondName = secondName;
            this.Surname = surname;

            this.UniqueCode = uniqueCode;
            this.birthDate = birthDate;
            // A null element becomes a fresh CElement, and any other element is wrapped in a new
            // CElement.
            this.Element = element == null ? new CElement() : new CElement(element);
            if (this.Element != null)
            {
                // The element's Shortcut is set to the person's unique code at construction. Later
                // changes to UniqueCode do not touch it.
                this.Element.Shortcut = uniqueCode;
            }

            this.Nip = nip;
            this.Pesel = pesel;
            this.Note = note;
        }

        #endregion Constructors



        #region Properties

        // Properties of IIdentifiable

        // Id
        public override IIdentifier Id
        {
            // Id and PersonId read and write the same field, so setting either one changes both.
            get
            {
                return this.id;
            }
            set
            {
                this.id = new CIdentifier(value);
            }
        }

        // Properties of IPerson

        // PersonId
        [Browsable(false)]
        public IIdentifier PersonId
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = new CIdentifier(value);
            }
        }

        // ContactId
        [Browsable(false)]
        public IIdentifier ContactId
        {
            get
            {
                // Prefers the id of the cached contact when it is present and not empty, and falls
                // back to the stored id otherwise. For example, an unsaved contact with an empty
                // Id returns contactId instead.
                if (iContact != null && !iContact.Id.Equals(CIdentifier.Empty))
                    return iContact.Id;
                else
                    return contactId;
            }
            set
            {
                // A null value is stored as CIdentifier.Empty, which makes the lazy-load check in
                // Contact treat it as having no contact.
                if (value != null)
                    contactId = new CIdentifier(value);
                else
                    contactId = CIdentifier.Empty;
            }
        }

        // BankingInfoId
        [Browsable(false)]
        public IIdentifier BankingInfoId
        {
            get
            {
                // Same preference as ContactId: the cached banking info's non-empty id wins over
                // the stored bankinginfoId.
                if (iBankingInfo != null && !iBankingInfo.Id.Equals(CIdentifier.Empty))
                    return iBankingInfo.Id;
                else
                    return bankinginfoId;
            }
            set
            {
                // A null value is stored as CIdentifier.Empty, so BankingInfo will not try to load
                // anything.
                if (value != null)
                    bankinginfoId = new CIdentifier(value);
                else
                    bankinginfoId = CIdentifier.Empty;
            }
        }

        // BankingInfo
        [DisplayName("Informacja bankowa")]
        public IBankingInfo BankingInfo
        {
            get
            {
                // Lazy load. When the stored id differs from the loaded object's Guid, the banking
                // info is read again from the database. A failed read raises through
                // EVRIVIKUtility.Verify.
                if (!CIdentifier.IsNullOrEmpty(bankinginfoId))
                {
                    if (iBankingInfo == null || iBankingInfo.Id.GuidId != bankinginfoId.GuidId)
                    {
                        IBankingInfo bankinginfo;
                        EVRIVIKUtility.Verify(FBankingInfos.GetBankingInfo(bankinginfoId, out bankinginfo));
                        this.iBankingInfo = new CBankingInfo(bankinginfo);
                    }
                }
                return this.iBankingInfo;
            }
            set
            {
                // Unlike the Contact setter, the given object is stored as is, not wrapped.
                // bankinginfoId follows its id. Assigning null clears only the cache and leaves
                // bankinginfoId as it was, so the next get reloads that record when the id is not
                // empty.
                if (value == null)
                    this.iBankingInfo = null;
                else
                    this.iBankingInfo = value;
                if (this.iBankingInfo != null)
                    this.bankinginfoId = new CIdentifier(this.iBankingInfo.Id);
            }
        }
        
   
        // Contact
        [DisplayName("Kontakt")]
        public IContact Contact
        {
            get
            {
                // A non-empty contactId whose GuidId differs from the cached contact, or with no
                // cached contact at all, causes a read through FContacts.GetContact. A failed read
                // raises through EVRIVIKUtility.Verify, and the result is wrapped in a new
                // CContact.
                if (!CIdentifier.IsNullOrEmpty(contactId))
                {
                    if (iContact == null || iContact.Id.GuidId != contactId.GuidId)
                    {
                        IContact contact;
                        EVRIVIKUtility.Verify(FContacts.GetContact(contactId, out contact));
                        this.iContact = new CContact(contact);
                    }
                }
                return this.iContact;
            }
            set
            {
                // Assigning null clears only the cached contact and keeps contactId. The next get
                // therefore loads the contact again from the database when that id is not empty.
                if (value == null)
                {
                    this.iContact = null;
                }
                else
                {
                    this.iContact = new CContact(value);
                }
                if (this.iContact != null)
                    this.contactId = new CIdentifier(this.iContact.Id);
            }
        }

        //IsContactNull
        [Browsable(false)]
        public bool IsContactNull
        {
            get
            {
                // Looks only at the cached field and never triggers a lazy load. It can be true
                // while contactId still names a contact.
                return (this.iContact == null);
            }
        }
        
        // IsBankingInfoNull
        [Browsable(false)]
        public bool IsBankingInfoNull
        {
            get
            {
                // Like IsContactNull, this looks only at the cached banking info and does not
                // consult bankinginfoId.
                return (this.iBankingInfo == null);
            }
        }

        // Firstname
        [DisplayName("Imię")]
        [PersonalDataDisclosure(Sort = 1, Name = "Imię")]
        [Filterable]
        public string Firstname
        {
            get
            {
                return this.firstname;
            }
            set
            {
                this.firstname = value;
            }
        }

        // SecondName
        [DisplayName("Drugie imię")]
        [PersonalDataDisclosure(Sort = 2, Name = "Drugie imię")]
        [Filterable]
        public string SecondName
        {
            get
            {
                return this.secondName;
            }
            set
            {
                this.secondName = value;
            }
        }

        // Surname
        [DisplayName("Nazwisko")]
        [PersonalDataDisclosure(Sort = 3, Name = "Nazwisko")]
        [Filterable]
        public string Surname
        {
            get
            {
                return this.surname;
            }
            set
            {
                this.surname = value;
            }
        }

        // BirthDate
        [DisplayName("Data urodzenia")]
        [Filterable]
        public DateTime BirthDate
        {
            get
            {
                return this.birthDate;
            }
            set
            {
                this.birthDate = value;
            }
        }

        // UniqueCode
        [DisplayName("Kod")]
        [Filterable]
        public string UniqueCode
        {
            get
            {
                return uniqueCode;
            }
            set
            {
                uniqueCode = value;
            }
        }

        // Pesel
        [DisplayName("PESEL")]
        [PersonalDataDisclosure(Sort = 4, Name = "PESEL")]
        [Filterable]
        public string Pesel
        {
            get
            {
                return this.pesel;
            }
            set
            {
                this.pesel = value;
            }
        }

        // Nip
        [DisplayName("NIP")]
        [PersonalDataDisclosure(Sort = 5, Name = "NIP")]
        [Filterable]
        public string Nip
        {
            get
            {
                return this.nip;
            }
            set
            {
                this.nip = value;
            }
        }

        // Note
        [DisplayName("Notatka")]
        public string Note
        {
            get
            {
                return this.note;
            }
            set
            {
                this.note = value;
            }
        }

        // IsUser
        [DisplayName("Użytkownik")]
        [Filterable]
        public bool IsUser
        {
            get
            {
                return isUser;
            }
            set
            {
                isUser = value;
            }
        }

        // IsEmployee
        [DisplayName("Pracownik")]
        [Filterable]
        public bool IsEmployee
        {
            get
            {
                return isEmployee;
            }
            set
            {
                isEmployee = value;
            }
        }

        // IsContractorContactMan
        [DisplayName("Osoba kontaktowa kontrahenta")]
        [Filterable]
        public bool IsContractorContactMan
        {
            get
            {
                return isContractorContactMan;
            }
            set
            {
                isContractorContactMan = value;
            }
        }

        [DisplayName("Nazwa źródła danych")]
        public string DataSourceName
        {
            get
            {
                return this.dataSourceName;
            }
            set
            {
                this.dataSourceName = value;
            }
        }

        [DisplayName("Adres źródła danych")]
        public string DataSourceAddress
        {
            get
            {
                return this.dataSourceAddress;
            }
            set
            {
                this.dataSourceAddress = value;
            }
        }

        [DisplayName("Zgoda na przetwarzanie danych osobowych")]
        public bool DataProcessingAgree
        {
            get
            {
                return dataProcessingAgree;
            }
            set
            {
                dataProcessingAgree = value;
            }
        }

        [DisplayName("Zgoda na przetwarzanie danych w celach marketingowych")]
        public bool DataMarketingProcessingAgree
        {
            get
            {
                return dataMarketingProcessingAgree;
            }
            set
            {
                dataMarketingProcessingAgree = value;
            }
        }

        [DisplayName("Nie podlega anonimizacji danych")]
        public bool ExcludedFromAnonymization
        {
            get
            {
                return excludedFromAnonymization;
            }
            set
            {
                excludedFromAnonymization = value;
            }
        }

        [DisplayName("Osoba została zanonimizowana")]
        [Filterable]
        public bool Anonymized
        {
            get
            {
                return anonymized;
            }
            set
            {
                anonymized = value;
            }
        }


        #endregion Properties

        #region Methods

		/// <summary>
		/// Elements linked to this person, joined Elements, then PersonElements, then Persons, and
		/// filtered by this person's id or guid. A failed read raises through EVRIVIKUtility.Verify.
		/// </summary>
		internal override DREnumerable<CElement> _ElemsDREnumerable 
		{
			get
			{
				DREnumerable<CElement> localResult;
				// The dataset instance is used only for its column definitions, which build the
				// two joins and the identifier condition.
				DSSubjects dsSubjects = new DSSubjects();
				EVRIVIKUtility.Verify(FElements.GetElements
				(
					out localResult
					, null
					, new IJoinCriteria[]
					{
						new CJoinCriteria(dsSubjects.Elements.GuidColumn, dsSubjects.PersonElements.ElementGuidColumn)
						, new CJoinCriteria(dsSubjects.PersonElements.PersonGuidColumn, dsSubjects.Persons.GuidColumn)
					}
					, null
					, new ICondition[] { new CCondition(DALMaker.MakeIdentifierCondition(this.Id, dsSubjects.Persons.IdColumn, dsSubjects.Persons.GuidColumn)) }
					, -1
					, false, true
				));

				return localResult;
			}
		}

        #region IDataTargetFasade members

        [ComVisible(false)]
        [Browsable(false)]
        public override bool CompleteRead
        {
            get
            {
                // Null entries are skipped, and the loop stops at the first additional element
                // that is not completely read.
                bool release = true;
                foreach (IElement element in AdditionalElements)
                {
                    if (element != null && !element.CompleteRead)
                    {
                        release = false;
                        break;
                    }
                }
                // The Contact and BankingInfo getters run here, so this check can read from the
                // database. The history object must already exist and hold data, and this getter
                // does not create it, so a person whose history was never fetched reports false.
                return (this.completeRead
                    && (this.Element == null || this.Element.CompleteRead)
                    && (this.Contact == null || this.Contact.CompleteRead)
                    && (this.BankingInfo == null || this.BankingInfo.CompleteRead)
                    && this.historyObject != null
                    && this.historyObject.HasData
                    ) && release;
            }
            set
            {
                // Setting false clears only the person's own flag. The element, contact, banking
                // info and history keep their states.
                if (!value)
                {
                    this.completeRead = false;
                    return;
                }
                else
                {
                    // The base flag is set only once and only for a person with a non-empty id. An
                    // unsaved person marks just its own flag.
                    if (!this.completeRead)
                    {
                        if (!CIdentifier.IsNullOrEmpty(this.id))
                            base.CompleteRead = true;
                        this.completeRead = true;
                    }
                }
                // The cascade below runs on every assignment of true, even when the own flag was
                // already set. It can load the contact and banking info through their getters.
                if (this.Element != null)
                {
                    this.Element.CompleteRead = true;
                }

                if (this.Contact != null)
                {
                    this.Contact.CompleteRead = true;
                }

                if (this.BankingInfo != null)
                {
                    this.BankingInfo.CompleteRead = true;
                }

                // Creates or fetches the history when it is missing or empty, which the getter
                // above needs in order to report true.
                if ((this.historyObject == null) || (!this.historyObject.HasData))
                {
                    _CreateOrFetchHistoryObjectData();
                }
                foreach (IElement element in AdditionalElements)
                {
                    if (element != null)
                    {
                        element.CompleteRead = true;
                    }
                }
            }
        }

        #endregion IDataTargetFasade members

        #region ICopyFrom members
        /// <summary>
        /// See ICopyFrom.CopyFrom()
        /// </summary>
        public override void CopyFrom(object source)
        {
            // Any source that is not an IPerson, including null, is rejected with
            // PersonsInvalidCopyFromSourceException.
            IPerson sourcePerson = source as IPerson;
            if (sourcePerson == null)
            {
                throw new PersonsInvalidCopyFromSourceException();
            }

            this.PersonId = sourcePerson.PersonId;
            // The ids are copied before the objects. The Contact and BankingInfo setters further
            // down then replace contactId and bankinginfoId with the objects' own ids whenever the
            // objects are not null.
            this.ContactId = sourcePerson.ContactId;
            this.BankingInfoId = sourcePerson.BankingInfoId;
            this.Firstname = sourcePerson.Firstname;
            this.secondName = sourcePerson.SecondName;
            this.Surname = sourcePerson.Surname;
            this.BirthDate = sourcePerson.BirthDate;
            this.uniqueCode = sourcePerson.UniqueCode;
            this.pesel = sourcePerson.Pesel;
            this.nip = sourcePerson.Nip;
            this.note = sourcePerson.Note;
            // Reading the source's Contact and BankingInfo can lazy-load them from the database.
            // The contact is wrapped anew, while the banking info object is stored as the same
            // reference the source returns.
            this.Contact = sourcePerson.Contact;
            this.BankingInfo = sourcePerson.BankingInfo;
            this.Element = sourcePerson.Element;
            this.isUser = sourcePerson.IsUser;
            this.isEmployee = sourcePerson.IsEmployee;
            this.isContractorContactMan = sourcePerson.IsContractorContactMan;
            // The history object is shared by reference with the source, not recreated.
            this.historyObject = sourcePerson.HistoryObject;
            this.DataSourceName = sourcePerson.DataSourceName;
            this.DataSourceAddress = sourcePerson.DataSourceAddress;
            this.DataProcessingAgree = sourcePerson.DataProcessingAgree;
            this.DataMarketingProcessingAgree = sourcePerson.DataMarketingProcessingAgree;
            this.ExcludedFromAnonymization = sourcePerson.ExcludedFromAnonymization;
            this.Anonymized = sourcePerson.Anonymized;
            // Takes the source's combined CompleteRead, which for a CPerson source also depends on
            // its children and history.
            this.completeRead = sourcePerson.CompleteRead;

            base.CopyFrom(source);
        }

        /// <summary>
        /// A bit more lite CopyFrom, in which there are no references to user interface
        /// </summary>
        /// <param name="srcPerson"></param>
        public virtual void CopyFromLite(CPerson srcPerson)
        {
            // Copies ids, names, code, numbers, note and role flags. The cached contact and
            // banking info are copied as references straight from the fields, with no lazy load.
            // Birth date, consent flags, data source fields and history are not assigned here.
            this.PersonId = srcPerson.PersonId;
            this.ContactId = srcPerson.ContactId;
            this.BankingInfoId = srcPerson.BankingInfoId;
            this.Firstname = srcPerson.Firstname;
            this.secondName = srcPerson.SecondName;
            this.Surname = srcPerson.Surname;
            this.uniqueCode = srcPerson.UniqueCode;
            this.pesel = srcPerson.Pesel;
            this.nip = srcPerson.Nip;
            this.note = srcPerson.Note;
            this.isUser = srcPerson.IsUser;
            this.isEmployee = srcPerson.IsEmployee;
            this.isContractorContactMan = srcPerson.IsContractorContactMan;
            this.iContact = srcPerson.iContact;
            this.iBankingInfo = srcPerson.iBankingInfo;
            
            base.CopyFrom(srcPerson);
        }

        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            // Returns this instance's own supplier, created with the object.
            return this.m_supp;
        }

        #endregion ICopyFrom members

        //################################################################################
        #region "Read"
        //################################################################################
        // IDRInterpreter members

        [ComVisible(false)]
        public virtual bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            // The core columns are read into this object through FPersons.ReadPerson. The role
            // flags then come from the person-kind classification table, whose columns are
            // addressed under that table's name as prefix.
            CResult localResult = new CResult("CPerson_Read");
            DALDataReader reader = (DALDataReader)dbReader;
            IPerson person = this;

            localResult.Check(FPersons.ReadPerson(reader, columns, person));

            DataTable colsTable = FClasifications.GetClasificationTable(FPersons.PersonKindClasificationId);

            try
            {
                // PopPrefix sits in finally, so the prefix is removed even when a GetBoolean call
                // throws. A DBNull column leaves the matching flag at its current value.
                reader.PushPrefix(colsTable.TableName);
                if (!reader.IsDBNull(FClasifications.DimColumnName(FPersons.dim_UP_symbol)))
                {
                    person.IsUser = reader.GetBoolean(FClasifications.DimColumnName(FPersons.dim_UP_symbol));
                }
                if (!reader.IsDBNull(FClasifications.DimColumnName(FPersons.dim_EP_symbol)))
                {
                    person.IsEmployee = reader.GetBoolean(FClasifications.DimColumnName(FPersons.dim_EP_symbol));
                }
                if (!reader.IsDBNull(FClasifications.DimColumnName(FPersons.dim_CCP_symbol)))
                {
                    person.IsContractorContactMan = reader.GetBoolean(FClasifications.DimColumnName(FPersons.dim_CCP_symbol));
                }
            }
            finally
            {
                reader.PopPrefix(colsTable.TableName);
            }
            // Returns false when the result holds an error recorded by the core read, and true
            // otherwise.
            if (localResult.Error)
            {
                return false;
            }
            return true;
        }

        //################################################################################
        #endregion "Read"
        //################################################################################

        #region IComparable members

        #region IComparable.CompareTo

        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            // Result starts false and becomes true only at the innermost test, so any single
            // mismatch leaves it false.
            result = false;

            CResult localResult = EVRIVIKParamsValidator.Validate("OnCompare"
                , new CParamValidator("obj", obj)
            );

            // An object of another type adds an ArgumentException to the result rather than
            // throwing here.
            IPerson person = obj as IPerson;
            if (person == null)
            {
                localResult.Add(new ArgumentException(Resource.ObjectToCompareInvalidType));
            }
            // The base comparison runs first. If it reports not equal, the method returns before
            // any person field is looked at.
            localResult.Check(base.OnCompare(obj, out result));
            if (!result)
            {
                return localResult;
            }
            // Banking info and contact are each compared in two steps, first the objects and then
            // the ids. For either step, both empty counts as a match, exactly one empty as a
            // mismatch, and otherwise the values must compare equal. Reading BankingInfo and
            // Contact here can load them from the database.
            if (((CBankingInfo.IsNullOrEmpty(this.BankingInfo)) && (CBankingInfo.IsNullOrEmpty(person.BankingInfo)))
                || ((!CBankingInfo.IsNullOrEmpty(this.BankingInfo)) && (!CBankingInfo.IsNullOrEmpty(person.BankingInfo)) && (this.BankingInfo.CompareTo(person.BankingInfo) == 0))
                )
            {
                if (((CIdentifier.IsNullOrEmpty(this.BankingInfoId)) && (CIdentifier.IsNullOrEmpty(person.BankingInfoId)))
                    || ((!CIdentifier.IsNullOrEmpty(this.BankingInfoId)) && (!CIdentifier.IsNullOrEmpty(person.BankingInfoId)) && (this.BankingInfoId.Equals(person.BankingInfoId)))
                    )
                {
                    if (((CContact.IsNullOrEmpty(this.Contact)) && (CContact.IsNullOrEmpty(person.Contact)))
                        || ((!CContact.IsNullOrEmpty(this.Contact)) && (!CContact.IsNullOrEmpty(person.Contact)) && (this.Contact.CompareTo(person.Contact) == 0))
                        )
                    {
                        if (((CIdentifier.IsNullOrEmpty(this.ContactId)) && (CIdentifier.IsNullOrEmpty(person.ContactId)))
                            || ((!CIdentifier.IsNullOrEmpty(this.ContactId)) && (!CIdentifier.IsNullOrEmpty(person.ContactId)) && (this.ContactId.Equals(person.ContactId)))
                            )
                        {
                            // Elements match when both are null, or both are present and CompareTo
                            // returns zero.
                            if (((this.Element == null) && (person.Element == null))
                                || ((this.Element != null) && (person.Element != null) && (this.Element.CompareTo(person.Element) == 0))
                                )
                            {
                                if (EVRIVIKUtility.SafeCompare(this.Firstname, person.Firstname) == 0)
                                {
                                    // Id and PersonId share one field, so these two checks test
                                    // the same identifier, once with null handling and once with
                                    // empty handling.
                                    if (((this.Id == null) && (person.Id == null))
                                        || ((this.Id != null) && (person.Id != null) && (this.Id.Equals(person.Id)))
                                        )
                                    {
                                        if ((EVRIVIKUtility.SafeCompare(this.BirthDate, person.BirthDate) == 0)
                                            && (EVRIVIKUtility.SafeCompare(this.Nip, person.Nip) == 0)
                                            && (EVRIVIKUtility.SafeCompare(this.Note, person.Note) == 0)
                                            )
                                        {
                                            if (((CIdentifier.IsNullOrEmpty(this.PersonId)) && (CIdentifier.IsNullOrEmpty(person.PersonId)))
                                                || ((!CIdentifier.IsNullOrEmpty(this.PersonId)) && (!CIdentifier.IsNullOrEmpty(person.PersonId)) && (this.PersonId.Equals(person.PersonId)))
                                                )
                                            {
                                                // The remaining text fields and the consent, data
                                                // source and anonymization fields are compared with
                                                // the utility compare. The role flags and the
                                                // history object take no part in the comparison.
                                                if ((EVRIVIKUtility.SafeCompare(this.Pesel, person.Pesel) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.SecondName, person.SecondName) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.Surname, person.Surname) == 0)
                                                && (EVRIVIKUtility.SafeCompare(this.UniqueCode, person.UniqueCode) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.DataSourceName, person.DataSourceName) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.DataSourceAddress, person.DataSourceAddress) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.DataProcessingAgree, person.DataProcessingAgree) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.DataMarketingProcessingAgree, person.DataMarketingProcessingAgree) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.ExcludedFromAnonymization, person.ExcludedFromAnonymization) == 0)
                                                    && (EVRIVIKUtility.SafeCompare(this.Anonymized, person.Anonymized) == 0)
                                                    )
                                                {
                                                    result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return localResult;
        }
        #endregion IComparable.CompareTo

        #endregion

        #region Xml

        #region Export
        protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
        {
            // Setting CompleteRead to true first loads the element, contact, banking info, history
            // and additional elements. The exported children are therefore complete before
            // anything is written.
            this.CompleteRead = true;
            // The history is marked as copied before export, the same state ImportFromXmlBody
            // gives a history it reads back.
            this.HistoryObject.DataCopied = true;
            // Elements are written in a fixed order, but the import matches them by name, so the
            // order does not matter for reading them back.
            XmlTransportHelper.ExportElementWithType(writer, "BankingInfo", this.BankingInfo, options);
            XmlTransportHelper.ExportElementWithType(writer, "Contact", this.Contact, options);
            XmlTransportHelper.ExportElementWithType(writer, "Element", this.Element, options);
            XmlTransportHelper.ExportElementSimple(writer, "FirstName", this.Firstname, options);
            XmlTransportHelper.ExportElementSimple(writer, "SecondName", this.SecondName, options);
            XmlTransportHelper.ExportElementSimple(writer, "Surname", this.Surname, options);
            XmlTransportHelper.ExportElementSimple(writer, "BirthDate", this.BirthDate, options);
            XmlTransportHelper.ExportElementSimple(writer, "Nip", this.Nip, options);
            XmlTransportHelper.ExportElementSimple(writer, "Note", this.Note, options);
            XmlTransportHelper.ExportElementSimple(writer, "Pesel", this.Pesel, options);
            XmlTransportHelper.ExportElementSimple(writer, "UniqueCode", this.UniqueCode, options);
            XmlTransportHelper.ExportElementWithType(writer, "HistoryObject", this.HistoryObject, options);

            XmlTransportHelper.ExportElementSimple(writer, "DataSourceName", this.DataSourceName, options);
            XmlTransportHelper.ExportElementSimple(writer, "DataSourceAddress", this.DataSourceAddress, options);
            XmlTransportHelper.ExportElementSimple(writer, "DataProcessingAgree", this.DataProcessingAgree, options);
            XmlTransportHelper.ExportElementSimple(writer, "DataMarketingProcessingAgree", this.DataMarketingProcessingAgree, options);
            XmlTransportHelper.ExportElementSimple(writer, "ExcludedFromAnonymization", this.ExcludedFromAnonymization, options);
            XmlTransportHelper.ExportElementSimple(writer, "Anonymized", this.Anonymized, options);
        }
        #endregion Export

        #region Import
        protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
        {
            // Reads to the end of the given reader. Names are matched in lower case, so any casing
            // is accepted, and unknown element names are ignored.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name.ToLower())
                    {
                        case "bankinginfo":
                            // The contact and banking info are assigned to the fields directly.
                            // contactId and bankinginfoId keep their previous values, and the
                            // ContactId and BankingInfoId getters then return the imported
                            // objects' ids when those are not empty.
                            this.iBankingInfo = XmlTransportHelper.ImportElementSubtree<CBankingInfo>(reader, options);
                            break;
                        case "contact":
                            this.iContact = XmlTransportHelper.ImportElementSubtree<CContact>(reader, options);
                            break;
                        case "element":
                            this.Element = XmlTransportHelper.ImportElementSubtree<CElement>(reader, options);
                            break;
                        case "historyobject":
                            // The history is built over a fresh persons table and marked as copied
                            // before its subtree is read into it.
                            HistoryObject historyObj = new HistoryObject(new DSSubjects.PersonsDataTable(), this);
                            historyObj.DataCopied = true;
                            this.historyObject = XmlTransportHelper.ImportElementSubtree(reader, historyObj, options) as IHistoryObject;
                            break;
                        case "firstname":
                            this.firstname = reader.ReadString();
                            break;
                        case "secondname":
                            this.secondName = reader.ReadString();
                            break;
                        case "surname":
                            this.surname = reader.ReadString();
                            break;
                        case "birthdate":
                            // Convert.ToDateTime parses with the current culture and throws
                            // FormatException on text it cannot read as a date.
                            this.BirthDate = Convert.ToDateTime(reader.ReadString());
                            break;
                        case "nip":
                            this.nip = reader.ReadString();
                            break;
                        case "note":
                            this.note = reader.ReadString();
                            break;
                        case "pesel":
                            this.pesel = reader.ReadString();
                            break;
                        case "uniquecode":
                            this.uniqueCode= reader.ReadString();
                            break;
                        case "datasourcename":
                            this.DataSourceName = reader.ReadString();
                            break;
                        case "datasourceaddress":
                            this.DataSourceAddress = reader.ReadString();
                            break;
                        case "dataprocessingagree":
                            // Convert.ToBoolean accepts "True" or "False" in any case, with
                            // surrounding spaces, and throws FormatException on any other text.
                            this.DataProcessingAgree = Convert.ToBoolean(reader.ReadString());
                            break;
                        case "datamarketingprocessingagree":
                            this.DataMarketingProcessingAgree = Convert.ToBoolean(reader.ReadString());
                            break;
                        case "excludedfromanonymization":
                            this.ExcludedFromAnonymization = Convert.ToBoolean(reader.ReadString());
                            break;
                        case "anonymized":
                            this.Anonymized = Convert.ToBoolean(reader.ReadString());
                            break;
                    }
                }
            }
            // Only the person's own read flag is set. CompleteRead still also requires complete
            // children and a history with data.
            this.completeRead = true;
        }
        #endregion Import

        #endregion Xml

        #region History & etc
        private void _FetchHistoryObjectData()
        {
            // After one successful fetch, later calls return at once, even when the history then
            // holds no data.
            if (this.dataFetched)
            {
                return;
            }
            try
            {
                // The fetch writes straight into the historyObject field. Any exception is caught
                // and dropped, leaving historyObject with whatever value the call left, and
                // dataFetched becomes true only when that value is not null.
                CResult.Verify(FDataHistory.GetHistoryObject(new DSSubjects.PersonsDataTable(), this, out this.historyObject));
                if (this.historyObject != null)
                    this.dataFetched = true;
            }
            catch
            {
            }
        }

        private void _CreateHistoryObjectData()
        {
            // Creates a new history bound to a fresh persons table and to this person, replacing
            // any previous one.
            this.historyObject = new HistoryObject(new DSSubjects.PersonsDataTable(), this);
        }

        private void _CreateOrFetchHistoryObjectData()
        {
            // Nothing is done when a history with data already exists.
            if ((this.historyObject != null) && (this.historyObject.HasData))
            {
                return;
            }

            // A saved person, with a non-empty id, first tries the stored history and falls back
            // to a new one when the fetch leaves null. An unsaved person always gets a new one. A
            // non-null history without data after an earlier fetch is kept as it is.
            if (!CIdentifier.IsNullOrEmpty(this.Id))
            {
                this._FetchHistoryObjectData();
                if (this.historyObject == null)
                {
                    this._CreateHistoryObjectData();
                }
            }
            else
            {
                this._CreateHistoryObjectData();
            }
        }
        #endregion History & etc

        /// <summary>
        /// HistoryObject
        /// </summary>
        public IHistoryObject HistoryObject
        {
            get
            {
                // Creates or fetches only when no history exists. An existing history without data
                // is returned unchanged, whereas the CompleteRead setter also acts in that case.
                if (this.historyObject == null)
                {
                    this._CreateOrFetchHistoryObjectData();
                }
                return this.historyObject;
            }
        }
        #endregion Methods
    }
}
