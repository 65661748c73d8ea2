/*
 * Employee subject holding its own fields (id, note, string ident, evidence number) plus
 * references to a person and a structure element. It can be built from parameters, from another
 * IEmployee, or from an EmployeesRow. The person and the three classification elements are loaded
 * lazily. Person is fetched through FPersons when personId points at a different person than the
 * cached one, and the classification elements are fetched together through
 * FEmployees.GetClasificatedElements on first access to any of them. Persistence goes through the
 * nested supplier, which hands FEmployees' new, get, save, validate and remove methods to the base
 * class. CompleteRead combines this object's own flag with the flags of its element, person and
 * additional elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Podmiot reprezentuj?cy pracownika.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CEmployee.20.0")]
    [TypeConverter(typeof(AllTypeConverter))]
    public class CEmployee: CDataTargetFasade4Subjects, IEmployee, IDRInterpreter
    {
        /// <summary>
        /// Supplier.
        /// </summary>
        private class EmployeeSupp : CDataSupplierOO<IEmployee>
        {
            /// <summary>
            /// Konstruktor dostawcy.
            /// </summary>
            public EmployeeSupp()
                : base(FEmployees.NewEmployee,
                       FEmployees.GetEmployee,
                       FEmployees.SaveEmployee,
                       FEmployees.ValidateEmployee,
                       FEmployees.RemoveEmployee)
            { }
        }
        /// <summary>
        /// Object private data.
        /// </summary>
        bool bCompleteRead = false;
        CIdentifier id;
        /// <summary>
        /// Starts as an empty string and is not set by any constructor, only by CopyFrom, XML
        /// import or the property setter.
        /// </summary>
        string evidenceNo = "";
        string employeeNote;
        string employeeStringIdent;
        /// <summary>
        /// Stored separately from person so the Person getter can tell when the cached person no
        /// longer matches the id and must be reloaded.
        /// </summary>
        IIdentifier personId;
        IPerson person;
        /// <summary>
        /// Cached like rodzajPr and katalogPr and loaded together with them.
        /// </summary>
        IElement znacznikPr = null;
        /// <summary>
        /// Employee's dimension attribute 'Type' - Typ pracownika
        /// Cached.
        /// </summary>
        IElement rodzajPr = null;
        /// <summary>
        /// Employee's dimension attribute 'Category' - Kategoria/Katalog pracownika
        /// Cached.
        /// </summary>
        IElement katalogPr = null;
        /// <summary>
        /// Becomes true once the three classification fields hold loaded or copied values. It is
        /// set only after a successful load, so a failed load is retried on the next getter access.
        /// </summary>
        internal bool DimAttrsReaded = false;
        /// <summary>
        /// Supplier returned by GetDataSupplier; the base class uses it for create, read, save,
        /// validate and remove.
        /// </summary>
        private EmployeeSupp m_supe = new EmployeeSupp();

        /// <summary>
        /// Consructor by logic parameters
        /// </summary>
        /// <param name="id">Podmiot identyfikator pracownika. pole: Employees.ID</param>
        /// <param name="person">Osoba pracownika</param>
        /// <param name="note">notatka</param>
        /// <param name="employeeStringIdent">string identyfikuj?cy si? pracownika. pole: Employees.EmployeeStringIdent</param>
        /// <param name="employeeElement">element struktury pracownika.</param>
        public CEmployee(IIdentifier id, IPerson person, string note, string employeeStringIdent, IElement employeeElement)
        {
            // Stored through the Id setter, which wraps the value in a new CIdentifier.
            this.Id = id;
            this.Note = note;
            this.StringIdent = employeeStringIdent;
            // ElementId falls back to CIdentifier.Empty when no element is given.
            this.ElementId = (employeeElement == null) ? CIdentifier.Empty : new CIdentifier(employeeElement.Id);
            this.Element = employeeElement;

            // personId is taken from the supplied person, so the Person getter will not refetch
            // while the two ids agree.
            this.personId = person == null ? CIdentifier.Empty : new CIdentifier(person.Id);
            this.person = person;
        }
        /// <summary>
        /// Consructor by a copy other one.
        /// </summary>
        /// <param name="srcEmployee">Employee to copy data from</param>
        public CEmployee(IEmployee srcEmployee)
        {
            // CopyFrom throws EmployeesInvalidCopyFromSourceException when srcEmployee is null.
            this.CopyFrom(srcEmployee);
        }

        /// <summary>
        /// A failed person lookup is passed to EVRIVIKUtility.Verify before the person is returned.
        /// </summary>
        private static IPerson GetPersonByGuid(Guid prsnguid)
        {
            IPerson person = null;
            EVRIVIKUtility.Verify(FPersons.GetPerson(new CIdentifier(prsnguid), out person));
            return person;
        }

        /// <summary>
        /// Tworzy nowego pracownika.
        /// </summary>
        /// <param name="row">Row pobrany z bazy danych</param>
        public CEmployee(DSSubjects.EmployeesRow row): this(row, GetPersonByGuid(row.PersonGuid))
        { }

        /// <summary>
        /// Tworzy nowy obiekt.
        /// </summary>
        /// <param name="row">Row pobrany z bazy danych</param>
        /// <param name="person">Osoba</param>
        public CEmployee(DSSubjects.EmployeesRow row, IPerson person)
            : this(new CIdentifier(row.Id, row.Guid), person, row.Note, row.EmployeeStringIdent, new CElement())
        { }

        /// <summary>
        /// Consructor for empty employee.
        /// </summary>
        public CEmployee()
            : this(CIdentifier.Empty, new CPerson(), String.Empty, String.Empty, new CElement())
        { }

        [Browsable(false)]
        public override bool CompleteRead
        {
            get
            {
                // Reports true only when this object's flag is set and each of its parts is
                // complete: the element if present, the person if present, and every non-null
                // additional element. Reading Person here can trigger a person load.
                bool cpltdAdd = true;
                foreach (IElement elm in this.AdditionalElements)
                {
                    if (elm != null && !elm.CompleteRead)
                    {
                        cpltdAdd = false;
                        break;
                    }
                }

                return this.bCompleteRead &&
                        (Element == null || Element.CompleteRead) &&
                        (Person != null ? Person.CompleteRead : true) && cpltdAdd;
            }
            set
            {
                // Clearing resets only this object's own flag; the element, person and additional
                // elements keep theirs.
                if (!value)
                {
                    this.bCompleteRead = false;
                }
                else
                {
                    // The base flag is raised only on the first switch to true and only for an
                    // employee with a non-empty Id, so an unsaved employee never marks the base as
                    // complete.
                    if (!this.bCompleteRead)
                    {
                        if (!CIdentifier.IsNullOrEmpty(this.Id))
                            base.CompleteRead = true;
                        this.bCompleteRead = true;
                    }
                    // Each time true is assigned, it is pushed down to the element, the person and
                    // every non-null additional element.
                    if (Element != null)
                        Element.CompleteRead = true;
                    if (Person != null)
                        Person.CompleteRead = true;
                    foreach (IElement elm in this.AdditionalElements)
                    {
                        if (elm != null) elm.CompleteRead = true;
                    }
                }
            }
        }

        /// <summary>
        /// Porównuje ten obiekt z innym obiektem typu CEmployee.
        /// </summary>
        /// <param name="obj">Obiekt do porównania.</param>
        /// <param name="result">Wynik porównania. True jeli obiekty s? rzowne, false w przeciwnym wypadku.</param>
        /// <returns>Rezultat wykonania operacji. Je?eli porównanie nie mo?e byð wykonane, nast?puje zwrócenie IResult.Error.</returns>
        /// <remarks>Porównywane s? pola Note, StringIdent, Person i Element. Jeli wszystkie s? takie same, wynikiem porównania jest true.</remarks>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;

            CResult res = EVRIVIKParamsValidator.Validate(
                "OnCompare",
                new CParamValidator("obj", obj));

            IEmployee objEmployee = obj as IEmployee;

            if (objEmployee == null)
                res.Add(new ArgumentException(FEmployeesResource.ObjectToCompareInvalidType));

            // The base comparison runs first, and a mismatch there returns before any employee
            // field is looked at.
            res.Check(base.OnCompare(obj, out result));
            if (!result) return res;

            // Compares the employee fields pairwise. Ids and person ids count as equal when both
            // are null or empty, so a null Id equals CIdentifier.Empty. The person and
            // classification elements must be both null, or both non-null with CompareTo returning
            // 0. Reading KatalogPr, RodzajPr, ZnacznikPr and Person can trigger lazy loads on both
            // objects.
            if (this.EvidenceNo == objEmployee.EvidenceNo &&
                EVRIVIKUtility.SafeCompare(this.Element, objEmployee.Element) == 0 &&
                ((CIdentifier.IsNullOrEmpty(this.Id) && CIdentifier.IsNullOrEmpty(objEmployee.Id)) ||
                 (!CIdentifier.IsNullOrEmpty(this.Id) && !CIdentifier.IsNullOrEmpty(objEmployee.Id) && this.Id.Equals(objEmployee.Id))) &&
                EVRIVIKUtility.SafeCompare(this.Note, objEmployee.Note) == 0 &&
                EVRIVIKUtility.SafeCompare(this.StringIdent, objEmployee.StringIdent) == 0 &&
                ((CIdentifier.IsNullOrEmpty(this.PersonId) && CIdentifier.IsNullOrEmpty(objEmployee.PersonId)) ||
                 (!CIdentifier.IsNullOrEmpty(this.PersonId) && !CIdentifier.IsNullOrEmpty(objEmployee.PersonId) && this.PersonId.Equals(objEmployee.PersonId))) &&
                (this.KatalogPr == null && objEmployee.KatalogPr == null ||
                 (this.KatalogPr != null && objEmployee.KatalogPr != null && this.KatalogPr.CompareTo(objEmployee.KatalogPr) == 0)) &&
                (this.Person == null && objEmployee.Person == null ||
                 (this.Person != null && objEmployee.Person != null && this.Person.CompareTo(objEmployee.Person) == 0)) &&
                (this.RodzajPr == null && objEmployee.RodzajPr == null ||
                 (this.RodzajPr != null && objEmployee.RodzajPr != null && this.RodzajPr.CompareTo(objEmployee.RodzajPr) == 0)) &&
                (this.ZnacznikPr == null && objEmployee.ZnacznikPr == null ||
                 (this.ZnacznikPr != null && objEmployee.ZnacznikPr != null && this.ZnacznikPr.CompareTo(objEmployee.ZnacznikPr) == 0)))
                result = true;

            return res;
        }

        #region IEmployee Members

        /// <summary>
        /// Unikalny identyfikator podmiotu instantyjuj?cego struktur?
        /// </summary>
        public override IIdentifier Id
        {
            get { return this.id; }
            set { this.id = new CIdentifier(value); }
        }

        /// <summary>
        /// Note?.
        /// </summary>
        [DisplayName("Notatka")]
        public string Note
        {
            get { return this.employeeNote; }
            set { this.employeeNote = value; }
        }

        /// <summary>
        /// Birth date of person.
        /// </summary>
        [Obsolete("BirthDate przeniesione do IPerson")]
        [ObsoleteFromAttribute("10.2.11.0")]
        [DisplayName("Data urodzenia")]
        public System.DateTime BirthDate
        { 
            // Delegates to Person, so reading or writing this property can first load the person.
            get { return Person.BirthDate; } 
            set { Person.BirthDate = value; }
        }

        /// <summary>
        /// Numer ewidencyjny pracownika.
        /// </summary>
        [DisplayName("Numer ewidencyjny")]
        public string EvidenceNo
        {
            get { return this.evidenceNo; }
            set { this.evidenceNo = value; }
        }

        /// <summary>
        /// String identyfikuj?cy si? pracownika.
        /// </summary>
        [DisplayName("Skrót")]
        public string StringIdent
        {
            get { return this.employeeStringIdent; }
            set { this.employeeStringIdent = value; }
        }

        /// <summary>
        /// Identyfikator osoby.
        /// </summary>
        [Browsable(false)]
        public IIdentifier PersonId
        {
            get 
            {
                // Prefers the id of the cached person when that id is non-empty, and otherwise
                // falls back to the stored personId.
                if (this.person != null && !this.person.Id.Equals(CIdentifier.Empty))
                    return this.person.Id;
                else 
                    return this.personId; 
            }
            set 
            {
                // A null id is stored as CIdentifier.Empty, never as null.
                if (value != null)
                    this.personId = new CIdentifier(value);
                else
                    this.personId = CIdentifier.Empty; 
            }
        }

        /// <summary>
        /// Osoba pracownika.
        /// </summary>
        [DisplayName("Osoba")]
        public IPerson Person
        {
            get
            {
                // With a non-empty personId, a missing cached person or one with a different
                // GuidId is replaced by a fresh load from FPersons, wrapped in a new CPerson and
                // cached. With an empty personId the cached person is returned unchanged.
                if (!CIdentifier.IsNullOrEmpty(this.personId))
                {
                    if (this.person == null || !this.person.Id.GuidId.Equals(this.personId.GuidId))
                    {
                        IPerson employePerson = null;
                        EVRIVIKUtility.Verify(FPersons.GetPerson(this.personId, out employePerson));
                        
                        this.person = new CPerson(employePerson);
                        return this.person;
                    }
                        
                }

                return this.person;
            }
            set
            {
                // A null value is not stored directly; it is passed to the CPerson constructor
                // instead.
                if (value != null)
                    this.person = value;
                else
                    this.person = new CPerson(value);
                // personId follows the assigned person's id, keeping the getter from reloading a
                // different person.
                if (this.person != null)
                    this.personId = new CIdentifier(this.person.Id);
            }
        }

        /// <summary>
        /// Load's the employee dictionary's element and their attributes
        /// </summary>
        private void FillClasifiedElements()
        {
            var dictElems = new Dictionary<string, IElement>();
            // The dictionary indexers below throw KeyNotFoundException if a shortcut is missing
            // from the returned map. The fields are filled only on a successful call that returns
            // a non-null map.
            if (FEmployees.GetClasificatedElements(this.Id, out dictElems).Success
                && dictElems != null)
            {
                this.znacznikPr = dictElems[FEmployees.Dict_ZnacznikPr_Shortcut];
                this.rodzajPr = dictElems[FEmployees.Dict_RodzajPr_Shortcut];
                this.katalogPr = dictElems[FEmployees.Dict_KatalogPr_Shortcut];

                DimAttrsReaded = true;
            }
        }

        /// <summary>
        /// Employee's dimension attribute 'Znacznik pracownika'
        /// </summary>
        [DisplayName("Znacznik pracownika")]
        public IElement ZnacznikPr
        { 
            get 
            {
                // The first access to any of the three classification properties loads all three
                // at once.
                if (!DimAttrsReaded)
                {
                    FillClasifiedElements();
                }
                return this.znacznikPr; 
            }
        }

        /// <summary>
        /// Employee's dimension attribute 'Katalog pracownika'
        /// </summary>
        [DisplayName("Katalog pracownika")]
        public IElement KatalogPr
        { 
            get 
            {
                if (!DimAttrsReaded)
                {
                    FillClasifiedElements();
                }
                return this.katalogPr; 
            }
        }

        /// <summary>
        /// Employee's dimension attribute 'Rodzaj pracownika'
        /// </summary>
        [DisplayName("Rodzaj pracownika")]
        public IElement RodzajPr
        { 
            get 
            {
                if (!DimAttrsReaded)
                {
                    FillClasifiedElements();
                }
                return this.rodzajPr; 
            }
        }

        /// <summary>
        /// Wskaüuje, czy pracownik jest referowany dla aktywnej aplikacji.
        /// </summary>
        [Browsable(false)]
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFromAttribute("12.0.36.0")]
        public bool ReferencedForApplication
        {
            get
            {
                bool result = false;

                // Linear scan over References that stops at the first entry equal to
                // FApplication.InstanceId.
                foreach (string reference in References)
                {
                    if (reference.Equals(FApplication.InstanceId))
                    {
                        result = true;
                        break;
                    }
                }

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Enumerator struktury, do której nale?y pracownik.
        /// </summary>
        internal override DREnumerable<CElement> _ElemsDREnumerable
        {
            get
            {
                // Queries the elements linked to this employee by joining Elements to
                // EmployeesElements to Employees and filtering on this employee's Id. The
                // DSSubjects instance supplies the column definitions for the joins and the
                // condition. Failures go through EVRIVIKUtility.Verify.
                DSSubjects ds = new DSSubjects();
                DREnumerable<CElement> struktura;

                EVRIVIKUtility.Verify(FElements.GetElements(
                             out struktura,
                             null,
                             new IJoinCriteria[] {
							    new CJoinCriteria(ds.Elements.GuidColumn,
												  ds.EmployeesElements.ElementGuidColumn),
							    new CJoinCriteria(ds.EmployeesElements.EmployeeGuidColumn,
												  ds.Employees.GuidColumn) },
                             null,
                             new ICondition[] {
							 new CCondition(
							     DALMaker.MakeIdentifierCondition(Id,
															 ds.Employees.IdColumn,
															 ds.Employees.GuidColumn,
                                                             SSOperationType.Equal))
						    },
                            -1,
                            false,
                            true));
                return struktura;
            }
        }

        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            return this.m_supe;
        }

        /// <summary>
        /// Copies source data into the object.
        /// </summary>
        /// <param name="source">Object to copy data from</param>
        /// <exception cref="EmployeesInvalidCopyFromSourceException">Source's type doesn't derive from 
        /// IEmployee.</exception>
        public void CopyFrom(object source)
        {
            // Copies every employee field from the source, then lets the base class copy its own
            // part.
            IEmployee src = source as IEmployee;

            if (src == null)
            {
                throw new EmployeesInvalidCopyFromSourceException();
            }

            this.Id = src.Id;
            this.Note = src.Note;
            this.StringIdent = src.StringIdent;
            this.Element = src.Element;
            // Person is assigned before PersonId, so the source's PersonId overrides the id taken
            // from the copied person.
            this.Person = src.Person;
            this.PersonId = src.PersonId;
            // Reading these properties on the source can trigger its lazy load. They are copied
            // into the backing fields and DimAttrsReaded is set, so this object will not reload
            // them.
            this.katalogPr = src.KatalogPr;
            this.rodzajPr = src.RodzajPr;
            this.znacznikPr = src.ZnacznikPr;
            this.evidenceNo = src.EvidenceNo;
            DimAttrsReaded = true;
            // Copies the source's aggregated CompleteRead value, not only the source's own flag.
            this.bCompleteRead = src.CompleteRead;

            base.CopyFrom(source);
        }

        [ComVisible(false)]
        public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
        {
            CResult res = new CResult("CEmployee_Read");

            // The cast throws InvalidCastException when the reader is not a DALDataReader.
            DALDataReader dalReader = (DALDataReader)dbReader;
            IEmployee item = this;

            // FEmployees.ReadEmployee fills this instance through its IEmployee interface. An
            // error is reported as false, not thrown.
            res.Check(FEmployees.ReadEmployee(dalReader, columns, item));

            if (res.Error) return false;
            return true;
        }

        /// <summary>
        /// Wykonuje eksport do XML-a w trybie odziedziczonym.
        /// </summary>
        /// <param name="writer">Strumie? docelowych danych</param>
        /// <param name="options">Opcje eksportu</param>
        protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
        {
            // Writes EvidenceNo, Element, Note, StringIdent and Person. BirthDate is not written,
            // although import still accepts it.
            XmlTransportHelper.ExportElementSimple(writer, "EvidenceNo", EvidenceNo, options);
            XmlTransportHelper.ExportElementWithType(writer, "Element", Element, options);
            XmlTransportHelper.ExportElementSimple(writer, "Note", Note, options);
            XmlTransportHelper.ExportElementSimple(writer, "StringIdent", StringIdent, options);
            XmlTransportHelper.ExportElementWithType(writer, "Person", Person, options);
        }

        /// <summary>
        /// Wykonuje import z XML w trybie odziedziczonym.
        /// </summary>
        /// <param name="reader">Strumie? XML.</param>
        /// <param name="options">Opcje importu.</param>
        protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
        {
            // Reads to the end of the given reader and matches element names after lowering them,
            // so "EvidenceNo" and "evidenceno" are treated alike. Names not listed are skipped.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name.ToLower())
                    {
                        case "evidenceno":
                            evidenceNo = XmlTransportHelper.ImportElementSimple<string>(reader, options);
                            break;
                        case "birthdate":
                            // Goes through the BirthDate property, which writes into Person and
                            // can first load it.
                            BirthDate = XmlTransportHelper.ImportElementSimple<DateTime>(reader, options);
                            break;
                        case "element":
                            Element = XmlTransportHelper.ImportElementSubtree<CElement>(reader, options);
                            break;
                        case "note":
                            // Note and StringIdent are read as raw text with ReadString rather
                            // than through XmlTransportHelper.
                            employeeNote = reader.ReadString();
                            break;
                        case "stringident":
                            employeeStringIdent = reader.ReadString();
                            break;
                        case "person":
                            // Sets the backing fields directly, bypassing the Person setter, and
                            // sets personId to match. A missing person leaves personId empty.
                            person = XmlTransportHelper.ImportElementSubtree<CPerson>(reader, options);
                            personId = (person == null) ? CIdentifier.Empty : person.Id;
                            break;
                    }
                }
            }
            // The object is marked complete after any import, whichever elements were present.
            bCompleteRead = true;
        }

        public override string ToString()
        {
            // Formats the first name and surname separated by a space, for example Firstname "A"
            // and Surname "B" give "A B". Reading Person can trigger a person load.
            if (Person != null)
                return String.Format("{0} {1}", Person.Firstname, Person.Surname);
            else
                return string.Empty;
        }
    }
}
