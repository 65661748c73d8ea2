using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Klasa modelu danych CElementKind.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CElementKind.20.0")]
    public class CElementKind : CDataTargetFasade, IElementKind
    {
        /// <summary>
        /// Flaga głębokiego odczytu danych.
        /// </summary>
        private bool m_bCompleteRead;

        /// <summary>
        /// The supplier is not serialized, so for an instance rebuilt by deserialization
        /// GetDataSupplier creates a new supplier on first use.
        /// </summary>
        [NonSerialized]
        private CElementKindSupplier m_ceks = new CElementKindSupplier(); 
        #region Constructors

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości domyślnych.
        /// </summary>
        public CElementKind()
        {
            // Every reference field starts non-null, so FillStatus, ToString and XML export work
            // on a fresh instance without null checks, except the two handlers and
            // changesNotification.
            id = CIdentifier.Empty;
            name = shortcut = owner = String.Empty;
            type = ElementKindType.BO;
            changesNotification = null;
            setDefinitionId = CIdentifier.Empty;
            // New element kinds are replicated by default; the chained constructors likewise pass
            // true unless the internal bRep overload is used.
            replicated = true;
            baseTableName = relationTableName = String.Empty;
            baseTableSchema = relationTableSchema = String.Empty;
            elementsBaseRelation = StructElementsBaseRelation.ByRef;
            infoHandler = null;
            bulkInfoHandler = null;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości interfejsu
        /// pochodnego<paramref name="srcElementKind"/>.
        /// </summary>
        /// <param name="srcElementKind">Instancja źródłowa obiektu do skopiowania.</param>
        /// <exception cref="System.ArgumentException">Gdyż <paramref name="srcElementKind"/> jest null lub nie implementuje
        /// interfejsu <see cref="IElementKind"/>.</exception>
        public CElementKind(IElementKind srcElementKind)
        {
            // This constructor skips the default initialisation and relies entirely on CopyFrom,
            // which throws ArgumentException when the source is null.
            CopyFrom(srcElementKind);
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości przekazanych za z pomocą
        /// obiektu <paramref name="id"/>.
        /// </summary>
        /// <param name="id">Identyfikator typu elementu.</param>
        public CElementKind(
            IIdentifier id)
            :this(id.IntId, id.GuidId, "<nie ustalone>", "<nie ustalone>", "<nie ustalone>",
                  null, null, "", Defs.CIdentifier.Empty, StructElementsBaseRelation.ByRef, null)
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości przekazanych w
        /// argumentach <paramref name="shortcut"/>, <paramref name="name"/>, <paramref name="owner"/>.
        /// </summary>
        /// <param name="shortcut">Skrót dla typu elementu.</param>
        /// <param name="name">Nazwa dla typu elementu.</param>
        /// <param name="owner">Właściciel typu elementu.</param>
        /// <param name="infoHandler">Delegat do uchwytu informacji (domyślnie domyślna informacja odczytu/zapisu).</param>
        /// <param name="bulkInfoHandler">Delegat do uchwytu wsadowej informacji (domyślnie domyślna informacja odczytu/zapisu).</param>
        /// <param name="baseTableName">Nazwa tabeli bazowej.</param>
        /// <param name="changesNotification">Nazwa Kontekstu powiadomień o zmianach na serwerze.</param>
        /// <remarks>Przekazuje wszystkie niepodane jawnie parametry konstruktora domyślnego.</remarks>
        public CElementKind(
            string shortcut, 
            string name,
            string owner,
            ObjectInfoHandler infoHandler,
            BulkObjectInfoHandler bulkInfoHandler,
            string baseTableName,
            IContextKey changesNotification)
            :this(-1, Guid.Empty, shortcut, name, owner,
                  infoHandler, bulkInfoHandler, baseTableName, CIdentifier.Empty, StructElementsBaseRelation.ByRef, changesNotification)
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości przekazanych w
        /// argumentach <paramref name="shortcut"/>, <paramref name="name"/>, <paramref name="owner"/>.
        /// </summary>
        /// <param name="shortcut">Skrót dla typu elementu.</param>
        /// <param name="name">Nazwa dla typu elementu.</param>
        /// <param name="owner">Właściciel typu elementu.</param>
        /// <remarks>Przekazuje wszystkie niepodane jawnie parametry konstruktora domyślnego.</remarks>
        public CElementKind(
            string shortcut,
            string name,
            string owner)
            : this(-1, Guid.Empty, shortcut, name, owner,
                  null, null, "", CIdentifier.Empty, StructElementsBaseRelation.ByRef, null)
        {
        }


        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości przekazanych w argumentach.<br/>
        /// </summary>
        /// <param name="id">Wartość właściwości Id.</param>
        /// <param name="guid">Identyfikator GUID.</param>
        /// <param name="shortcut">Wartość właściwości Shortcut.</param>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="owner">Wartość właściwości Owner.</param>
        /// <param name="infoHandler">Wartość właściwości odczytu/zapisu informacji.</param>
        /// <param name="bulkInfoHandler">Wartość właściwości wsadowego odczytu/zapisu informacji.</param>
        /// <param name="baseTableName">Wartość właściwości nazwy tabeli bazowej.</param>
        /// <param name="setDefId">Identyfikator zakresu uprawnień.</param>
        /// <param name="elementsBaseRelation">Relacja do tabeli bazowej.</param>
        /// <param name="changesNotification">Nazwa Kontekstu powiadomień o zmianach na serwerze.</param>
        /// <remarks>Przekazuje wszystkie niepodane jawnie parametry konstruktora domyślnego.</remarks>
        protected internal CElementKind(
            int id, 
            Guid guid, 
            string shortcut, 
            string name, 
            string owner,
            ObjectInfoHandler infoHandler,
            BulkObjectInfoHandler bulkInfoHandler,
            string baseTableName,
            IIdentifier setDefId,
            StructElementsBaseRelation elementsBaseRelation,
            IContextKey changesNotification)
            :this(id, guid, shortcut, name, owner,
                  infoHandler, bulkInfoHandler, baseTableName, setDefId, elementsBaseRelation, changesNotification, true)
        {
        }

        /// <remarks>Przekazuje wszystkie niepodane jawnie parametry konstruktora domyślnego.</remarks>
        internal CElementKind(
            int id, 
            Guid guid, 
            string shortcut, 
            string name, 
            string owner,
            ObjectInfoHandler infoHandler,
            BulkObjectInfoHandler bulkInfoHandler,
            string baseTableName,
            IIdentifier setDefId,
            StructElementsBaseRelation elementsBaseRelation,
            IContextKey changesNotification,
            bool bRep)
            : this(id, guid, shortcut, name, ElementKindType.BO, owner, bRep,
                   setDefId,
                   changesNotification,
                   baseTableName, "", "", "",
                   elementsBaseRelation,
                   infoHandler, bulkInfoHandler)
        {
        }


        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CElementKind"/> do wartości przekazanych w argumentach.<br/>
        /// </summary>
        /// <param name="id">Wartość właściwości Id.</param>
        /// <param name="guid">Identyfikator GUID.</param>
        /// <param name="shortcut">Wartość właściwości Shortcut.</param>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="elementType">Typ rodzaju elementu.</param>
        /// <param name="owner">Wartość właściwości Owner.</param>
        /// <param name="replicated">Czy ma podlegać replikacji mechanizmami Systemu Struct?.</param>
        /// <param name="setDefId">Identyfikator zakresu uprawnień.</param>
        /// <param name="changesNotification">Konstekst powiadomienia o zmianach.</param>
        /// <param name="baseTableName">Nazwa tabeli bazowej.</param>
        /// <param name="baseTableSchema">Schema tabeli bazowej.</param>
        /// <param name="relationTableName">Nazwa tabeli relacji.</param>
        /// <param name="relationTableSchema">Schema tabeli relacji.</param>
        /// <param name="elementsBaseRelation">Relacja do tabeli bazowej.</param>
        /// <param name="infoHandler">Wartość właściwości odczytu/zapisu informacji.</param>
        /// <param name="bulkInfoHandler">Wartość właściwości wsadowego odczytu/zapisu informacji.</param>
        internal CElementKind(
            int id,
            Guid guid,
            string shortcut,
            string name,
            ElementKindType elementType,
            string owner,
            bool replicated,
            IIdentifier setDefId,
            IContextKey changesNotification,
            string baseTableName,
            string baseTableSchema,
            string relationTableName,
            string relationTableSchema,
            StructElementsBaseRelation elementsBaseRelation,
            ObjectInfoHandler infoHandler,
            BulkObjectInfoHandler bulkInfoHandler
            )
        {
            // The id is always wrapped in a new CIdentifier, so later changes to the caller's
            // values cannot alter this instance.
            this.id = new CIdentifier(id, guid);
            this.shortcut = shortcut;
            this.name = name;
            this.owner = owner;
            type = elementType;
            this.replicated = replicated;
            // Going through the property copies setDefId into a fresh CIdentifier, so the caller's
            // object is never shared.
            SetDefinitionId = setDefId;
            // The property setter copies a non-null key into a new CContextKey and keeps null as
            // null.
            ChangesNotification = changesNotification;
            this.baseTableName = baseTableName;
            this.baseTableSchema = baseTableSchema;
            this.relationTableName = relationTableName;
            this.relationTableSchema = relationTableSchema;
            this.elementsBaseRelation = elementsBaseRelation;
            InfoHandler = infoHandler;
            BulkInfoHandler = bulkInfoHandler;
        }

        #endregion Constructors


        #region ICopyFrom Members

        /// <summary>
        /// Kopiuje dane z obiektu <paramref name="source"/> do bieżącej instancji.
        /// </summary>
        /// <param name="source">Dane do skopiowania.</param>
        /// <exception cref="System.ArgumentException">Gdyż <paramref name="source"/> jest null lub nie jest
        /// obiektem klasy implementującej interfejs <see cref="IElementKind"/>.</exception>
        public void CopyFrom(object source)
        {
            // Only the IElementKind check guards the cast; a source that is not also an
            // IExtendedInfoProvider makes the handler casts below throw InvalidCastException.
            IElementKind src = source as IElementKind;
            if (src == null)
            {
                throw new ArgumentException();
            }
            // The base state is copied first, so the fields below overwrite anything the base copy
            // set for the same members.
            base.CopyFrom(source);

            // The private field is set directly so the source's CompleteRead is copied without
            // also pushing it into base.CompleteRead.
            m_bCompleteRead = src.CompleteRead;
            // The identifier is copied into a new object, so the copy never shares its id with the
            // source.
            id= new CIdentifier(src.Id);
            shortcut = src.Shortcut;
            name = src.Name;
            owner = src.Owner;
            type = src.ElementType;
            replicated = src.Replicated;
            SetDefinitionId = src.SetDefinitionId;
            ChangesNotification = src.ChangesNotification;
            baseTableName = src.BaseTableName;
            baseTableSchema = src.BaseTableSchema;
            relationTableName = src.RelationTableName;
            relationTableSchema = src.RelationTableSchema;
            elementsBaseRelation = src.ElementsBaseRelation;
            // The handlers are delegates and are copied by reference, so both instances invoke the
            // same handler targets.
            infoHandler = src.InfoHandler;
            bulkInfoHandler = src.BulkInfoHandler;
        }

        #endregion ICopyFrom Members

        #region IDataTarget

        /// <summary>
        /// Dostawca danych dla bieżącej instancji.
        /// </summary>
        /// <returns>
        /// Zawiera niezainicjalizowaną statycznie
        /// klasę dostarczającą dane dla bieżącej instancji.
        /// </returns>
        protected override IDaltedorDataSupplier GetDataSupplier()
        {
            // The same supplier instance serves every call for this object and is created once per
            // instance.
            return m_ceks ?? (m_ceks = new CElementKindSupplier());
        }

        /// <summary>
        /// Właściwość jest wartością <see cref="Defs.EFillStatus"/> stanowiącą o stanie wypełnienia
        /// struktury danymi.
        /// </summary>
        [Browsable(false)]
        public override EFillStatus FillStatus
        {
            get 
            { 
                // The base status is the starting point; a missing Id or Shortcut lowers it to
                // StsNone whatever the base reports.
                EFillStatus fill = base.FillStatus;
                // An object without an identifier or a shortcut counts as unfilled even when data
                // were read, because both are required to address it.
                if (fill == EFillStatus.NotFilled ||
                    CIdentifier.IsNullOrEmpty(Id) || String.IsNullOrEmpty(Shortcut))
                {
                    return EFillStatus.NotFilled;
                }
                else if (fill == EFillStatus.RootFilled)
                {
                    return EFillStatus.RootFilled;
                }
                else
                {
                    // Every base status other than StsNone and StsLight is reported as
                    // StsComplete.
                    return EFillStatus.Filled;
                }
            }
        }

        /// <summary>
        /// Właściwość określa, czy cała struktura jest odczytana z serwera.
        /// </summary>
        public override bool CompleteRead
        {
            get
            {
                return m_bCompleteRead;
            }
            set
            {
                // The base is updated first so both flags hold the same value; the getter reads
                // only the local copy.
                base.CompleteRead = value;
                m_bCompleteRead = value;
            }
        }

        #endregion IDataTarget

        #region IDRInterpreter Members

        /// <summary>
        /// Kept off the COM interface because DbDataReader and Dictionary do not marshal as COM
        /// types.
        /// </summary>
        [ComVisible(false)]
        public bool Read(DbDataReader dr_, Dictionary<string, string> kols)
        {
            CResult result = new CResult("CElementKind_Read");
            // The cast throws InvalidCastException for any reader that is not a DALDataReader.
            DALDataReader dr = (DALDataReader)dr_;
            // The current element type is passed in, so a type set before Read is available to the
            // row interpreter.
            result.Check(FElementKind.ReadElementKind(dr, kols, this, type));

            // Failures are reported only as false; the collected result with its messages is
            // dropped.
            if (result.Error)
            {
                return false;
            }

            return true;
        }

        #endregion IDRInterpreter Members
 
        #region Public properties

        private bool replicated;
        /// <summary>
        /// Określa, czy obiekt podlega replikacji.
        /// </summary>
        [DisplayName("Podlega replikacji")]
        public bool Replicated
        {
            get { return replicated; }
            set { replicated = value; }
        }
        private CIdentifier id;
        /// <summary>
        /// Właściwość jest wartością <see cref="CIdentifier"/> służacą do identyfikacji obiektu.
        /// </summary>
        public override IIdentifier Id
        {
            get { return id; }
            // The setter stores a new CIdentifier built from the value rather than keeping the
            // caller's object.
            set { id = new CIdentifier(value); }
        }

        private string name;
        /// <summary>
        /// Nazwa obiektu.
        /// </summary>
        [DisplayName("Nazwa")]
        [FilterableAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string owner;
        /// <summary>
        /// Właściciel obiektu (bazy danych).
        /// </summary>
        [DisplayName("Właściciel")]
        public string Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// Właściwość jest wartością typu <see cref="System.String"/> wyrażającą skrót obiektu.
        /// </summary>
        private string shortcut;
        /// <summary>
        /// The summary above this attribute describes the shortcut field, not the property.
        /// </summary>
        [DisplayName("Skrót")]
        public string Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }

        ElementKindType type;
        /// <summary>
        /// Właściwość jest wartością <see cref="ElementKindType"/> określającą typ rodzaju elementu. 
        /// </summary>
        [ComVisible(false)]
        [DisplayName("Typ rodzaju elementu")]
        public ElementKindType ElementType
        {
            get { return type; }
            // Only code inside this assembly or in derived classes can change the element type.
            protected internal set { type = value; }
        }

        /// <summary>
        /// Kontekst powiadomień o zmianach na serwerze.
        /// </summary>
        CContextKey changesNotification;
        public IContextKey ChangesNotification
        {
            get
            {
                return changesNotification;
            }
            set
            {
                // The key is wrapped in a new CContextKey so later changes to the caller's key do
                // not affect this instance; null clears the notification.
                changesNotification = value!= null ? new CContextKey(value) : null;
            }
        }

        CIdentifier setDefinitionId;
        /// <summary>
        /// Właściwość jest wartością <see cref="IIdentifier"/> określającą jednoznacznie właściciela
        /// zakresu uprawnień do obiektu.
        /// </summary>
        public IIdentifier SetDefinitionId
        {
            get
            {
                return setDefinitionId;
            }
            set
            {
                // Unlike ChangesNotification, null is not special-cased here; the CIdentifier
                // constructor decides how null is handled.
                setDefinitionId = new CIdentifier(value);
            }
        }

        /// <summary>
        /// Właściwość zwraca wartość <see cref="System.Boolean"/> określającą czy bieżara
        /// instancja ma zdefiniowany zakres uprawnień.
        /// </summary>
        public bool IsSecured
        {
            get
            {
                // An object is secured exactly when its permission scope id differs from
                // CIdentifier.Empty.
                return setDefinitionId.Equals(CIdentifier.Empty) ? false : true;
            }
        }

        string baseTableName;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> wyrażającą nazwę tabeli danych
        /// bazowych dla tabeli rodzaju elementu przechowującej jego dane biznesowe.
        /// </summary>
        public string BaseTableName
        {
            get
            {
                return baseTableName;
            }
            set
            {
                baseTableName = value;
            }
        }

        string baseTableSchema;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> wyrażającą schemę tabeli danych
        /// bazowych dla tabeli rodzaju elementu przechowującej jego dane biznesowe.
        /// </summary>
        public string BaseTableSchema
        {
            get
            {
                return baseTableSchema;
            }
            set
            {
                baseTableSchema = value;
            }
        }

        string relationTableName;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> wyrażającą nazwę tabeli danych
        /// relacji dla tabeli rodzaju elementu przechowującej jego dane biznesowe.
        /// </summary>
        public string RelationTableName
        {
            get
            {
                return relationTableName;
            }
            set
            {
                relationTableName = value;
            }
        }

        string relationTableSchema;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> wyrażającą schemę tabeli danych
        /// relacji dla tabeli rodzaju elementu przechowującej jego dane biznesowe.
        /// </summary>
        public string RelationTableSchema
        {
            get
            {
                return relationTableSchema;
            }
            set
            {
                relationTableSchema = value;
            }
        }

        StructElementsBaseRelation elementsBaseRelation;
        /// <summary>
        /// Właściwość jest wartością <see cref="StructElementsBaseRelation"/> określającą relację
        /// do tabeli bazowej dla tabeli rodzaju elementu przechowującej jego dane biznesowe.
        /// </summary>
        [ComVisible(false)]
        public StructElementsBaseRelation ElementsBaseRelation
        {
            get
            {
                return elementsBaseRelation;
            }
            set
            {
                elementsBaseRelation = value;
            }
        }

        /// <summary>
        /// Tag is written to XML only when it is non-null, and CopyFrom does not copy it.
        /// </summary>
        object tag;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.Object"/> zawierającą dane
        /// zdefiniowane przez użytkownika.
        /// </summary>
        public object Tag
        {
            get
            {
                return tag;
            }

            set
            {
                tag = value;
            }
        }

        private ObjectInfoHandler infoHandler;

        /// <summary>
        /// Delegat odczytu/zapisu informacji. Przechwytuje wywołania FDataManager
        /// do funkcji odczytu i zapisu danych.
        /// </summary>
        public ObjectInfoHandler InfoHandler
        {
            get
            {
                return infoHandler;
            }
            set
            {
                infoHandler = value;
            }
        }

        private BulkObjectInfoHandler bulkInfoHandler;

        /// <summary>
        /// Delegat odczytu/zapisu wsadowego informacji. Przechwytuje wywołania FDataManager
        /// do funkcji wsadowego odczytu i wsadowego zapisu danych.
        /// </summary>
        public BulkObjectInfoHandler BulkInfoHandler
        {
            get
            {
                return bulkInfoHandler;
            }
            set
            {
                bulkInfoHandler = value;
            }
        }

        #endregion Public properties

        #region Overridables

        /// <summary>
        /// The comparison runs only when obj passed validation and is an IElementKind; otherwise
        /// chk carries the errors and result stays false.
        /// </summary>
        protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
        {
            result = false;
            CResult chk = EVRIVIKParamsValidator.Validate("OnCompare", new CParamValidator("obj", obj, null));
            // A null or foreign-type obj yields a null cast here, which the check below turns into
            // an argument error.
            IElementKind objElementKind = obj as IElementKind;
            if (objElementKind == null)
            {
                chk.Add(new ArgumentException(Resources.ObjectToCompareInvalidType));
            }
            if (chk.Success)
            {
                chk.Add(FElementKind.CompareElementKinds(this, objElementKind, out result));
            }
            return chk;
        }

        protected override void ExportToXmlBody(
            XmlWriter writer,
            XmlExportOptions options)
        {
            // Id, Replicated, SetDefinitionId, ChangesNotification and the handlers are not
            // written here, so an XML round trip does not restore them.
            XmlTransportHelper.ExportElementSimple(
                writer, "BaseTableName", BaseTableName, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "BaseTableSchema", BaseTableSchema, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "ElementsBaseRelation", ElementsBaseRelation, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "ElementType", ElementType, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "Name", Name, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "Owner", Owner, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "RelationTableName", RelationTableName, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "RelationTableSchema", RelationTableSchema, options);
            XmlTransportHelper.ExportElementSimple(
                writer, "Shortcut", Shortcut, options);

            // Tag is exported with its type information so the import can rebuild an object of the
            // same runtime type.
            if (Tag != null)
            {
                XmlTransportHelper.ExportElementWithType(writer, "Tag", Tag, options);
            }

        }



        /// <summary>
        /// Element names are matched case-insensitively; unknown elements are ignored and only move
        /// the reader forward.
        /// </summary>
        protected void ImportFromXmlSingleNode(XmlReader reader, XmlImportOptions options)
        {
            // ToLower uses the current culture, so the case labels depend on the culture's
            // lowercasing of these ASCII names.
            switch (reader.Name.ToLower())
            {
                case "basetablename":
                    // ReadString returns an empty string for an empty element and stops at the
                    // first child element.
                    baseTableName = reader.ReadString();
                    break;
                case "basetableschema":
                    baseTableSchema = reader.ReadString();
                    break;
                case "elementsbaserelation":
                    // Enum values go through the typed helper because ReadString would yield only
                    // the text, not the enum value.
                    elementsBaseRelation = XmlTransportHelper.ImportElementSimple<StructElementsBaseRelation>(reader, options);
                    break;
                case "elementtype":
                    type = XmlTransportHelper.ImportElementSimple<ElementKindType>(reader, options);
                    break;
                case "name":
                    name = reader.ReadString();
                    break;
                case "owner":
                    owner = reader.ReadString();
                    break;
                case "relationtablename":
                    relationTableName = reader.ReadString();
                    break;
                case "relationtableschema":
                    relationTableSchema = reader.ReadString();
                    break;
                case "shortcut":
                    shortcut = reader.ReadString();
                    break;
                case "tag":
                    tag = XmlTransportHelper.ImportElementWithType(reader, options);
                    break;
            }
            // Oznacz jako odczytany z Xml
            m_bCompleteRead = true;
        }

        /// <summary>
        /// Importuje dane w formacie XML.
        /// </summary>
        /// <param name="reader">XmlReader.</param>
        /// <param name="options">Opcje importu.</param>
        protected override void ImportFromXmlBody(
            XmlReader reader,
            XmlImportOptions options
            )
        {
            // The loop reads to the end of the stream, not just to the end of this element, so any
            // later sibling elements are imported here too.
            while (reader.Read())
            {
                // Only element nodes are dispatched; text, whitespace and end tags are consumed by
                // Read.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    ImportFromXmlSingleNode(reader, options);
                }
            }
        }

        #endregion Overridables

        #region object overrided methods

        /// <summary>
        /// Zwraca reprezentację ciągu znaków dla bieżącego obiektu
        /// </summary>
        /// <returns>Reprezentacja ciągu znaków dla bieżącego obiektu.</returns>
        public override string ToString()
        {
            // ToString returns null when Name was set to null.
            return Name;
        }

        #endregion object overrided methods


        #region CElementKindSupplier

        /// <summary>
        /// Klasa zawiera wszystkie niezbędne składowe systemu dostawy danych
        /// w tym delegaty do funkcji odczytu, zapisu i walidacji.
        /// </summary>
        [Serializable]
        private class CElementKindSupplier : CDataSupplierOO<IElementKind>
        {
            /// <summary>
            /// Standardowy konstruktor bezparametryczny powodują,
            /// że delegaty mają przypisane metody odczytu, zapisu i walidacji.
            /// </summary>
            public CElementKindSupplier()
                : base(FElementKind.NewElementKind, 
                       FElementKind.GetElementKind,  
                       FElementKind.SaveElementKind, 
                       FElementKind.ValidateElementKind,
                       FElementKind.DeleteElementKind)
            {
            }
        }
        #endregion CElementKindSupplier

    }
}
