using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Schema;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Klasa modelu danych CExAttribute.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CExAttribute.20.0")]
    public class CExAttribute : IExAttribute
    {
        #region Constructors

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości domyślnych.
        /// </summary>
        public CExAttribute()
        {
            // Value starts as null; the encode check in the main constructor is not run by this
            // constructor.
            name = "";
            value = null;
            title = "";
            accessFlag = true;
            inheritedFlag = false;
            exAttributeGuid = Guid.Empty;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości interfejsu 
        /// pochodnego<paramref name="srcAttr"/>.
        /// </summary>
        /// <param name="srcAttr">Instancja źródłowa obiektu do skopiowania.</param>
        /// <exception cref="System.ArgumentException">Gdyż <paramref name="srcAttr"/> jest null lub nie implementuje
        /// interfejsu <see cref="IExAttribute"/>.</exception>
        public CExAttribute(IExAttribute srcAttr)
        {
            // All state comes from CopyFrom, which throws ArgumentException for null and rejects
            // values that cannot be encoded.
            CopyFrom(srcAttr);
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości przekazanych w 
        /// argumentach <paramref name="name"/> oraz <paramref name="value"/>.<br/>
        /// </summary>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="value">Wartość właściwości Value.</param>
        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.<br/>
        /// <seealso cref="CExAttribute(string,string,object,bool,Guid)"/>
        /// </remarks>
        public CExAttribute(string name, object value)
            : this(name, name, value, false, Guid.NewGuid())
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości 
        /// przekazanych w argumentach <paramref name="title"/>, <paramref name="name"/> 
        /// oraz <paramref name="value"/>.<br/>
        /// </summary>
        /// <param name="title">Wartość właściwości Title.</param>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="value">Wartość właściwości Value.</param>
        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.<br/>
        /// <seealso cref="CExAttribute(string,string,object,bool,Guid)"/>
        /// </remarks>
        public CExAttribute(string title, string name, object value)
            : this(title, name, value, true, Guid.NewGuid())
        {
        }

        /// <remarks>
        /// Wszystkie niepodane jawnie wartości parametrów są przekazywane do konstruktora 
        /// nadrzędnego o najwyższej liczbie parametrów.<br/>
        /// <seealso cref="CExAttribute(string,string,object,bool,Guid)"/>
        /// </remarks>
        public CExAttribute(
                string title, 
                string name, 
                object value, 
                bool accessFlag)
            : this(title, name, value, accessFlag, Guid.NewGuid())
        {
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości przekazanych
        /// w argumentach.<br/>
        /// </summary>
        /// <param name="title">Wartość właściwości Title.</param>
        /// <param name="name">Wartość właściwości Name.</param>
        /// <param name="value">Wartość właściwości Value.</param>
        /// <param name="accessFlag">Wartość właściwości AccessFlag.</param>
        public CExAttribute(
                string title, 
                string name, 
                object value, 
                bool accessFlag,
                Guid exAttributeGuid)
        {
            this.name = name;
            this.value = value;
            this.title = title;
            this.accessFlag = accessFlag;
            this.exAttributeGuid = exAttributeGuid;
            // The value is checked after every field is assigned; an unsupported type throws and
            // the object is never returned.
            if (!_CoderUtil.CanSafeEncodeDecode(this.value).Success)
            {
                throw new Exception(Resources.AttributeTypeNotSupported);
            }
        }

        public CExAttribute(
                string title,
                string name,
                object value,
                bool accessFlag,
                Guid exAttributeGuid,
                bool inherited)
            :this(title, name, value, accessFlag, exAttributeGuid)
        {
            // Inherited is set after the chained constructor, so the value check has already
            // passed when the flag is applied.
            this.inheritedFlag = inherited;
        }

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="CExAttribute"/> do wartości 
        /// przekazanych za pomocą wiersza danych.<br/>
        /// </summary>
        /// <param name="exAttDataRow">Wiersz danych zawierający
        /// wartość atrybutu rozszerzającego typu elementu.</param>
        public CExAttribute(DataSetStruct.ElementExAttributesRow exAttDataRow)
        {
            object val;
            // The stored string is decoded by its recorded CLR type first; an undecodable value
            // throws before any field is set.
            if (!_CoderUtil.FromStringDecode(exAttDataRow.StringValue, exAttDataRow.OriginalCLRType, out val).Success)
            {
                throw new Exception(Resources.AttributeTypeNotSupported);
            }
            name = exAttDataRow.Name;
            title = exAttDataRow.Title;
            value = val;
            accessFlag = exAttDataRow.AccessFlag;
            exAttributeGuid = exAttDataRow.Guid;
            inheritedFlag = exAttDataRow.InheritedFlag;
        }

        #endregion Constructors


        #region ICopyFrom Members

        /// <summary>
        /// Kopiuje dane z obiektu <paramref name="source"/> do bieżącej instancji.
        /// </summary>
        /// <param name="source">Dane do skopiowania.</param>
        /// <exception cref="System.ArgumentException">Gdyż <paramref name="source"/> jest null lub nie jest
        /// obiektem klasy implementującej interfejs <see cref="IExAttribute"/>.</exception>
        public void CopyFrom(object source)
        {
            IExAttribute src = source as IExAttribute;
            if (src == null)
            {
                throw new ArgumentException();
            }
            // Tag is not copied, so a copy always starts with the tag of this instance.
            this.name = src.Name;
            this.value = src.Value;
            this.title = src.Title;
            this.accessFlag = src.AccessFlag;
            this.inheritedFlag = src.InheritedFlag;
            exAttributeGuid = src.ExAttributeGuid;

            // The value is checked last, so on failure every other field is already overwritten
            // with the source values.
            if (!_CoderUtil.CanSafeEncodeDecode(this.value).Success)
            {
                // This message is hard-coded, unlike the resource text used by the constructors
                // for the same condition.
                throw new Exception("Bieżący typ wartości atrybutu nie jest obsługiwany");
            }
        }

        #endregion ICopyFrom Members


        #region object overrided methods

        /// <summary>
        /// Porównuje bieżącą instancję z obiektem <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">obiekt do porównania z bieżąca instancją.</param>
        /// <returns>
        /// Wartość true, jeżeli obiekty są równoważne, false jeżeli są różne.
        /// </returns>
        public override bool Equals(object obj)
        {
            IExAttribute other = obj as IExAttribute;
            if (other == null)
            {
                return false;
            }
            else
            {
                // Name and Title are dereferenced without null checks, so a null Name or Title on
                // this instance throws NullReferenceException.
                if (this.Name.Equals(other.Name))
                {
                    // Values are compared with Equals on this value, so reference types without
                    // their own Equals match only the same instance.
                    if ((this.Value == null ? other.Value == null : this.Value.Equals(other.Value)) &&
                        this.Title.Equals(other.Title))
                    {
                        if (this.AccessFlag.Equals(other.AccessFlag))
                        {
                            if (this.InheritedFlag.Equals(other.InheritedFlag))
                            {
                                return this.ExAttributeGuid.Equals(other.ExAttributeGuid);
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // InheritedFlag is left out of the hash while Equals uses it; attributes equal in all
            // other fields then hash alike, which keeps the hash consistent with Equals.
            return Name.GetHashCode() ^ (this.Value == null ? 0 : this.Value.GetHashCode()) ^ this.Title.GetHashCode() ^ this.AccessFlag.GetHashCode() ^ this.ExAttributeGuid.GetHashCode();
        }

        #endregion

        #region Public properties

        private Guid exAttributeGuid;
        [DisplayName("Globalny identyfikator")]
        public Guid ExAttributeGuid
        {
            get { return exAttributeGuid; }
            set { exAttributeGuid = value; }
        }


        private string name;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> określającą nazwę atrybutu
        /// rozszerzającego typu elementu.<br/>
        /// </summary>
        [DisplayName("Nazwa")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private object value;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.Object"/> określającą wartość atrybutu
        /// rozszerzającego typu elementu.<br/>
        /// </summary>
        [DisplayName("Wartość")]
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        private string title;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.String"/> określającą tytuł atrybutu
        /// rozszerzającego typu elementu.<br/>
        /// Służy do opisu atrybutu dla użytkownika, np. dla wyświetlania atrybutu
        /// rozszerzającego podczas definiowania typu, dodawania zestawu wartości rozszerzających dla obiektu.
        /// </summary>
        [DisplayName("Tytuł")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private bool accessFlag;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.Boolean"/> określającą flagę dostępności
        /// atrybutu rozszerzającego typu elementu dla danego obiektu.<br/>
        /// Wartość false oznacza, że atrybut rozszerzający jest tylko do odczytu.
        /// </summary>
        [DisplayName("Flaga dostępności")]
        public bool AccessFlag
        {
            get { return accessFlag; }
            set { accessFlag = value; }
        }

        private bool inheritedFlag;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.Boolean"/> określającą flagę dziedziczenia
        /// atrybutu rozszerzającego typu elementu dla danego obiektu.
        /// </summary>
        [DisplayName("Flaga dziedziczenia")]
        public bool InheritedFlag
        {
            get { return inheritedFlag; }
            set { inheritedFlag = value; }
        }

        private object tag;
        /// <summary>
        /// Właściwość jest wartością <see cref="System.Object"/> służącą do
        /// przechowywania danych klienta o atrybucie.<br/>
        /// </summary>
        [DisplayName("Dane użytkownika")]
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        #endregion Public properties


        #region IXmlTransport Members

        /// <summary>
        /// Importuje dane z XML.
        /// </summary>
        /// <param name="reader">Obiekt odczytujący z strumienia XML.</param>
        /// <param name="options">Opcje importu.</param>
        /// <returns>Obiekt wyniku operacji.</returns>
        public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
        {
            // A null, closed or failed reader is rejected before any read, and the error is
            // returned rather than thrown.
            CResult chk = EVRIVIKParamsValidator.Validate("Importowanie z xml",
                new CParamValidator("reader", reader, reader != null &&
                    reader.ReadState != ReadState.Closed && reader.ReadState != ReadState.Error));
            if (chk.Error)
            {
                return chk;
            }
            try
            {
                // Reading continues to the end of the stream, so elements after this attribute's
                // closing tag are also consumed.
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Matching ignores case so exported names like AccessFlag and Guid are
                        // found in any letter case.
                        switch (reader.Name.ToLower())
                        {
                            case "guid":
                                // new Guid throws FormatException for malformed text; the catch
                                // below adds it to the result instead of letting it escape.
                                exAttributeGuid = new Guid(reader.ReadString());
                                break;
                            case "accessflag":
                                // Convert.ToBoolean accepts only "True" or "False" in any case, so
                                // "1" or "0" throws and ends the import.
                                AccessFlag = Convert.ToBoolean(reader.ReadString());
                                break;
                            case "inheritedflag":
                                InheritedFlag = Convert.ToBoolean(reader.ReadString());
                                break;
                            case "name":
                                Name = reader.ReadString();
                                break;
                            case "title":
                                Title = reader.ReadString();
                                break;
                            case "value":
                                // The value is rebuilt with its recorded type, as it was written
                                // by ExportElementWithType.
                                Value = XmlTransportHelper.ImportElementWithType(reader, options);
                                break;
                            case "extendedattribute":
                                // The wrapper element is stepped into; an immediately empty stream
                                // ends the import with success.
                                if (!reader.Read())
                                    return chk;
                                break;
                            default:
                                // Unknown elements are skipped with all their children so nested
                                // content is not misread as fields.
                                reader.Skip();
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the import with the fields read so far kept and the error
                // stored in the result.
                chk.Add(ex);
            }

            return chk;
        }
        #endregion

        #region IXmlTransport Members

        /// <summary>
        /// Exportuje dane do XML.
        /// </summary>
        /// <param name="writer">Obiekt zapisujący do strumienia XML.</param>
        /// <param name="options">Opcje eksportu.</param>
        /// <returns>Obiekt wyniku operacji.</returns>
        public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
        {
            // A null, closed or failed writer is rejected before writing, and the error is
            // returned rather than thrown.
            CResult chk = EVRIVIKParamsValidator.Validate("Eksportowanie do xml",
                new CParamValidator("writer", writer, writer != null &&
                    writer.WriteState != WriteState.Closed && writer.WriteState != WriteState.Error));

            if (chk.Error)
            {
                return chk;
            }

            try
            {
                writer.WriteStartElement(tagName);
                // The runtime type name is written so the reader can tell which class produced the
                // element.
                writer.WriteAttributeString("type", GetType().FullName);
                XmlTransportHelper.ExportElementSimple(writer, "Guid", ExAttributeGuid, options);
                XmlTransportHelper.ExportElementSimple(writer, "AccessFlag", AccessFlag, options);
                XmlTransportHelper.ExportElementSimple(writer, "InheritedFlag", InheritedFlag, options);
                XmlTransportHelper.ExportElementSimple(writer, "Name", Name, options);
                XmlTransportHelper.ExportElementSimple(writer, "Title", Title, options);
                XmlTransportHelper.ExportElementWithType(writer, "Value", Value, options);
                // A full end tag is always written, even if the element has no content.
                writer.WriteFullEndElement();
            }
            catch (Exception ex)
            {
                // An exception part-way leaves the element unclosed in the writer, and only the
                // result reports it.
                chk.Add(ex);
            }

            return chk;
        }

        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
        public XmlExImRefOptions RefOptions
        {
            get
            {
                // Always reports Complete and ignores assignments.
                return XmlExImRefOptions.All;
            }
            set
            {
            }
        }

        #endregion
    }
}
