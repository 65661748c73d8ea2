/*
 * Represents one structure element: scalar fields (title, shortcut, account number, description,
 * active flag, position, version), an element-kind identifier, an extended-attribute list and an
 * extended-info row. The last two are loaded lazily from the store through FElements on first
 * read. A null attribute list or a false extendedInfoRead means "not loaded yet", and FillStatus
 * reports only partial fill until both are loaded. Setting CompleteRead to true forces those loads
 * and completes the kind guid, while CopyFrom, XML import and CreateOrEdit fill state directly
 * without triggering them. The base class saves, validates and deletes through the supplier that
 * GetDataSupplier returns.
 */
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml;

namespace Lorvomex.Common.StructTree.Struct
{
    [Serializable]
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    [TypeConverter(typeof(AllTypeConverter))]
    [ProgId("LorvomexCOM.CElement.20.0")]
    public class CElement :
        // inherits
        CDataTargetFasade,

        // implements
        IElement
        , ICompositeDRInterpreter<CElement>
    {
        public static readonly string _HasRef = "HasRef";
        public static readonly string _ElementKindGuid = "ElementKindGuid";

        #region Private members

        private CIdentifier id;
        private string title;
        private bool active;
        private string accountNo;
        private string description;
        private string shortcut;
        /// <summary>
        /// Null means the attributes have not been loaded, and an empty list means they were loaded
        /// and there are none, so the two states must not be confused when resetting.
        /// </summary>
        private List<CExAttribute> extendedAttributes;        
        /// <summary>
        /// Separates "info not fetched" from "fetched and null"; the ExtendedInfo getter sets it
        /// after a fetch, and so does its internal setter.
        /// </summary>
        private bool extendedInfoRead;
        /// <summary>
        /// The row is not serialized but extendedInfoRead is, so a deserialized element that had
        /// already read its info returns null from ExtendedInfo without fetching again.
        /// </summary>
        [NonSerialized]
        private DataRow extendedInfo;

        private CIdentifier elementKindId;
        /// <summary>
        /// Cache for ElementKindObj, treated as valid only while its guid matches elementKindId.
        /// </summary>
        private IElementKind iElementKind = null;
        private int m_Position;

        int objVer;
        private object tag;

        /// <summary>
        /// Backing flag for CompleteRead. CopyFrom and ImportFromXmlBody write it directly, so
        /// their assignments skip the store loads that the property setter performs.
        /// </summary>
        bool m_bCompleteRead;
        #endregion

        #region Contructors
        /// <summary>
        /// Leaves elementKindId and extendedAttributes null, so attributes are fetched lazily once
        /// the element has a stored id.
        /// </summary>
        public CElement()
        {
            id = CIdentifier.Empty;
            title = accountNo = description = shortcut = "";
            active = true;
            extendedAttributes = null;
        }
        /// <summary>
        /// Passing null throws ArgumentException, because CopyFrom's cast to IElement yields null.
        /// </summary>
        public CElement(IElement srcElem)
        {
            CopyFrom(srcElem);
        }
        /// <summary>
        /// A null exAttribs leaves the list in the not-loaded state, while an empty sequence yields
        /// an empty, loaded list; each attribute is rewrapped as a new CExAttribute.
        /// </summary>
        public CElement(IIdentifier id, string shortcut, string title, bool active, string accountNo, string desc, 
            IEnumerable<IExAttribute> exAttribs, 
            IIdentifier elementKind)
        {
            this.Id = id;        
            this.title = title;
            this.active = active;
            this.accountNo = accountNo;
            this.description = desc;
            this.shortcut = shortcut;
            this.elementKindId = new CIdentifier(elementKind);
            this.extendedInfo = null;
            if (exAttribs != null)
            {
                this.extendedAttributes = new List<CExAttribute>();
                foreach (IExAttribute exAttr in exAttribs)
                    this.extendedAttributes.Add(new CExAttribute(exAttr));
            }
            else this.extendedAttributes = null;
        }
        public CElement(string shortcut, string title, bool active, string accountNo, string desc, IEnumerable<IExAttribute> exAttribs, 
            IIdentifier elementKind)
            : this(CIdentifier.Empty, shortcut, title, active, accountNo, desc, exAttribs, 
            elementKind)
        { }
        internal CElement(int id, Guid guid, string shortcut, string title, bool active, string accountNo, string desc, IEnumerable<IExAttribute> exAttribs,
            IIdentifier elementKind)
            : this(new CIdentifier(id, guid), shortcut, title, active, accountNo, desc, exAttribs,
            elementKind)
        { }
        /// <summary>
        /// Builds the element from a dataset row and also takes the row's ObjVer, which the other
        /// constructors leave at zero.
        /// </summary>
        internal CElement(DataSetStruct.ElementsRow row, IIdentifier elementKind, IEnumerable<IExAttribute> extAttributes)
            : this(row.ElementId, row.Guid,
            row.Shortcut, row.Title, row.Active, row.AccountNo, row.Description, extAttributes,
            elementKind)
        {
            objVer = row.ObjVer;
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Base state is copied first, then the completeness flag is set on the field so that no
        /// store loads run. Attributes and info are taken from the source only when
        /// IsExtendedAttributesNull and IsExtendedInfoRead show they are loaded, which keeps the
        /// source's lazy getters from fetching. Reading srcElem.ElementKind can still query the
        /// kind id when the source is a CElement with a non-local kind identifier.
        /// </summary>
        public void CopyFrom(object source)
        {
            IElement srcElem = source as IElement;
            if (srcElem == null) throw new ArgumentException();
            base.CopyFrom(source);

            this.m_bCompleteRead = srcElem.CompleteRead;

            this.id = new CIdentifier(srcElem.Id.IntId, srcElem.Id.GuidId);
            this.title = srcElem.Title;
            this.active = srcElem.Active;
            this.accountNo = srcElem.AccountNo;
            this.description = srcElem.Description;
            this.shortcut = srcElem.Shortcut;
            this.elementKindId = new CIdentifier(srcElem.ElementKind);
            this.m_Position = srcElem.Position;
            this.objVer = srcElem.ObjVer;
            this.ExtendedAttributes = srcElem.IsExtendedAttributesNull ? null : srcElem.ExtendedAttributes;
            if (srcElem.IsExtendedInfoRead)
            {
                this.ExtendedInfo = srcElem.ExtendedInfo;
            }
            else this.extendedInfo = null;
        }
        /// <summary>
        /// Generates a fresh guid for the attribute; the overload below also fixes inheritedFlag to
        /// false.
        /// </summary>
        public bool AddExtendedAttribute(string name, string title, object value, bool accessflag, bool inheritedFlag)
        {
            return AddExtendedAttribute(name, title, value, accessflag, Guid.NewGuid(), inheritedFlag);            
        }

        public bool AddExtendedAttribute(string name, string title, object value, bool accessflag)
        {
            return AddExtendedAttribute(name, title, value, accessflag, Guid.NewGuid(), false);
        }

        /// <summary>
        /// Returns true even when the inner call rejects the attribute because its name already
        /// exists; only the CExAttribute overload reports that case as false.
        /// </summary>
        public bool AddExtendedAttribute(string name, string title, object value, bool accessflag, Guid guid, bool inheritedFlag)
        {
            CExAttribute newAttrib = new CExAttribute(title, name, value, accessflag, guid, inheritedFlag);

            // Dodanie atrybutu rozszerzonego z sprawdzeniem nazwy glownej
            AddExtendedAttribute(newAttrib);

            return true;
        }

        /// <summary>
        /// Reading the ExtendedAttributes property, not the field, first loads stored attributes
        /// for a persisted element, so duplicates against them are caught. Names are compared with
        /// case-sensitive ordinal Equals: with "Color" present, adding "Color" returns false and
        /// adds nothing, but "color" is added.
        /// </summary>
        public bool AddExtendedAttribute(CExAttribute attrib)
        {
            // Dodanie atrybutu rozszerzonego z sprawdzeniem nazwy glownej
            if (ExtendedAttributes != null)
            {
                foreach (CExAttribute attr in extendedAttributes)
                    if (attr.Name.Equals(attrib.Name))
                        return false;
            }
            else
            {
                extendedAttributes = new List<CExAttribute>();
            }

            extendedAttributes.Add(attrib);

            return true;
        }

        /// <summary>
        /// Scans the whole list and removes the last attribute whose name matches exactly. The
        /// ExtendedAttributes setter does not check names, so any earlier duplicates remain.
        /// Returns false when nothing matched or no attributes exist.
        /// </summary>
        public bool RemoveExtendedAttribute(string name)
        {
            if (ExtendedAttributes != null)
            {
                bool found = false;
                CExAttribute attrToDel = null;
                foreach (CExAttribute attr in extendedAttributes)
                    if (attr.Name.Equals(name))
                    {
                        found = true;
                        attrToDel = attr;
                    }
                if (found)
                {
                    return extendedAttributes.Remove(attrToDel);
                }
            }

            return false;
        }

        /// <summary>
        /// Binds the five FElements operations (new, get, save, validate, delete) to the generic
        /// supplier the base class uses.
        /// </summary>
        [Serializable]
        private class CElementSupplier : CDataSupplierOO<IElement>
        {
            public CElementSupplier() :
                base(FElements.NewElement, FElements.GetElement, FElements.SaveElement, FElements.ValidateElement, FElements.DeleteElement)
            { }
        }

        /// <summary>
        /// Not serialized, so it is null after deserialization; GetDataSupplier recreates it on
        /// demand.
        /// </summary>
        [NonSerialized]
        private CElementSupplier m_ces = new CElementSupplier();
        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            if (m_ces == null)
                m_ces = new CElementSupplier();
            return m_ces;
        }               
        #endregion

        /// <summary>
        /// Fills this instance in place from the reader's current row. The reader must be a
        /// DALDataReader or the cast throws InvalidCastException, and the method always returns
        /// true.
        /// </summary>
        [ComVisible(false)]
        public bool Read(DbDataReader dr_, Dictionary<string, string> kols)
        {
            IElement noChangeElem = this;

            FElements.ReadElement((DALDataReader)dr_, kols, noChangeElem);

            return true;
        }

        #region IElement implementation
        [DisplayName("Identyfikator")]
        [Browsable(false)]
        public override IIdentifier Id
        {
            get { return id; }
            set { id = new CIdentifier(value); }
        }

        [DisplayName("Nazwa")]
        [FilterableAttribute]
        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        [DisplayName("Aktywny")]
        [FilterableAttribute]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        [DisplayName("Nr analityki")]
        public String AccountNo
        {
            get { return accountNo; }
            set { accountNo = value; }
        }

        [DisplayName("Opis")]
        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        [DisplayName("Skrót")]
        public String Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }

        [DisplayName("Rodzaj elementu")]
        public IElementKind ElementKindObj
        {
            // The kind object is fetched only when the kind guid is non-empty and the cache is
            // empty or holds another guid. A failed fetch leaves the previous cache in place: with
            // a cached kind for G1 and the id changed to G2, a failed lookup still returns the G1
            // object, or null if nothing was cached.
            get
            {
                if (elementKindId != null && !elementKindId.GuidId.Equals(Guid.Empty))
                {
                    if (iElementKind == null || !elementKindId.GuidId.Equals(iElementKind.Id.GuidId))
                    {
                        IElementKind iElem;
                        IResult dbRes;
                        if ((dbRes = (FElementKind.GetElementKind(elementKindId, out iElem))).Success)
                            this.iElementKind = iElem;
                    }
                }

                return iElementKind;
            }
        }

        public int ObjVer
        {
            get { return objVer; }
            set { objVer = value; }
        }

        /// <summary>
        /// Lets callers test the loaded state without triggering the lazy fetch in
        /// ExtendedAttributes.
        /// </summary>
        public bool IsExtendedAttributesNull
        {
            get { return extendedAttributes == null; }
        }

        [DisplayName("Atrybuty rozszerzone")]
        public IExAttribute[] ExtendedAttributes
        {
            // When nothing is loaded, a complete-read element gets an empty list, and a stored
            // element (not added, with an id) fetches its attributes. A new, unsaved element stays
            // null and the getter returns null. Each call returns a new array over the same
            // CExAttribute objects, so resizing the array leaves the element unchanged but editing
            // an attribute does not.
            get
            {
                if (extendedAttributes == null)
                {
                    if (this.CompleteRead)
                    {
                        extendedAttributes = new List<CExAttribute>();
                    }
                    else if(!IsAdded() && !CIdentifier.IsNullOrEmpty(Id))
                        EVRIVIKUtility.Verify(FElements.GetExAttributesOfElement(Id, out extendedAttributes));
                }

                if (extendedAttributes == null)
                    return null;

                List<IExAttribute> retExAttrib = new List<IExAttribute>();
                foreach (CExAttribute exAttr in extendedAttributes)
                    retExAttrib.Add(exAttr);

                return retExAttrib.ToArray();
            }
            // Assigning null returns the list to the not-loaded state, so the next get may fetch
            // again. Any other value replaces the list with new CExAttribute instances built from
            // each entry.
            set
            {
                if (value == null)
                {
                    extendedAttributes = null;
                    return;
                }
                extendedAttributes = new List<CExAttribute>();

                foreach (IExAttribute exAttr in value)
                    extendedAttributes.Add(new CExAttribute(exAttr));
            }
        }

        public bool IsExtendedInfoRead
        {
            get { return extendedInfoRead; }
        }

        [Browsable(false)]
        public DataRow ExtendedInfo
        {
            get
            {
                // Fetches at most once and marks the info read even if the fetch yields null. With
                // no kind id, nothing is fetched or marked, so later calls check again.
                if (!extendedInfoRead && !CIdentifier.IsNullOrEmpty(elementKindId))
                {
                    EVRIVIKUtility.Verify(FElements.GetElementExtendedInfo(this, out extendedInfo));
                    extendedInfoRead = true;
                }
                return extendedInfo;
            }
            // Marks the info as read, so the getter never overwrites the assigned row, including a
            // null one.
            internal set
            {
                this.extendedInfo = value;
                this.extendedInfoRead = true;
            }
        }

        [Browsable(false)]
        public IIdentifier ElementKind
        {
            // For a kind identifier whose Kind is neither Local nor None, each get looks up the
            // stored id and writes its int and guid into elementKindId in place. Any reference
            // returned earlier therefore sees the same change.
            get
            {                
                //Nadpisanie Id rodzaju elementu kiedy jest tylko guid
                if (elementKindId != null && elementKindId.Kind != IdentifierKind.Local && elementKindId.Kind != IdentifierKind.None)
                {
                    IIdentifier iidRet = null;
                    EVRIVIKUtility.Verify(FElementKind.GetElementKindId(this.elementKindId, out iidRet));

                    if (iidRet != null)
                    {
                        this.elementKindId.IntId = iidRet.IntId;
                        this.elementKindId.GuidId = iidRet.GuidId;
                    }
                }

                return elementKindId;
            }
            set 
            {
                elementKindId = new CIdentifier(value);
            }
        }

        [DisplayName("Pozycja")]
        public int Position { 
            get { return m_Position; }
            set { m_Position = value; }
        }

        [DisplayName("Referencja")]
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
        public bool HasRef {
            get { return false; }
        }
        
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
        public bool HasRefHasBeenSet
        {
            get { return false; }
        }

        /// <summary>
        /// Returns an empty string for any element, just as HasRef and HasRefHasBeenSet return
        /// false.
        /// </summary>
        public string RefApps {
            get { 
                return string.Empty;
            }
        }

        [Browsable(false)]
        public Object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        [Browsable(false)]
        public override EFillStatus FillStatus
        {
            get
            {
                // NotFilled takes precedence: a base status of Filled with an empty Shortcut still
                // yields NotFilled. With all keys set, a null attribute list or unread info gives
                // RootFilled. Only when both are loaded and the base is not RootFilled does the
                // result become Filled.
                if (base.FillStatus == EFillStatus.NotFilled ||
                    CIdentifier.IsNullOrEmpty(Id) ||
                    String.IsNullOrEmpty(Shortcut) || CIdentifier.IsNullOrEmpty(elementKindId))
                {
                    return EFillStatus.NotFilled;
                }
                else if (base.FillStatus == EFillStatus.RootFilled || extendedAttributes == null || !extendedInfoRead)
                {
                    return EFillStatus.RootFilled;
                }
                else
                {
                    return EFillStatus.Filled;
                }
            }
        }

        [Browsable(false)]
        public override bool CompleteRead
        {
            get { return m_bCompleteRead; }
            set
            {
                // Only a change from false to true does work here. Setting true again, or setting
                // false, just updates the flag and keeps any loaded data.
                base.CompleteRead = value;

                //nie pobierałem parametró wcześniej, ustawiam je na puste lub odczytuję
                if (value && !m_bCompleteRead)
                {
                    // m_bCompleteRead is still false at this point, so the ExtendedAttributes
                    // getter takes its fetch branch instead of returning an empty list; that is
                    // why the flag is assigned only at the end. Reading both properties forces the
                    // lazy loads, and the locals are discarded.
                    if (!CIdentifier.IsNullOrEmpty(Id))
                    {
                        CExAttribute[] exAttribs = ExtendedAttributes as CExAttribute[];
                    
                        DataRow extInfo = ExtendedInfo;
                    }
                    else if (extendedAttributes == null)
                        ExtendedAttributes = new CExAttribute[] { };

                    // A kind known only by its int id gets its guid looked up, so ElementKindObj,
                    // which keys on the guid, can fetch the kind.
                    if (!CIdentifier.IsNullOrEmpty(elementKindId)  && elementKindId.GuidId == Guid.Empty)
                    {
                        //odczyt guida dla rodzaju elementu
                        Guid guidOut;
                        EVRIVIKUtility.Verify(FElementKind.GetElementKindGuidById(elementKindId.IntId, out guidOut));
                        this.elementKindId.GuidId = guidOut;
                    }
                }

                m_bCompleteRead = value;
            }
        }
        #endregion

        #region ICompositeDRInterpreter<CElement> Members

        /// <summary>
        /// result stays false unless both the parameter validation and the IElement type check
        /// pass, in which case FElements.CompareElements sets it. Errors are returned in the
        /// result, not thrown.
        /// </summary>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
                new CParamValidator("obj", obj));

            IElement dr = obj as IElement;
            if (dr == null)
                res.Add(new ArgumentException(Resources.ObjectToCompareInvalidType));
            if (res.Success)
            {
                res.Add(FElements.CompareElements(this, dr, out result));
            }
            return res;
        }
        #endregion

        /// <summary>
        /// Writes child elements in a fixed order, and writes Tag with its type only when it is
        /// non-null. Reading ElementKind and ExtendedAttributes here can trigger the store lookups
        /// in those getters.
        /// </summary>
        protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
        {
            XmlTransportHelper.ExportElementSimple(writer, "AccountNo", AccountNo, options);
            XmlTransportHelper.ExportElementSimple(writer, "Active", Active, options);
            XmlTransportHelper.ExportElementSimple(writer, "Description", Description, options);
            XmlTransportHelper.ExportElementSimple(writer, "ElementKind", ElementKind, options);
            XmlTransportHelper.ExportElementSimple(writer, "Position", Position, options);
            XmlTransportHelper.ExportElementSimple(writer, "Shortcut", Shortcut, options);
            if (Tag != null)
                XmlTransportHelper.ExportElementWithType(writer, "Tag", Tag, options);
            XmlTransportHelper.ExportElementSimple(writer, "Title", Title, options);
            XmlTransportHelper.ExportElementsSimple(writer, "ExtendedAttributes", "ExtendedAttribute", ExtendedAttributes, options);
        }

        protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
        {
            // Consumes the reader to its end, matching element names case-insensitively and
            // ignoring unknown ones. Convert throws FormatException for an Active value other than
            // true or false, or for a non-numeric Position.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name.ToLower())
                    {
                        case "accountno":
                            accountNo = reader.ReadString();
                            break;
                        case "active":
                            active = Convert.ToBoolean(reader.ReadString());
                            break;
                        case "description":
                            description = reader.ReadString();
                            break;
                        case "elementkind":
                            elementKindId = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
                            break;
                        case "position":
                            m_Position = Convert.ToInt32(reader.ReadString());
                            break;
                        case "shortcut":
                            shortcut = reader.ReadString();
                            break;
                        case "tag":
                            tag = XmlTransportHelper.ImportElementWithType(reader, options);
                            break;
                        case "title":
                            title = reader.ReadString();
                            break;
                        case "extendedattribute":
                            // Imported attributes are appended to any list already present,
                            // without the name check that AddExtendedAttribute performs.
                            if (extendedAttributes == null)
                                extendedAttributes = new List<CExAttribute>();
                            extendedAttributes.Add(XmlTransportHelper.ImportElementSubtree<CExAttribute>(reader, options));
                            break;
                    }
                }
                // Set on the field for each node read, so the import marks the element complete
                // without running the CompleteRead setter's store loads.
                m_bCompleteRead = true;
            }
        }

        /// <summary>
        /// Handles one row of a reader in which element columns are joined with prefixed
        /// extended-attribute columns, so calling it row by row merges attributes into the element
        /// they belong to. Called on element A for rows A+x, A+y and B with no attribute, the first
        /// two add x and y and return this, and the third returns a new element for B with an
        /// empty, loaded list. Failures are collected in the returned result rather than thrown.
        /// </summary>
        [ComVisible(false)]
        public IResult CreateOrEdit(DbDataReader reader, Dictionary<string, string> columns, ref CElement readedObject)
        {
            CResult res = EVRIVIKParamsValidator.Validate("CElement.CreateOrEdit",
                new CParamValidator("reader", reader));

            // On failed validation, returns before touching the reader, with an info message
            // naming the method.
            if (!res)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, "CElement.CreateOrEdit"));
                return res;
            }

            DataSetStruct.ElementExAttributesDataTable exAttributesDL = new DataSetStruct.ElementExAttributesDataTable();
            
            CExAttribute element = new CExAttribute();
            
            try
            {
                string etype = string.Empty;
                string strval = string.Empty;
                DALDataReader dl = (DALDataReader)reader;
                
                try
                {
                    // Pushed so the attribute column names are read under the table's prefix, and
                    // popped in finally so the reader's prefix stack stays balanced even when
                    // decoding throws.
                    dl.PushPrefix(exAttributesDL.TableName);
                    // A null attribute guid means the row carries no attribute, so element becomes
                    // null and only the element columns are used.
                    if (dl.IsDBNull(exAttributesDL.GuidColumn.ColumnName))
                        element = null;
                    else
                    {
                        element.ExAttributeGuid = dl.GetGuid(exAttributesDL.GuidColumn.ColumnName);
                        element.Name = dl.GetString(exAttributesDL.NameColumn.ColumnName);
                        element.Title = dl.GetString(exAttributesDL.TitleColumn.ColumnName);
                        element.AccessFlag = dl.GetBoolean(exAttributesDL.AccessFlagColumn.ColumnName);
                        element.InheritedFlag = dl.GetBoolean(exAttributesDL.InheritedFlagColumn.ColumnName);
                        strval = dl.GetString(exAttributesDL.StringValueColumn.ColumnName);
                        etype = dl.GetString(exAttributesDL.OriginalCLRTypeColumn.ColumnName);

                        object ret = null;
                        // Decodes the stored string using the recorded CLR type name; a failure
                        // throws, and the catch below turns it into an error in the result.
                        if (!_CoderUtil.FromStringDecode(strval, etype, out ret).Success)
                            throw new Exception(Resources.AttributeTypeNotSupported);
                        element.Value = ret;
                    }
                }
                finally
                {
                    dl.PopPrefix(exAttributesDL.TableName);
                }

                // Compares the row's element guid with this instance's guid to decide whether the
                // row continues this element.
                if (dl.GetGuid("Guid") == Id.GuidId)
                {
                    if(element != null)
                        AddExtendedAttribute(element);
                    readedObject = this;
                }
                else
                {
                    //stworzenie pustego slownika atrybutow i dodanie zeru rekordu, gdy nie jest null
                    readedObject = new CElement();
                    if (readedObject.Read(dl, columns))
                    {
                        // The empty array marks the attributes as loaded, so the new element never
                        // fetches them from the store. A duplicate attribute name is dropped by
                        // AddExtendedAttribute, whose return value is ignored.
                        readedObject.ExtendedAttributes = new CExAttribute[] { };
                        if (element != null)
                            readedObject.AddExtendedAttribute(element);
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Joins title and description with ", " only when both are non-empty: "Cash" and "Main
        /// desk" give "Cash, Main desk", an empty title gives "Main desk", and an empty description
        /// gives "Cash".
        /// </summary>
        public override string ToString()
        {
            string ret = Title;
            if (!String.IsNullOrEmpty(ret) && !String.IsNullOrEmpty(Description))
                ret += ", ";
            if (!String.IsNullOrEmpty(Description))
                ret += Description;

            return ret;
        }
    }
}
