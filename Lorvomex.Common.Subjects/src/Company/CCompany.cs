/*
 * Holds one company's registration record: names, tax and register numbers, validity dates, an
 * optional contact and banking info, and the details of a person tied to the company. An instance
 * is filled in one of three ways. The default constructor sets empty values. The data-row
 * constructor reads a DSCompany row and fetches the contact and banking info through FContacts and
 * FBankingInfos. Read passes a DALDataReader and this object to FCompany.ReadCompany. CopyFrom,
 * which the copy constructor also uses, takes its values from any ICompany, and the
 * CompanyPersonKind setter ties the person fields to the kind, a link that CopyFrom bypasses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data.Common;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.BankingInfos;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Company registration data, exposed to COM with an auto-dual class interface.
    /// </summary>
    [ComVisible(true)]
    [ProgId("LorvomexCOM.CCompany.20.0")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [TypeConverter(typeof(AllTypeConverter))]
    public class CCompany : ICompany
    {
        #region private IIdentifier m_CompanyId;
        /// <summary>
        /// Holds CIdentifier.Empty after the default constructor and when the row's contact Guid is
        /// null; CopyFrom stores a new CIdentifier built from the source's value.
        /// </summary>
        private IIdentifier m_CompanyId;
        #endregion

        #region private IIdentifier             	m_Id                     = CIdentifier.Empty;
        /// <summary>
        /// The data-row constructor builds it from both the numeric Id and the Guid of the row,
        /// while CopyFrom stores a new CIdentifier made from the source's Id rather than the same
        /// instance.
        /// </summary>
        private IIdentifier m_Id;
        #endregion

        #region private string                          m_Name                   = string.Empty;
        private string m_Name;
        #endregion

        #region private string                          m_ShortName              = string.Empty;
        private string m_ShortName;
        #endregion

        #region private IContact                        m_Contact                = null;
        /// <summary>
        /// Null means no contact; ContactId reads its value through this reference, so the two
        /// cannot disagree.
        /// </summary>
        private IContact m_Contact;
        #endregion

        #region private string                          m_PESEL                  = string.Empty;
        /// <summary>
        /// Set to string.Empty by the data-row constructor when the column is null.
        /// </summary>
        private string m_PESEL;
        #endregion

        #region private string                          m_REGON                  = string.Empty;
        private string m_REGON;
        #endregion

        #region private string                          m_NIP                    = string.Empty;
        private string m_NIP;
        #endregion

        #region private string                          m_NIP_UE                 = string.Empty;
        private string m_NIP_UE;
        #endregion

        #region private bool                            m_VIES                   = false;
        /// <summary>
        /// A plain flag taken from the row's Vies column; nothing in this class links it to NIP_UE.
        /// </summary>
        private bool m_VIES;
        #endregion

        #region private IBankingInfo                    m_BankingInfo            = null;
        /// <summary>
        /// Null means no banking info; BankingInfoId reads through this reference, so it follows
        /// any later change to BankingInfo.
        /// </summary>
        private IBankingInfo m_BankingInfo;
        #endregion

        #region private DateTime                        m_BeginDate              = EVRIVIKDateTime.MinValue;
        /// <summary>
        /// With the default MinValue begin and MaxValue end, a new object's validity range spans
        /// the whole EVRIVIKDateTime range; no member of this class compares the two dates.
        /// </summary>
        private DateTime m_BeginDate;
        #endregion

        #region private DateTime                        m_EndDate                = EVRIVIKDateTime.MaxValue;
        private DateTime m_EndDate;
        #endregion

        #region private string                          m_BDO                    = string.Empty;
        private string m_BDO;
        #endregion

        #region private string                          m_KRS                    = string.Empty;
        private string m_KRS;
        #endregion

        #region private CompanyPersonKind               m_CompanyPersonKind      = CompanyPersonKind.NoPerson;
        /// <summary>
        /// The constructors and CopyFrom write this field directly, so the clearing of the person
        /// fields runs only when the value is assigned through the CompanyPersonKind property.
        /// </summary>
        private CompanyPersonKind m_CompanyPersonKind;
        #endregion

        #region private string                          m_PersonFirstName        = string.Empty;
        private string m_PersonFirstName;
        #endregion

        #region private string                          m_PersonSurname          = string.Empty;
        private string m_PersonSurname;
        #endregion

        #region private DateTime                        m_PersonBirthDate        = EVRIVIKDateTime.MinValue;
        private DateTime m_PersonBirthDate;
        #endregion

        #region private string                          m_ArchCompanyId          = string.Empty;
        /// <summary>
        /// Kept as a string, unlike the IIdentifier fields, and taken as is by the data-row
        /// constructor and CopyFrom.
        /// </summary>
        private string m_ArchCompanyId;
        #endregion

        /// <summary>
        /// Sets every field to a defined value: strings to empty, dates to the EVRIVIKDateTime bounds
        /// and the person kind to NoPerson.
        /// </summary>
        public CCompany()
        {
            #region m_Id                     = CIdentifier.Empty;
            // The field declarations carry no initialisers, so these defaults exist only here; the
            // copy and data-row constructors do not chain to this one.
            m_Id = CIdentifier.Empty;
            #endregion
            #region m_CompanyId  = CIdentifier.Empty;
            m_CompanyId = CIdentifier.Empty;
            #endregion
            #region m_Name                   = string.Empty;
            m_Name = string.Empty;
            #endregion
            #region m_ShortName              = string.Empty;
            m_ShortName = string.Empty;
            #endregion
            #region m_Contact                = null;
            m_Contact = null;
            #endregion
            #region m_REGON                  = string.Empty;
            m_REGON = string.Empty;
            #endregion
            #region m_PESEL                  = string.Empty;
            m_PESEL = string.Empty;
            #endregion
            #region m_NIP                    = string.Empty;
            m_NIP = string.Empty;
            #endregion
            #region m_NIP_UE                 = string.Empty;
            m_NIP_UE = string.Empty;
            #endregion
            #region m_VIES                   = false;
            m_VIES = false;
            #endregion
            #region m_BankingInfo            = null;
            m_BankingInfo = null;
            #endregion
            #region m_BeginDate              = EVRIVIKDateTime.MinValue;
            // The range bounds come from EVRIVIKDateTime, not DateTime; PersonBirthDate below uses
            // the same MinValue as its no-date marker, which is also the value the NoPerson setter
            // writes.
            m_BeginDate = EVRIVIKDateTime.MinValue;
            #endregion
            #region m_EndDate                = EVRIVIKDateTime.MaxValue;
            m_EndDate = EVRIVIKDateTime.MaxValue;
            #endregion
            #region m_BDO                    = string.Empty;
            m_BDO = string.Empty;
            #endregion
            #region m_KRS                    = string.Empty;
            m_KRS = string.Empty;
            #endregion
            #region m_CompanyPersonKind      = CompanyPersonKind.NoPerson;
            m_CompanyPersonKind = CompanyPersonKind.NoPerson;
            #endregion
            #region m_PersonFirstName        = string.Empty;
            m_PersonFirstName = string.Empty;
            #endregion
            #region m_PersonSurname          = string.Empty;
            m_PersonSurname = string.Empty;
            #endregion
            #region m_PersonBirthDate        = EVRIVIKDateTime.MinValue;
            m_PersonBirthDate = EVRIVIKDateTime.MinValue;
            #endregion
            #region m_ArchCompanyId          = string.Empty;
            m_ArchCompanyId = string.Empty;
            #endregion
        }

        #region public CCompany(ICompany company)
        /// <summary>
        /// Copies through CopyFrom, so a source that is not an ICompany leaves every field at its
        /// default and the identifiers at null.
        /// </summary>
        public CCompany(ICompany company)
        {
            #region CopyFrom(company);
            // Because there is no chaining to the default constructor, a null company leaves
            // strings null, dates at default(DateTime) and the person kind at the enum's zero
            // value, not at the values the default constructor picks.
            CopyFrom(company);
            #endregion
        }
        #endregion
		
        #region public CCompany(DSCompany.CompanyDataRow dataRow)

        /// <summary>
        /// Builds the company from a data row. The contact and banking info are fetched by Guid,
        /// and a failed fetch goes to EVRIVIKUtility.Verify.
        /// </summary>
        public CCompany(DSCompany.CompanyDataRow dataRow)
        {
            #region m_Id = new CIdentifier(dataRow.Id, dataRow.Guid)
            // Both the row's numeric Id and its Guid go into the identifier.
            m_Id = new CIdentifier(dataRow.Id,dataRow.Guid);
            #endregion
            #region m_CompanyId = new CIdentifier(dataRow.ContactGuid)
            // CompanyId is built from the row's contact Guid, not from a company column.
            m_CompanyId = dataRow.IsContactGuidNull() ? CIdentifier.Empty : new CIdentifier(dataRow.ContactGuid);
            #endregion
            #region m_Name = dataRow.Name
            // Apart from PESEL, ContactGuid, BankingInfoGuid and CompanyPersonKind, every column
            // is read here with no null check and no fallback value.
            m_Name = dataRow.Name;
            #endregion
            #region m_ShortName = dataRow.ShortName
            m_ShortName = dataRow.ShortName;
            #endregion
            #region m_Contact
            // A null or empty Guid means there is no contact, and no lookup is made.
            if (dataRow.IsContactGuidNull() || (dataRow.ContactGuid == Guid.Empty))
                m_Contact = null;
            else
                EVRIVIKUtility.Verify(FContacts.GetContact(new CIdentifier(dataRow.ContactGuid), out m_Contact));
            #endregion
            #region m_PESEL = dataRow.PESEL
            // PESEL is the one string column given a fallback: a null column becomes string.Empty,
            // the same value the default constructor sets.
            if (dataRow.IsPESELNull())
            {
                m_PESEL = string.Empty;
            }
            else
            {
                m_PESEL = dataRow.PESEL;
            }
            #endregion
            #region m_REGON = dataRow.REGON
            m_REGON = dataRow.REGON;
            #endregion
            #region m_NIP = dataRow.NIP
            m_NIP = dataRow.NIP;
            #endregion
            #region m_NIP_UE = dataRow.NIP_UE
            m_NIP_UE = dataRow.NIP_UE;
            #endregion
            #region m_VIES = dataRow.Vies
            m_VIES = dataRow.Vies;
            #endregion

            #region m_BankingInfo
            // A null or empty banking Guid likewise means there is no banking info, and no lookup
            // is made.
            if (dataRow.IsBankingInfoGuidNull() || (dataRow.BankingInfoGuid == Guid.Empty))
                m_BankingInfo = null;
            else
                EVRIVIKUtility.Verify(FBankingInfos.GetBankingInfo(new CIdentifier(dataRow.BankingInfoGuid), out m_BankingInfo));
            #endregion

            #region m_BeginDate = dataRow.BeginDate
            // The dates come straight from the row, so the row's own values replace the
            // EVRIVIKDateTime defaults, and their order is kept as stored.
            m_BeginDate = dataRow.BeginDate;
            #endregion
            #region m_EndDate = dataRow.EndDate
            m_EndDate = dataRow.EndDate;
            #endregion
            #region m_BDO = dataRow.BDO
            m_BDO = dataRow.BDO;
            #endregion
            #region m_KRS = dataRow.KRS
            m_KRS = dataRow.KRS;
            #endregion
            #region m_CompanyPersonKind = dataRow.CompanyPersonKind
            // A null person kind becomes 0, the same rule ReadCompany uses.
            m_CompanyPersonKind = (CompanyPersonKind)(dataRow.IsCompanyPersonKindNull() ? 0 : dataRow.CompanyPersonKind);
            #endregion
            #region m_PersonFirstName = dataRow.PersonFirstName
            m_PersonFirstName = dataRow.PersonFirstName;
            #endregion
            #region m_PersonSurname = dataRow.PersonSurname
            m_PersonSurname = dataRow.PersonSurname;
            #endregion
            #region m_PersonBirthDate = dataRow.PersonBirthDate
            // Read as is even when the person kind is NoPerson, because only fields are written
            // here and the property setter's clearing does not run.
            m_PersonBirthDate = dataRow.PersonBirthDate;
            #endregion
            #region m_ArchCompanyId = dataRow.ArchCompanyId
            m_ArchCompanyId = dataRow.ArchCompanyId;
            #endregion
        } 
        #endregion

        #region public IIdentifier Id

        public IIdentifier Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        #region public IIdentifier CompanyId

        public IIdentifier CompanyId
        {
            get { return m_CompanyId; }
            set { m_CompanyId = value; }
        }
        #endregion

        #region public string Name

        /// <summary>
        /// DisplayName supplies the label that ComponentModel-based editors show for this property
        /// instead of the property name.
        /// </summary>
        [DisplayName("Nazwa firmy")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        #endregion

        #region public string ShortName

        [DisplayName("Skrócona nazwa firmy")]
        public string ShortName
        {
            get { return m_ShortName; }
            set { m_ShortName = value; }
        }
        #endregion

        #region public IContact Contact

        public IContact Contact
        {
            get { return m_Contact; }
            set { m_Contact = value; }
        }
        #endregion

        #region public IIdentifier ContactId { get; }

        /// <summary>
        /// Null when there is no contact, not an empty identifier.
        /// </summary>
        public IIdentifier ContactId
        {
            get
            {
                // Fetched from the current contact on each call, so assigning a new Contact
                // changes ContactId with it; having no setter, it can only change through Contact.
                if (m_Contact != null)
                    return m_Contact.Id;

                return null;
            }
        }
        #endregion

        #region public string REGON

        public string REGON
        {
            get { return m_REGON; }
            set { m_REGON = value; }
        }
        #endregion

        #region public string PESEL
        public string PESEL
        {
            get { return m_PESEL; }
            set { m_PESEL = value; }
        }
        #endregion

        #region public string NIP

        public string NIP
        {
            get { return m_NIP; }
            set { m_NIP = value; }
        }
        #endregion

        #region public string NIP_UE
        public string NIP_UE
        {
            get { return m_NIP_UE; }
            set { m_NIP_UE = value; }
        }
        #endregion

        #region public bool VIES

        public bool VIES
        {
            get { return m_VIES; }
            set { m_VIES = value; }
        }
        #endregion

        #region public IBankingInfo BankingInfo

        public IBankingInfo BankingInfo
        {
            get { return m_BankingInfo; }
            set { m_BankingInfo = value; }
        }
        #endregion

        #region public IIdentifier BankingInfoId { get; }
        /// <summary>
        /// Null when there is no banking info, not an empty identifier.
        /// </summary>
        public IIdentifier BankingInfoId
        {
            get
            {
                // Works like ContactId: the value always follows whatever BankingInfo currently
                // holds.
                if (m_BankingInfo != null)
                    return m_BankingInfo.Id;

                return null;
            }
        }
        #endregion

        #region public DateTime BeginDate

        /// <summary>
        /// Together with the label on EndDate, this names the two ends of the validity range as
        /// shown to users.
        /// </summary>
        [DisplayName("Dane obowiązują od")]
        public DateTime BeginDate
        {
            get { return m_BeginDate; }
            set { m_BeginDate = value; }
        } 
        #endregion

        #region public DateTime EndDate

        [DisplayName("do")]
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        } 
        #endregion

        #region public string BDO

        public string BDO
        {
            get { return m_BDO; }
            set { m_BDO = value; }
        } 
        #endregion

        #region public string KRS

        public string KRS
        {
            get { return m_KRS; }
            set { m_KRS = value; }
        } 
        #endregion

        #region public CompanyPersonKind CompanyPersonKind

        public CompanyPersonKind CompanyPersonKind
        {
            get { return m_CompanyPersonKind; }
            // Choosing NoPerson clears the person's names and sets the birth date to
            // EVRIVIKDateTime.MinValue; the other kinds keep the person fields as they are.
            set
            {
                m_CompanyPersonKind = value;
                // The kind is stored first, and the clearing then goes through the person property
                // setters rather than the fields, so any logic later placed in those setters also
                // runs on this path.
                if(value == CompanyPersonKind.NoPerson)
                {
                    PersonFirstName = PersonSurname = string.Empty;
                    PersonBirthDate = EVRIVIKDateTime.MinValue;
                }
            }
        } 
        #endregion

        #region public string PersonFirstName

        public string PersonFirstName
        {
            get { return m_PersonFirstName; }
            set { m_PersonFirstName = value; }
        } 
        #endregion

        #region public string PersonSurname

        public string PersonSurname
        {
            get { return m_PersonSurname; }
            set { m_PersonSurname = value; }
        } 
        #endregion

        #region public DateTime PersonBirthDate

        public DateTime PersonBirthDate
        {
            get { return m_PersonBirthDate; }
            set { m_PersonBirthDate = value; }
        } 
        #endregion

        #region public string ArchCompanyId

        public string ArchCompanyId
        {
            get { return m_ArchCompanyId; }
            set { m_ArchCompanyId = value; }
        } 
        #endregion

        #region public void CopyFrom(object source)

        /// <summary>
        /// Deep-copies the identifiers, contact and banking info so the copy shares no mutable
        /// parts with the source. Does nothing when the source is not an ICompany.
        /// </summary>
        public void CopyFrom(object source)
        {
            // The as cast gives null for a null source or for any object that does not implement
            // ICompany; the method then returns with every field keeping its current value and
            // nothing reset.
            ICompany ic = source as ICompany;
            if (ic != null)
            {
                // Every value goes through its property setter, which only stores the field;
                // CompanyPersonKind below is the one value written to its field directly.
                CompanyId           = new CIdentifier(ic.CompanyId);
                Id = new CIdentifier(ic.Id);
                Name                = ic.Name;
                ShortName           = ic.ShortName;
                #region Contact = ic.Contact
                // A null source contact gives a null contact here; otherwise a new CContact is
                // built from the source's contact, so the two objects do not share the same
                // contact reference.
                if (ic.Contact == null)
                    Contact = null;
                else
                    Contact = new CContact(ic.Contact);
                #endregion
                PESEL               = ic.PESEL;
                REGON               = ic.REGON;
                NIP                 = ic.NIP;
                NIP_UE              = ic.NIP_UE;
                VIES                = ic.VIES;
                #region BankingInfo = ic.BankingInfo
                // Follows the same rule as the contact: null stays null, and anything else becomes
                // a new CBankingInfo instance built from the source's banking info.
                if (ic.BankingInfo == null)
                    BankingInfo = null;
                else
                    BankingInfo = new CBankingInfo(ic.BankingInfo);
                #endregion
                // The dates are copied unchanged, including the EVRIVIKDateTime bound values.
                BeginDate           = ic.BeginDate;
                EndDate             = ic.EndDate;
                BDO                 = ic.BDO;
                KRS                 = ic.KRS;
                // Writes the field directly, skipping the property setter, so that a source with
                // NoPerson does not trigger the clearing of the person fields and whatever person
                // fields the source has are copied as they are.
                m_CompanyPersonKind = ic.CompanyPersonKind;
                // With the kind already in the field, these lines copy the source's person values
                // unconditionally, so a NoPerson source that still holds names passes them on as
                // they are.
                PersonFirstName     = ic.PersonFirstName;
                PersonSurname       = ic.PersonSurname;
                PersonBirthDate     = ic.PersonBirthDate;
                ArchCompanyId       = ic.ArchCompanyId;
            }
        }
        #endregion

        #region public bool Read(DbDataReader dr_, Dictionary<string, string> kols)

        /// <summary>
        /// Hidden from COM because it takes a DbDataReader; the cast throws when the reader is not
        /// a DALDataReader.
        /// </summary>
        [ComVisible(false)]
        public bool Read(DbDataReader dr_, Dictionary<string, string> kols)
        {
            // The CResult is named after this method; Check records the outcome of ReadCompany,
            // and afterwards only its Error flag is consulted.
            var res = new CResult("CCompany_Read");
            // The cast comes before anything is read, so when it throws, no field of this object
            // has been touched.
            var dr  = (DALDataReader)dr_;
            // The reader, the column map and this object are passed on, so the values land in this
            // instance rather than in a new one.
            ICompany result = this;
            #region res.Check(FCompany.ReadCompany(dr, kols, result))

            res.Check(FCompany.ReadCompany(dr, kols, result));
            #endregion
            // Errors are turned into false and the details in res are dropped; a row without an Id
            // column returns true but leaves the object unchanged.
            if (res.Error) return false;

            // Reached only when the check recorded no error.
            return true;
        } 
        #endregion
    }
}
