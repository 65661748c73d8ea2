/*
 * Holds one contact entry of phone numbers, fax, telex, e-mail, web, Facebook and messenger names
 * plus a description, and follows the same pattern as the postal address detail. Freshly
 * constructed instances have every string field empty, and the copy constructor fills them from
 * another ITeleITContact through CopyFrom. Equality, through Equals and both operators, comes down
 * to CompareTo comparing the string fields one by one and ignoring the identifier. ImportFromXml
 * and ExportToXml carry the same fields under matching element names, and both report failures
 * through an IResult instead of throwing.
 */
namespace Lorvomex.Common.Subjects.Contacts
{
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Runtime.InteropServices;

    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Subjects.PersonalDataDisclosures;

	/// <summary>
	/// Summary description for CTeleITContact.
	/// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CTeleITContact.20.0")]
    [TypeConverter(typeof(AllTypeConverter))]
    public class CTeleITContact: ITeleITContact, IContactDetail, IComparable
	{
		#region Zmienne prywatne
		/// <summary>
		/// The identifier is kept as a concrete CIdentifier; the Id setter wraps any IIdentifier it
		/// is given, while ImportFromXml assigns one parsed from XML.
		/// </summary>
		private CIdentifier		m_id;
        /// <summary>
        /// The initializer gives TeleITContact even when the copy constructor's source is unusable;
        /// CopyFrom and ImportFromXml can overwrite it.
        /// </summary>
        private ContactDetailType m_type = ContactDetailType.TeleITContact;
		private String			m_Name;
        private String			m_Telephone1;
        private String			m_Telephone2;
        private String			m_Telephone3;
        private String			m_Fax;
        private String			m_Fax2;
        private String			m_Telex;
        private String			m_Email1;
        private String			m_Email2;
        private String			m_WWW;
        private String			m_Facebook;
        private String			m_Communicator1;
        private String			m_Communicator2;
        private String			m_Description;
		#endregion

		#region Konstruktory
		/// <summary>
		/// All strings start empty so that CompareTo, GetHashCode and ExportToXml have non-null
		/// values on a new instance.
		/// </summary>
		public CTeleITContact()
		{
			this.m_id				= CIdentifier.Empty;
			this.m_Name				= String.Empty;
			this.m_Telephone1		= String.Empty;
			this.m_Telephone2		= String.Empty;
			this.m_Telephone3		= String.Empty;
			this.m_Fax				= String.Empty;
			this.m_Fax2				= String.Empty;
			this.m_Telex			= String.Empty;
			this.m_Email1			= String.Empty;
			this.m_Email2			= String.Empty;
			this.m_WWW				= String.Empty;
			this.m_Communicator1	= String.Empty;
			this.m_Communicator2	= String.Empty;
			this.m_Description		= String.Empty;
			this.m_Facebook         = String.Empty;
		}

		/// <summary>
		/// Relies on CopyFrom; a null source copies nothing, leaving the string fields null and
		/// m_id null, so GetHashCode would then throw.
		/// </summary>
		public CTeleITContact(ITeleITContact source)
		{
			this.CopyFrom(source);
		}
		#endregion

        #region Operators

        /// <summary>
        /// Object.Equals treats two nulls as equal and one null as unequal, and otherwise calls the
        /// Equals override, which compares fields.
        /// </summary>
        public static bool operator ==(CTeleITContact leftTeleIT, CTeleITContact rightTeleIT)
        {
            return Object.Equals(leftTeleIT, rightTeleIT);
        }

        /// <summary>
        /// Always the opposite of ==.
        /// </summary>
        public static bool operator !=(CTeleITContact leftTeleIT, CTeleITContact rightTeleIT)
        {
            return !Object.Equals(leftTeleIT, rightTeleIT);
        }
        #endregion // Operators

        #region Properties
        //+---------------------------------------------------------------------+
		//¦ Identyfikator wpisu kontaktu                                        ¦
		//+---------------------------------------------------------------------+
		public IIdentifier Id 
		{
			// May return null if Id was set to null, which ExportToXml does not expect when it
			// reads GuidId.
			get { return this.m_id; }
			set 
			{
				// Null is stored as null; any other identifier is wrapped in a new CIdentifier.
				if (value == null)
					this.m_id = null;
				else
					this.m_id = new CIdentifier(value);
			}
		}
		//+---------------------------------------------------------------------+
		//¦ Identyfikator typu kontaktu                                         ¦
		//+---------------------------------------------------------------------+
		[Browsable(false)]
		public ContactDetailType Type { get { return m_type; } protected set { m_type = value; } }

		//+---------------------------------------------------------------------+
		//¦ Nazwa kontaktu                                                      ¦
		//+---------------------------------------------------------------------+
        [DisplayName("Nazwa kontaktu")]
		public String Name  { get { return this.m_Name; } set { this.m_Name = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer telefonu komórkowego                                          ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Telefon 1")]
        [PersonalDataDisclosure(Sort=17, Name="Telefon")]
        public String Telephone1  { get { return this.m_Telephone1; } set { this.m_Telephone1 = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer telefonu stacjonarnego                                        ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Telefon 2")]
        public String Telephone2  { get { return this.m_Telephone2; } set { this.m_Telephone2 = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer 3 telefonu                                                    ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Telefon 3")]
        public String Telephone3  { get { return this.m_Telephone3; } set { this.m_Telephone3 = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer faksu                                                         ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Faks")]
        public String Fax  { get { return this.m_Fax; } set { this.m_Fax = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer faksu 2                                                       ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Faks2")]
        public String Fax2 { get { return this.m_Fax2; } set { this.m_Fax2 = value; } }

        //+---------------------------------------------------------------------+
        //¦ Numer Telexu                                                        ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Telex")]
        public String Telex  { get { return this.m_Telex; } set { this.m_Telex = value; } }

		//+---------------------------------------------------------------------+
		//¦ Adres @mail primary                                                 ¦
		//+---------------------------------------------------------------------+
        [DisplayName("e-mail 1")]
        [PersonalDataDisclosure(Sort=18, Name="e-mail")]
		public String Email1   { get { return this.m_Email1; } set { this.m_Email1 = value; } }

		//+---------------------------------------------------------------------+
		//¦ Adres @mail secondary                                               ¦
		//+---------------------------------------------------------------------+
        [DisplayName("e-mail 2")]
		public String Email2   { get { return this.m_Email2; } set { this.m_Email2 = value; } }

		//+---------------------------------------------------------------------+
		//¦ Adres WWW                                                           ¦
		//+---------------------------------------------------------------------+
        [DisplayName("Strona WWW")]
		public String WWW      { get { return this.m_WWW; } set { this.m_WWW = value; } }

        //+---------------------------------------------------------------------+
        //¦ Facebook                                                            ¦
        //+---------------------------------------------------------------------+
        [DisplayName("Facebook")]
        public String Facebook { get { return this.m_Facebook; } set { this.m_Facebook = value; } }

		//+---------------------------------------------------------------------+
		//¦ Nazwy kontaktu w komunikatorze 1                                    ¦
		//+---------------------------------------------------------------------+
        [DisplayName("Nazwa kontaktu w komunikatorze 1")]
		public String Communicator1 { get { return this.m_Communicator1; } set { this.m_Communicator1 = value; } }

		//+---------------------------------------------------------------------+
		//¦ Nazwy kontaktu w komunikatorze 2                                    ¦
		//+---------------------------------------------------------------------+
        [DisplayName("Nazwa kontaktu w komunikatorze 2")]
		public String Communicator2 { get { return this.m_Communicator2; } set { this.m_Communicator2 = value; } }

		//+---------------------------------------------------------------------+
		//¦ Zakres odpowiedzialnosci i opis                                     ¦
		//+---------------------------------------------------------------------+
        [DisplayName("Opis")]
		public String Description { get { return this.m_Description; } set { this.m_Description= value; } }
		#endregion

		#region IContactElement Members

		/// <summary>
		/// Ignores any source that is not an ITeleITContact, null included, and keeps the current
		/// values.
		/// </summary>
		public void CopyFrom(object source)
		{
			ITeleITContact c	= source as ITeleITContact;

			if (c != null)
			{
				// Goes through the Id setter, so the new CIdentifier made here is wrapped again
				// before it is stored.
				this.Id				= new CIdentifier(c.Id);
				// Unlike the Id line, the remaining lines write the backing fields directly and
				// skip the property setters.
				this.m_type			= c.Type;

				this.m_Name			= c.Name;

				this.m_Telephone1	= c.Telephone1;
				this.m_Telephone2	= c.Telephone2;
                this.m_Telephone3	= c.Telephone3;
				this.m_Fax			= c.Fax;
				this.m_Fax2			= c.Fax2;
				this.m_Telex		= c.Telex;
				this.m_Email1		= c.Email1;
				this.m_Email2		= c.Email2;
				this.m_WWW			= c.WWW;
				this.m_Communicator1= c.Communicator1;
				this.m_Communicator2= c.Communicator2;
				this.m_Description	= c.Description;
                this.m_Facebook     = c.Facebook;
			}
		}
		#endregion

        #region IComparable Members
        /// <summary>
        /// Excluded from COM, so ordering is available only to .NET callers.
        /// </summary>
        [ComVisible(false)]
        public int CompareTo(object obj)
        {
            // Works against the interface, so any ITeleITContact implementation can be compared
            // with this one.
            ITeleITContact teleIT = obj as ITeleITContact;
            Int32 result = 0;

            if (teleIT != null)
            { 
                // The first differing field decides the order, in this sequence: name, three
                // phones, two faxes, telex, two e-mails, WWW, two messenger names, description and
                // Facebook. For example, equal names with Telephone1 "100" and "200" return a
                // negative value here without looking at later fields.
                if((result = String.Compare(this.m_Name, teleIT.Name)) != 0)
                    return result;

                if((result = String.Compare(this.m_Telephone1, teleIT.Telephone1)) != 0)
                    return result;

                if((result = String.Compare(this.m_Telephone2, teleIT.Telephone2)) != 0)
                    return result;

                if((result = String.Compare(this.m_Telephone3, teleIT.Telephone3)) != 0)
                    return result;

                if((result = String.Compare(this.m_Fax, teleIT.Fax)) != 0)
                    return result;

                if((result = String.Compare(this.m_Fax2, teleIT.Fax2)) != 0)
                    return result;

                if((result = String.Compare(this.m_Telex, teleIT.Telex)) != 0)
                    return result;

                if((result = String.Compare(this.m_Email1, teleIT.Email1)) != 0)
                    return result;

                if((result = String.Compare(this.m_Email2, teleIT.Email2)) != 0)
                    return result;

                if((result = String.Compare(this.m_WWW, teleIT.WWW)) != 0)
                    return result;

                if((result = String.Compare(this.m_Communicator1, teleIT.Communicator1)) != 0)
                    return result;

                if((result = String.Compare(this.m_Communicator2, teleIT.Communicator2)) != 0)
                    return result;

                if((result = String.Compare(this.m_Description, teleIT.Description)) != 0)
                    return result;

                if((result = String.Compare(this.m_Facebook, teleIT.Facebook)) != 0)
                    return result;

                // Zero here means every compared string matched; the identifier and the detail
                // type play no part.
                return result;
            }
            // Null, or an object that is not a contact of this kind, makes this instance sort
            // after it.
            return 1;
        }
        #endregion
        #region Object Members

        /// <summary>
        /// Displays only the contact name, which can be null after copying from such a source.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Two contacts are equal when CompareTo returns 0, so entries with different Ids but the
        /// same text count as the same contact.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITeleITContact cObj = obj as ITeleITContact;

            if (cObj != null)
            {
                if (this.CompareTo(cObj)==0)
                    return true;
                
                return false;
            }
            
            // Anything that is not an ITeleITContact falls back to reference equality.
            return base.Equals (obj);
        }

        /// <summary>
        /// Combines the string fields' own hash codes with XOR. Every field used must be non-null,
        /// or GetHashCode on it throws.
        /// </summary>
        public override int GetHashCode()
        {
            return this.m_Name.GetHashCode()
                ^ this.m_Telephone1.GetHashCode()
                ^ this.m_Telephone2.GetHashCode()
                ^ this.m_Telephone1.GetHashCode()
                ^ this.m_Fax.GetHashCode()
                ^ this.m_Fax2.GetHashCode()
                ^ this.m_Telex.GetHashCode()
                ^ this.m_Email1.GetHashCode()
                ^ this.m_Email2.GetHashCode()
                ^ this.m_WWW.GetHashCode()
                ^ this.m_Communicator1.GetHashCode()
                ^ this.m_Communicator2.GetHashCode()
                ^ this.m_Description.GetHashCode()
                ^ this.m_Facebook.GetHashCode();
        }

        #endregion

        #region IXmlTransport implementation
        /// <summary>
        /// Pobranie obiektu ze strumienia danych XML
        /// </summary>
        /// <param name="reader">Strumień wejściowy</param>
        /// <param name="options">Obiekt określajacy opcje transportu</param>
        public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
        {
            // Refuses a null reader, or one that is Closed, in Error or at EndOfFile, and returns
            // the validator's error result without reading.
            CResult result	= EVRIVIKParamsValidator.Validate("ImportFromXml", new CParamValidator("reader", reader, (reader==null) ? false : (reader.ReadState==ReadState.Closed || reader.ReadState==ReadState.Error || reader.ReadState==ReadState.EndOfFile) == false));
            if (result.Error)
                return result;

            try
            {
                // Keeps reading until the stream ends, so matching elements anywhere after the
                // start position overwrite fields of this object.
                while(reader.Read())
                {
                    if (reader.NodeType==XmlNodeType.Element)
                    {
                        // Matching is done on the lowercased element name, so any casing of a
                        // known tag works and unknown tags are ignored.
                        switch (reader.Name.ToLower())
                        {
                            // A missing or empty identifier raises ContactNotFoundException, which
                            // the catch below records in the result; values read earlier stay set.
                            case "id":				this.m_id	= XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
                                                    if (CIdentifier.IsNullOrEmpty(this.m_id))
                                                        throw new ContactNotFoundException(CIdentifier.Empty);
                                                    break;
                            case "communicator1":	this.m_Communicator1= reader.ReadString();		break;
                            case "communicator2":	this.m_Communicator2= reader.ReadString();		break;
                            case "description":		this.m_Description	= reader.ReadString();		break;
                            case "email1":			this.m_Email1		= reader.ReadString();		break;
                            case "email2":			this.m_Email2		= reader.ReadString();		break;
                            case "fax":				this.m_Fax			= reader.ReadString();		break;
                            case "fax2":			this.m_Fax2			= reader.ReadString();		break;
                            case "telex":			this.m_Telex		= reader.ReadString();		break;
                            case "name":			this.m_Name			= reader.ReadString();		break;
                            case "telephone1":		this.m_Telephone1	= reader.ReadString();		break;
                            case "telephone2":		this.m_Telephone2	= reader.ReadString();		break;
                            case "telephone3":		this.m_Telephone3	= reader.ReadString();		break;
                            // The detail type is parsed from its enum name; text that is not a
                            // ContactDetailType name makes Enum.Parse throw into the catch.
                            case "detailtype":		this.m_type			= (ContactDetailType)Enum.Parse(typeof(ContactDetailType), reader.ReadString()); break;
                            case "www":				this.m_WWW			= reader.ReadString();		break;
                            case "facebook":        this.m_Facebook     = reader.ReadString();      break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Stops the import at the first exception and records it. The object may be left
                // partly filled.
                result.Add(e);
            }

            return result;

        }

        /// <summary>
        /// Zapis obiektu do strumienia XML
        /// </summary>
        /// <param name="writer">Strumień docelowy</param>
        /// <param name="tagName">Nazwa węzła tworzonego elementu</param>
        /// <param name="options">Obiekt określajacy opcje transportu</param>
        public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
        {
            // Requires a non-null writer that is neither in the Error state nor Closed.
            CResult result	= EVRIVIKParamsValidator.Validate("ExportToXml", new CParamValidator("writer", writer, (writer == null) ? false : (writer.WriteState == WriteState.Error || writer.WriteState == WriteState.Closed)==false));
            if (result.Error)
                return result;

            try 
            {
                writer.WriteStartElement(tagName);
                // Writes the runtime type's full name as an attribute of the wrapper element.
                writer.WriteAttributeString("type", GetType().FullName);

                // Reads this.Id.GuidId and writes a fresh CIdentifier built from it; a null Id
                // throws here, and the catch records that in the result.
                XmlTransportHelper.ExportElementSimple( writer, "Id",			new CIdentifier(this.Id.GuidId),	options);
                XmlTransportHelper.ExportElementSimple( writer, "Communicator1",this.Communicator1,					options);
                XmlTransportHelper.ExportElementSimple( writer, "Communicator2",this.Communicator2,					options);
                XmlTransportHelper.ExportElementSimple( writer, "Description",	this.Description,					options);
                XmlTransportHelper.ExportElementSimple( writer, "Email1",		this.Email1,						options);
                XmlTransportHelper.ExportElementSimple( writer, "Email2",		this.Email2,						options);
                XmlTransportHelper.ExportElementSimple( writer, "Fax",			this.Fax,							options);
                XmlTransportHelper.ExportElementSimple( writer, "Fax2",         this.Fax2,							options);
                XmlTransportHelper.ExportElementSimple( writer, "Telex",        this.Telex,							options);
                XmlTransportHelper.ExportElementSimple( writer, "Name",			this.Name,							options);
                XmlTransportHelper.ExportElementSimple( writer, "Telephone1",   this.Telephone1,					options);
                XmlTransportHelper.ExportElementSimple( writer, "Telephone2",   this.Telephone2,					options);
                XmlTransportHelper.ExportElementSimple( writer, "Telephone3",   this.Telephone3,					options);
                XmlTransportHelper.ExportElementSimple( writer, "DetailType",   this.Type,							options);
                XmlTransportHelper.ExportElementSimple( writer, "WWW",          this.WWW,							options);
                XmlTransportHelper.ExportElementSimple( writer, "Facebook",     this.Facebook,                      options);

                // Closes the wrapper element; ImportFromXml picks fields up by name, so the order
                // of the child elements is free.
                writer.WriteEndElement();
            }
            catch (Exception e)
            {
                // Exceptions are added to the result and not rethrown, so callers learn of
                // failures only by checking it.
                result.Add(e);
            }
			
            return result;

		}

        #endregion

        #region IObsoleted Members

        /// <summary>
        /// Kept only for its interface: reading always gives None | NoRefTags, and any value that
        /// is set is dropped.
        /// </summary>
        [Obsolete("Zaniechano uzycia referencji")]
        [ObsoleteFrom("12.0.36.0")]
        public XmlExImRefOptions RefOptions
        {
            get
            {
                return XmlExImRefOptions.None | XmlExImRefOptions.NoRefTags;
            }
            set
            {
            }
        }
        #endregion

    }
}
