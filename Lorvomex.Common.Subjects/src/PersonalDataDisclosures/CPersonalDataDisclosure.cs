/*
 * Holds one record of personal data disclosed to a receiver: the user who recorded it, the
 * receiver's name and address, the date, the person concerned and a comma-separated list of
 * disclosed field names. A record is filled either by Read, through FPersonalDataDisclosures, or
 * by CopyFrom. The user's login name is looked up lazily through FUsers, and the person can be
 * loaded by identifier through FPersons. New, get, save, validate and remove go through the nested
 * supplier that the base class obtains from GetDataSupplier. CompleteRead combines the record's
 * own flag with the person's flag.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Subjects.Persons;


namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
  [ComVisible(false)]
  public class CPersonalDataDisclosure : CDataTargetFasade, IPersonalDataDisclosure {
    private IIdentifier m_Id;
    private IIdentifier m_UserId;
    private string m_UserLoginName;
    /// <summary>
    /// Set when the lookup for m_UserId found no user, so UserLoginName does not query again until
    /// UserId changes.
    /// </summary>
    private bool m_userNotFound;

    private string m_DataReceiverName;
    private string m_DataReceiverAddress;
    private DateTime m_DisclosureDate;
    private IPerson m_Person;
    private string m_DisclosedData;

    /// <summary>
    /// The record's own completeness flag; the CompleteRead getter also takes the person into
    /// account.
    /// </summary>
    private bool bCompleteRead = false;

    private PersonalDataDisclosureSupp m_supp = new PersonalDataDisclosureSupp();

    public CPersonalDataDisclosure() {
      m_Id = CIdentifier.Empty;
      m_UserId = CIdentifier.Empty;
      m_UserLoginName = string.Empty;
      m_DataReceiverName = string.Empty;
      m_DataReceiverAddress = string.Empty;
      // A new record is dated with the current local time and has no person.
      m_DisclosureDate = DateTime.Now;
      m_Person = null;
      m_DisclosedData = string.Empty;
    }

    public CPersonalDataDisclosure(IPersonalDataDisclosure source) {
      CopyFrom(source);
    }

    /// <summary>
    /// Klonowanie z interfejsu.
    /// </summary>
    public override void CopyFrom(object source) {
      IPersonalDataDisclosure src = source as IPersonalDataDisclosure;
      if (src != null) {
        this.Id = src.Id;
        this.UserId = src.UserId;
        // The login name is copied after UserId because the UserId setter clears it; in the
        // reverse order the copied name would be lost.
        this.m_UserLoginName = src.UserLoginName;
        this.DataReceiverName = src.DataReceiverName;
        this.DataReceiverAddress = src.DataReceiverAddress;
        this.DisclosureDate = src.DisclosureDate;
        this.DisclosedData = src.DisclosedData;
        // This record gets its own CPerson object filled from the source's person, not the
        // source's instance.
        if (src.Person != null) {
          this.m_Person = new Lorvomex.Common.Subjects.Persons.CPerson();
          m_Person.CopyFrom(src.Person);
        }
        else {
          this.m_Person = null;
        }
        base.CopyFrom(source);
      }
    }

    [Browsable(false)]
    public override bool CompleteRead {
      get {
        // Complete only when the own flag is set and there is either no person or a complete
        // person.
        return (bCompleteRead && (m_Person == null || m_Person.CompleteRead));
      }
      set {
        // Setting false clears only this record's flag; the person's flag is kept.
        if (value == false) {
          bCompleteRead = false;
        }
        else {
          if (bCompleteRead == false) {
            // The base flag is set only for a record that already has an identifier.
            if (!CIdentifier.IsNullOrEmpty(m_Id))
              base.CompleteRead = true;

            // Reading the property runs the lazy login-name lookup, so a record marked complete
            // has its login name resolved.
            string s = this.UserLoginName;

            bCompleteRead = true;
          }

          // The person is marked complete on every true assignment, even when the own flag was
          // already set.
          if (m_Person != null) {
            m_Person.CompleteRead = true;
          }
        }
      }
    }

    protected override Lorvomex.Common.Defs.IResult OnCompare(Lorvomex.Common.Defs.IDataTargetFasade obj, out bool result) {
      result = false;
      CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
        new CParamValidator("obj", obj)
          );

      // The comparison runs only when obj is non-null and implements IPersonalDataDisclosure;
      // otherwise result stays false and the errors are returned.
      IPersonalDataDisclosure pdd = obj as IPersonalDataDisclosure;

      if (pdd == null) {
        res.Add(new ArgumentException(Lorvomex.Common.Subjects.Persons.Resource.ObjectToCompareInvalidType));
      }

      if (res.Success) {
        res.Add(Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.ComparePersonalDataDisclosures(this, pdd, out result));
      }

      return res;
    }


    #region IDRInterpreter Members
    /// <summary>
    /// Odczyt z DataReadera
    /// </summary>
    [ComVisible(false)]
    public bool Read(DbDataReader dr_, Dictionary<string, string> kols) {
      CResult res = new CResult("CIPersonalDataDisclosure_Read");
      // The cast needs a DALDataReader; any other DbDataReader throws InvalidCastException.
      DALDataReader dt = (DALDataReader)dr_;
      IPersonalDataDisclosure id = this;
      res.Check(FPersonalDataDisclosures.ReadPersonalDataDisclosure(dt, kols, id)); 
      if (res.Error)
        return false;
      return true;
    }
    #endregion

    #region IPersonalDataDisclosure Members

    public override IIdentifier Id {
      get {
        return m_Id;
      }
      set {
        m_Id = new CIdentifier(value);
      }
    }

    public IIdentifier UserId {
      get {
        return m_UserId;
      }
      set {
        m_UserId = value;
        // nastepuje zmiana identyfikatora uzytkownika więc należ wyczyścić loginName
        m_UserLoginName = string.Empty;
        m_userNotFound = false;
      }
    }

    public string UserLoginName {
      get {
        // The user is looked up only when an identifier is set, no name is cached and no earlier
        // lookup missed; a miss is remembered in m_userNotFound.
        if (!CIdentifier.IsNullOrEmpty(m_UserId) && string.IsNullOrEmpty(m_UserLoginName) && !m_userNotFound) {
          IUser user = null;
          EVRIVIKUtility.Verify(FUsers.GetUser(m_UserId, out user));
          if (user != null) {
            m_UserLoginName = user.LoginName;
          }
          else {
            m_userNotFound = true;
          }
        }
        return m_UserLoginName;
      }
      set {
        m_UserLoginName = value;
      }
    }

    public string DataReceiverName {
      get {
        return m_DataReceiverName;
      }
      set {
        m_DataReceiverName = value;
      }
    }

    public string DataReceiverAddress {
      get {
        return m_DataReceiverAddress;
      }
      set {
        m_DataReceiverAddress = value;
      }
    }

    public DateTime DisclosureDate {
      get {
        return m_DisclosureDate;
      }
      set {
        m_DisclosureDate = value;
      }
    }

    public IIdentifier PersonId {
      get {
        if (m_Person != null) {
          return m_Person.Id;
        }
        return CIdentifier.Empty;
      }
      set {
        // A null or empty identifier clears the person; otherwise the person is loaded, and if
        // none is found the current person stays.
        if (CIdentifier.IsNullOrEmpty(value)) {
          m_Person = null;
        }
        else {
          IPerson p = null;
          EVRIVIKUtility.Verify(Lorvomex.Common.Subjects.Persons.FPersons.GetPerson(value, out p));
          if (p != null) {
            m_Person = p;
          }
        }
      }
    }

    public IPerson Person {
      get {
        return m_Person;
      }
      set {
        m_Person = value;
      }
    }

    public virtual string DisclosedData {
      get {
        return m_DisclosedData;
      }
      set {
        m_DisclosedData = value;
      }
    }

    /// <summary>
    /// Zwraca wszystkie zdefioniowane dane
    /// </summary>
    public string DisclosedData_Readable {
      get {
        // Null or empty data is returned unchanged, without loading the field list.
        if (string.IsNullOrEmpty(DisclosedData)) {
          return DisclosedData;
        }

        SortedList<int, CFieldDisclosure> list;

        // Pobieranie wszystkich pol
        EVRIVIKUtility.Verify(FPersonalDataDisclosures.GetAllDisclosureFieldNames2DataNames(out list));
        // Field names in the list must be distinct, since Dictionary.Add throws on a repeated key.
        Dictionary<string, string> f2d = new Dictionary<string, string>();
        foreach (int s in list.Keys) {
          f2d.Add(list[s].FieldName, list[s].DataName);
        }
        List<string> res = new List<string>();
        // Splits on commas without trimming, and names with no match are dropped. For example,
        // "A,B,X" with A→"Name" and B→"Address" gives "Name, Address".
        foreach (string fn in DisclosedData.Split(new char[] { ',' })) {
          string dn;
          if (f2d.TryGetValue(fn, out dn)) {
            res.Add(dn);
          }
        }
        return string.Join(", ", res.ToArray());
      }
    }



    #endregion

    #region CDataSupplierOO<IPersonalDataDisclosure>

    /// <summary>
    /// Binds the five FPersonalDataDisclosures operations for new, get, save, validate and remove
    /// to the base supplier.
    /// </summary>
    class PersonalDataDisclosureSupp : CDataSupplierOO<IPersonalDataDisclosure> {
      public PersonalDataDisclosureSupp()
        : base(
        FPersonalDataDisclosures.NewPDDisclosure,
        FPersonalDataDisclosures.GetPDDisclosure,
        FPersonalDataDisclosures.SavePDDisclosure,
        FPersonalDataDisclosures.ValidatePDDisclosure,
        FPersonalDataDisclosures.RemovePDDisclosure
        ) {
      }
    }


    /// <summary>
    /// Each record returns the supplier instance created by its own field initializer.
    /// </summary>
    protected override IDaltedorDataSupplier GetDataSupplier() {
      return m_supp;
    }


    #endregion


  }
}
