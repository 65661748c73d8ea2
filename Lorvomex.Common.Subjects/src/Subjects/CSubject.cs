/*
 * Represents a subject that is a person, a contractor or another party with a contact, and keeps
 * one identifier per kind alongside a cached linked object. The getters load a linked object
 * through FPersons, FContractors or FContacts whenever its id is non-empty and differs from the
 * cached object's Id. Assigning a non-empty id switches Type, so the kind set last decides how
 * Name is built. Read fills the fields from a data reader and then derives Type from the ids.
 * Persistence goes through a nested supplier wired to FSubjects, and CSubjectType pairs each
 * SubjectType with the display label used by SubType.
 */
namespace Lorvomex.Common.Subjects.Subjects
{
    #region INCLUDES

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Runtime.InteropServices;

    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;

    using Lorvomex.Common.Subjects.Persons;
    using Lorvomex.Common.Subjects.Contractors;
    using Lorvomex.Common.Subjects.Contacts;

    #endregion INCLUDES

    /// <summary>
    /// Exposed to COM with an auto-dual class interface under this ProgId and Guid; members marked
    /// ComVisible(false), such as Read, stay hidden from COM clients.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [TypeConverter(typeof(AllTypeConverter))]
    [ProgId("LorvomexCOM.CSubject.20.0")]
    [Guid("ACC906F6-4126-430C-A411-E47C5BE81653")]
    public class CSubject : CDataTargetFasade, ISubject
    {
        #region Fields

        /// <summary>
        /// Assigned through the Id setter, which stores a new CIdentifier wrapping the incoming
        /// value.
        /// </summary>
        private CIdentifier id;
        /// <summary>
        /// Changed as a side effect of the PersonId, ContractorId and ContactId setters, so the
        /// last non-empty id assigned decides the type.
        /// </summary>
        private SubjectType subjectType;
        /// <summary>
        /// Returned by Name only while Type is Other; for persons and contractors Name is built
        /// from the linked object instead.
        /// </summary>
        private string name;
        private IIdentifier personId;
        private IIdentifier contractorId;
        private IIdentifier contactId;
        /// <summary>
        /// Cached linked objects; each getter reloads its object when the matching id is non-empty
        /// and differs from the cached object's Id.
        /// </summary>
        private IPerson person;
        private IContractor contractor;
        private IContact contact;
        /// <summary>
        /// Own read flag only; the CompleteRead getter also consults the linked objects.
        /// </summary>
        private bool completeRead;
        /// <summary>
        /// Record whether the last get or set of the matching property left an object in place;
        /// contactRead is set to true by every Contact get.
        /// </summary>
        private bool personRead;
        private bool contractorRead;
        private bool contactRead;

        #endregion Fields

        /// <summary>
        /// Starts as an Other subject with empty ids and no linked objects.
        /// </summary>
        public CSubject()
        {
            id = CIdentifier.Empty;
            subjectType = SubjectType.Other;
            name = string.Empty;
            personId = CIdentifier.Empty;
            contractorId = CIdentifier.Empty;
            contactId = CIdentifier.Empty;
            person = null;
            contractor = null;
            contact = null;
        }

        /// <summary>
        /// Konstruktor kopiujący obiekt tego typu
        /// </summary>
        /// <param name="srcSubject"></param>
        public CSubject(ISubject srcSubject) 
        {
            // Goes straight to CopyFrom without the default field values being set first, so a
            // null source Id leaves id null, because the Id setter ignores null.
            CopyFrom(srcSubject);                        
        }

        /// <summary>
        /// Copies ids and linked objects straight into the fields, bypassing the id setters, so
        /// Type is not recomputed but taken from src.Type; when the source is a CSubject, reading
        /// its Person, Contractor and Contact may load them.
        /// </summary>
        public override void CopyFrom(object source)
        {
            ISubject src = source as ISubject;

            if (src == null)
            {
                // Reached when the source is null or not an ISubject.
                throw new SubjectsInvalidCopyFromSourceException();
            }

            // Id goes through the setter and is wrapped in a new CIdentifier, while the other ids
            // are assigned as the same references.
            this.Id = src.Id;
            this.personId = src.PersonId;
            this.person = src.Person;
            this.contractorId = src.ContractorId;
            this.contractor = src.Contractor;
            this.contactId = src.ContactId;
            this.contact = src.Contact;
            this.name = src.Name;
            this.subjectType = src.Type;
            // Takes the source's aggregated CompleteRead, which for a CSubject already includes
            // its linked objects.
            this.completeRead = src.CompleteRead;
            base.CopyFrom(source);
        }

        [Browsable(false)]
        public override bool CompleteRead
        {
            // True only when the own flag is set and each linked object that exists reports
            // complete read; the property reads here may load objects, and for an Other subject
            // without a contact the Contact getter creates one.
            get
            {
                if (!completeRead)
                {
                    return false;
                }
                else if ((!CContact.IsNullOrEmpty(Contact)) && (!Contact.CompleteRead))
                {
                    return false;
                }
                else if ((Person != null) && (!Person.CompleteRead))
                {
                    return false;
                }
                else if ((Contractor != null) && (!Contractor.CompleteRead))
                {
                    return false;
                }
                else return true;
            }
            // False clears only the own flag and leaves the linked objects untouched; true marks
            // the base complete only when the subject has a non-empty id, then passes true to each
            // linked object present.
            set
            {
                if (!value)
                {
                    completeRead = false;
                }
                else
                {
                    if (!completeRead)
                    {
                        if (!CIdentifier.IsNullOrEmpty(id))
                        {
                            base.CompleteRead = true;
                        }
                        completeRead = true;
                    }
                    if (Person != null)
                    {
                        Person.CompleteRead = true;
                    }
                    if (Contractor != null)
                    {
                        Contractor.CompleteRead = true;
                    }
                    if (Contact != null)
                    {
                        Contact.CompleteRead = true;
                    }
                }

            }
        }

        #region IDataTarget implementation

        /// <summary>
        /// Pobiera domyślny IDaltedorDataSupplier dla obiektu IDataTarget
        /// </summary>
        /// <returns>Object typu IDaltedorDataSupplier</returns>
        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            // Returns this instance's supplier, which routes new, get, save, validate and remove
            // to FSubjects.
            return subjectSupplier;
        }

        public override IIdentifier Id
        {
            get { return id; }
            // Null is ignored and the previous id is kept; other values are copied into a new
            // CIdentifier.
            set
            {
                if (value != null)
                {
                    id = new CIdentifier(value);
                }
            }
        }

        #endregion IDataTarget implementation

        #region ISubject Members

        public SubjectType Type
        {
            get { return subjectType; }
            set { subjectType = value; }
        }

        [DisplayName("Nazwa")]
        public string Name
        {
            // Built per type: "Firstname Surname" for a person, the contractor's Name, or the
            // stored name for Other, and empty when the linked object is missing; for example, a
            // Person subject with Firstname "A" and Surname "B" gives "A B".
            get
            {
                string result = string.Empty;

                if (subjectType == SubjectType.Person)
                {
                    if (Person != null)
                    {
                        result = Person.Firstname + " " + Person.Surname;
                    }
                }
                else if (subjectType == SubjectType.Contractor)
                {
                    if (Contractor != null)
                        result = Contractor.Name;
                }
                else if (subjectType == SubjectType.Other)
                {
                    result = name;
                }

                return result;
            }
            set
            {
                // Stored whatever the type, but shows through Name only while Type is Other.
                name = value;
            }
        }

        public IIdentifier PersonId
        {
            get { return personId; }
            // A non-empty id switches Type to Person, an empty id keeps the current Type, and null
            // resets the id to Empty; the cached person is left as it is, and the getter's Id
            // comparison triggers the reload.
            set
            {
                if (value != null)
                {
                    personId = new CIdentifier(value);
                    if (!CIdentifier.IsNullOrEmpty(personId))
                    {
                        this.Type = SubjectType.Person;
                    }
                }
                else
                {
                    personId = CIdentifier.Empty;
                }
            }
        }

        public IIdentifier ContractorId
        {
            get { return contractorId; }
            // Same rules as PersonId, but a non-empty id switches Type to Contractor.
            set
            {
                if (value != null)
                {
                    contractorId = new CIdentifier(value);
                    if (!CIdentifier.IsNullOrEmpty(contractorId))
                    {
                        this.Type = SubjectType.Contractor;
                    }
                }
                else
                {
                    contractorId = CIdentifier.Empty;
                }
            }
        }

        public IIdentifier ContactId
        {
            get { return contactId; }
            // Same rules as PersonId, but a non-empty id switches Type to Other.
            set
            {
                if (value != null)
                {
                    contactId = new CIdentifier(value);
                    if (!CIdentifier.IsNullOrEmpty(contactId))
                    {
                        this.Type = SubjectType.Other;
                    }
                }
                else
                {
                    contactId = CIdentifier.Empty;
                }
            }
        }

        public IPerson Person
        {
            get
            {
                // An empty personId drops the cache, so setting PersonId to Empty also discards a
                // person assigned earlier.
                if (!CIdentifier.IsNullOrEmpty(personId))
                {
                    if ((person == null) || (!personId.Equals(person.Id)))
                    {
                        // GetPerson fills person through the out parameter, and its result is
                        // passed to CResult.Verify.
                        CResult.Verify(FPersons.GetPerson(personId, out person));
                    }
                }
                else
                {
                    person = null;
                }
                personRead = person != null;
                return person;

            }
            set
            {
                // A non-null person also sets PersonId from its Id, which switches Type to Person
                // when that id is non-empty; null leaves PersonId unchanged, so the next get may
                // load the person again.
                person = value;
                if (person != null)
                {
                    this.PersonId = new CIdentifier(person.Id);
                }
                personRead = person != null;
            }
        }

        public IContractor Contractor
        {
            get
            {
                // Same caching rule as Person: an empty contractorId drops the cached contractor.
                if (!CIdentifier.IsNullOrEmpty(contractorId))
                {
                    if ((contractor == null) || (!contractorId.Equals(contractor.Id)))
                    {
                        CResult.Verify(FContractors.GetContractor(contractorId, out contractor));
                    }
                }
                else
                {
                    contractor = null;
                }
                contractorRead = contractor != null;
                return contractor;
            }
            set
            {
                contractor = value;
                if (contractor != null)
                {
                    this.ContractorId = new CIdentifier(contractor.Id);
                }
                contractorRead = contractor != null;
            }
        }
        public IContact Contact
        {
            get
            {
                // Unlike Person and Contractor, an empty contactId does not clear the cached
                // contact.
                if (!CIdentifier.IsNullOrEmpty(contactId))
                {
                    if ((contact == null) || (!contactId.Equals(contact.Id)))
                    {
                        CResult.Verify(FContacts.GetContact(contactId, out contact));
                    }
                }

                // For an Other subject with no contact, a new contact is created with a default
                // main postal address that carries a fresh Guid; contactId is not updated from it
                // here.
                if ((Type == SubjectType.Other) && (contact == null))
                {
                    CResult.Verify(FContacts.NewContact(out contact));

                    contact.MainPostOfficeAddress = new CPostOfficeAddress();
                    contact.MainPostOfficeAddress.AddressName = "adres domyślny";
                    contact.MainPostOfficeAddress.Id = new CIdentifier(Guid.NewGuid());
                }
                contactRead = true;
                return contact;
            }
            set
            {
                contact = value;
                if (contact != null)
                {
                    this.ContactId = new CIdentifier(contact.Id);
                }
                this.contactRead = value != null;
            }
        }

        /// <summary>
        /// Fills the fields through FSubjects.ReadSubject, then derives Type with contractor first,
        /// then person, then contact, and keeps the Type left by ReadSubject when all three ids are
        /// empty; for example, a row with both a contractor id and a person id becomes Contractor.
        /// </summary>
        [ComVisible(false)]
        public bool Read(System.Data.Common.DbDataReader dr_, Dictionary<string, string> columns)
        {
            CResult result = new CResult("CSubject_Read");
            // The cast throws InvalidCastException for a reader that is not a DALDataReader.
            DALDataReader dr = (DALDataReader)dr_;

            result.Check(FSubjects.ReadSubject(dr, columns, this));

            if (result.Error)
            {
                return false;
            }

            // ustawienie typu
            if (!CIdentifier.IsNullOrEmpty(contractorId))
            {
                subjectType = SubjectType.Contractor;
            }
            else if (!CIdentifier.IsNullOrEmpty(personId))
            {
                subjectType = SubjectType.Person;
            }
            else if (!CIdentifier.IsNullOrEmpty(contactId))
            {
                subjectType = SubjectType.Other;
            }

            return true;
        }
        #endregion ISubject Members

        #region IDataTarget Members

        /// <summary>
        /// Checks obj through the params validator and requires it to be an ISubject;
        /// FSubjects.CompareSubjects runs only if both checks pass, and otherwise result stays
        /// false.
        /// </summary>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;

            CResult toReturn = EVRIVIKParamsValidator.Validate("OnCompare", new CParamValidator("obj", obj));

            ISubject objS = obj as ISubject;

            if (objS == null)
            {
                toReturn.Add(new ArgumentException(Persons.Resource.ObjectToCompareInvalidType));
            }

            if (toReturn.Success)
            {
                toReturn.Add(FSubjects.CompareSubjects(this, objS, out result));
            }


            return toReturn;
        }
        #endregion

        #region Other

        [DisplayName("Rodzaj podmiotu")]
        public CSubjectType SubType
        {
            // Falls back to the Other entry for a Type outside the three mapped values.
            get
            {
                if (CSubjectType.AllTypes.ContainsKey(Type))
                {
                    return CSubjectType.AllTypes[Type];
                }
                else return CSubjectType.AllTypes[SubjectType.Other];
            }
            set
            {
                // Null is ignored.
                if (value != null)
                {
                    this.Type = value.SubjectType;
                }
            }
        }

        #endregion Other

        #region Inner classes

        /// <summary>
        /// Binds the generic supplier to the FSubjects functions for new, get, save, validate and
        /// remove.
        /// </summary>
        private class CSubjectSupplier : CDataSupplierOO<ISubject>
        {
            #region Constructors

            public CSubjectSupplier()
                : base(FSubjects.NewSubject,
                    FSubjects.GetSubject,
                    FSubjects.SaveSubject,
                    FSubjects.ValidateSubject,
                    FSubjects.RemoveSubject)
            {
            }

            #endregion Constructors
        }

        #endregion Inner classes

        #region Private members

        /// <summary>
        /// One supplier per CSubject instance, returned by GetDataSupplier.
        /// </summary>
        private CSubjectSupplier subjectSupplier = new CSubjectSupplier();

        #endregion Private members
    }
    
    /// <summary>
    /// Pairs each SubjectType with a display label; only the private constructor creates instances,
    /// so the three static ones are shared, and their public setters change what every caller sees.
    /// </summary>
    public class CSubjectType
    {
        private static readonly CSubjectType person = new CSubjectType("Osoba", SubjectType.Person);

        private static readonly CSubjectType contractor = new CSubjectType("Kontrahent", SubjectType.Contractor);

        private static readonly CSubjectType other = new CSubjectType("Inny", SubjectType.Other);

        private string display;

        private SubjectType subjectType;

        private CSubjectType(string d, SubjectType t)
        {
            display = d;
            subjectType = t;
        }


        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public SubjectType SubjectType
        {
            get { return subjectType; }
            set { subjectType = value; }
        }

        /// <summary>
        /// Builds a new dictionary on each access, so changes to it affect no other caller, though
        /// its values are still the shared instances.
        /// </summary>
        public static Dictionary<SubjectType, CSubjectType> AllTypes
        {
            get
            {
                return new Dictionary<SubjectType, CSubjectType>()
                {
                    {SubjectType.Person , person},
                    {SubjectType.Contractor , contractor},
                    {SubjectType.Other , other}
                };
            }
        }

        public override string ToString()
        {
            return display;
        }


        /// <summary>
        /// Same mapping as AllTypes, but returns null for an unknown value instead of falling back
        /// to Other.
        /// </summary>
        public static CSubjectType Get(SubjectType type)
        {
            switch (type)
            {
                case SubjectType.Person:
                    return person;
                case SubjectType.Contractor:
                    return contractor;
                case SubjectType.Other:
                    return other;
                default:
                    return null;
            }
        }
            
    }
}
