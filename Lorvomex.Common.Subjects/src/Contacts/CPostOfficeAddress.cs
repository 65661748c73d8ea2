/*
 * Holds one postal address as a contact detail, with the same field-by-field logic reused for
 * copying, ordering, equality, hashing and XML transfer. The default constructor sets every string
 * field to empty so that CompareTo, GetHashCode and ExportToXml find non-null values, while the
 * copy constructor takes its values from another IPostOfficeAddress through CopyFrom. Equals and
 * the == and != operators all go through CompareTo, so two instances count as equal exactly when
 * every compared string field matches. ImportFromXml and ExportToXml use the same element names,
 * matched without regard to case on import, so a written address can be read back.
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
    /// Implementacja kontaktu jako adresu pocztowego
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.CPostOfficeAddress.20.0")]
    [TypeConverter(typeof(AllTypeConverter))]
    public class CPostOfficeAddress : IPostOfficeAddress, IContactDetail, IComparable
    {
        /// <summary>
        /// Backing fields for the properties. The string fields start empty in the default
        /// constructor, but the copy constructor leaves them null if its source is not an
        /// IPostOfficeAddress.
        /// </summary>
        private CIdentifier		id;
        /// <summary>
        /// Set by the initializer rather than by a constructor, so it keeps PostOfficeAddress even
        /// when CopyFrom copies nothing.
        /// </summary>
        private ContactDetailType type = ContactDetailType.PostOfficeAddress;
        private String	        addressname;
        private String			province;
        private String	        country;
        private String	        place;
        private String	        street;
        private String	        houseno;
        private String	        apartmentno;
        private String	        commune;
        private String	        district;
        private String	        postCode;
        private String	        postOffice;
        private String			postOfficeBox;
        /// <summary>
        /// Not set by the default constructor, so it stays null until it is assigned, copied or
        /// imported.
        /// </summary>
        private IIdentifier     countryElementId;

        /// <summary>
        /// Empty strings rather than null keep GetHashCode from throwing and give CompareTo empty
        /// values to compare on a new instance.
        /// </summary>
        public CPostOfficeAddress() : base()
        {
            this.id				= CIdentifier.Empty;
            this.addressname	= String.Empty;
            this.province		= String.Empty;
            this.country		= String.Empty;
            this.place			= String.Empty;
            this.street			= String.Empty;
            this.houseno		= String.Empty;
            this.apartmentno	= String.Empty;
            this.commune		= String.Empty;
            this.district		= String.Empty;
            this.postCode		= String.Empty;
            this.postOffice		= String.Empty;
            this.postOfficeBox  = String.Empty;
        }

        /// <summary>
        /// Konstruktor implementowany po to, aby łatwiej tworzyć kopie kontaktu jednego rodzaju 
        /// tworząc kontakt w oparciu o inny znany.
        /// </summary>
        /// <param name="source">Źródło danych, na podstawie której przekopiowane będą wartości tego obiektu</param>
        public CPostOfficeAddress(IPostOfficeAddress source)
        {
            // Relies on CopyFrom; a null source, or one of another type, copies nothing and leaves
            // the string fields null.
            this.CopyFrom(source);
        }

        /// <summary>
        /// Operator sprawdzenia równości
        /// </summary>
        public static bool operator ==(CPostOfficeAddress leftPoa, CPostOfficeAddress rightPoa)
        {
            // Object.Equals returns true for two nulls and false when only one side is null;
            // otherwise it calls the Equals override below, which compares field by field.
            return Object.Equals(leftPoa, rightPoa);
        }

        /// <summary>
        /// Operator sprawdzenia nierówności
        /// </summary>
        public static bool operator !=(CPostOfficeAddress leftPoa, CPostOfficeAddress rightPoa)
        {
            // Defined as the exact negation of ==, so both operators always agree.
            return !Object.Equals(leftPoa, rightPoa);
        }

        #region Properties

        /// <summary>
        /// Identyfikator kontaktu
        /// </summary>
        [DisplayName("Id")]
        public IIdentifier Id 
        { 
            // Returns the stored field itself, which is null after Id has been set to null.
            get { return this.id; }
            set 
            { 
                // Null is stored as given; any other value is wrapped in a new CIdentifier built
                // from it, so the field always has the concrete CIdentifier type.
                if (value==null)
                    this.id = null;
                else
                    this.id = new CIdentifier(value);
            }
        }

        /// <summary>
        /// Rodzaj kontaktu
        /// </summary>
        [Browsable(false)]
        public ContactDetailType Type 
        { 
            get { return this.type; } 
            // The setter is protected, but CopyFrom can still take the type from its source
            // through it.
            protected set { this.type = value; }
        }

        /// <summary>
        /// Nazwa adresu
        /// </summary>
        [DisplayName("Nazwa adresu")]
        public String AddressName 
        { 
            get { return this.addressname; } 
            set { this.addressname = value; }
        }

        /// <summary>
        /// Województwo
        /// </summary>
        [DisplayName("Województwo")]
        [PersonalDataDisclosure(Sort=14, Name="Województwo")]
        public String Province 
        { 
            get { return this.province; } 
            set { this.province = value; } 
        }

        /// <summary>
        /// Kraj
        /// </summary>
        [DisplayName("Kraj")]
        [PersonalDataDisclosure(Sort=15, Name="Kraj")]
        public String Country 
        { 
            get { return this.country; } 
            set { this.country = value; }
        }

        /// <summary>
        /// Element określajacy kraj do którego należy adres
        /// </summary>
        [Browsable(false)]
        public IIdentifier CountryElementId 
        { 
            // Stored as the IIdentifier it is given, without the CIdentifier wrapping that the Id
            // setter applies.
            get { return this.countryElementId; } 
            set { this.countryElementId = value; }
        }

        /// <summary>
        /// Miejscowość
        /// </summary>
        [DisplayName("Miejscowość")]
        [PersonalDataDisclosure(Sort=13, Name="Miejscowość")]
        public String Place 
        { 
            get { return this.place; } 
            set { this.place = value; }
        }

        /// <summary>
        /// Ulica
        /// </summary>
        [DisplayName("Ulica")]
        [PersonalDataDisclosure(Sort=6, Name="Ulica")]
        public String Street 
        { 
            get { return this.street; } 
            set { this.street = value; }
        }

        /// <summary>
        /// Numer domu
        /// </summary>
        [DisplayName("Nr domu")]
        [PersonalDataDisclosure(Sort=7, Name="Nr domu")]
        public String HouseNo 
        { 
            get { return this.houseno; } 
            set { this.houseno = value; }
        }

        /// <summary>
        /// Numer lokalu
        /// </summary>
        [DisplayName("Nr lokalu")]
        [PersonalDataDisclosure(Sort=8, Name="Nr lokalu")]
        public String ApartmentNo 
        { 
            get { return this.apartmentno; } 
            set { this.apartmentno = value; }
        }

        /// <summary>
        /// Gmina
        /// </summary>
        [DisplayName("Gmina")]
        [PersonalDataDisclosure(Sort=9, Name="Gmina")]
        public String Commune 
        { 
            get { return this.commune; } 
            set { this.commune = value; }
        }

        /// <summary>
        /// Powiat
        /// </summary>
        [DisplayName("Powiat")]
        [PersonalDataDisclosure(Sort=10, Name="Powiat")]
        public String District 
        { 
            get { return this.district; } 
            set { this.district = value; }
        }

        /// <summary>
        /// Kod pocztowy
        /// </summary>
        [DisplayName("Kod pocztowy")]
        [PersonalDataDisclosure(Sort=11, Name="Kod pocztowy")]
        public String PostCode 
        { 
            get { return this.postCode; }
            set { this.postCode = value; }
        }

        /// <summary>
        /// Name of the post office serving the address; it is compared right after PostCode in
        /// CompareTo.
        /// </summary>
        [DisplayName("Urząd pocztowy")]
        [PersonalDataDisclosure(Sort=12, Name="Urząd pocztowy")]
        public String PostOffice 
        { 
            get { return this.postOffice; } 
            set { this.postOffice = value; }
        }

        /// <summary>
        /// Skrytka
        /// </summary>
        [DisplayName("Skrytka")]
        [PersonalDataDisclosure(Sort=16, Name="Skrytka")]
        public String PostOfficeBox 
        { 
            get { return this.postOfficeBox;} 
            set { this.postOfficeBox = value; }
        }
        #endregion

        #region IContact Members

        /// <summary>
        /// Accepts any object but acts only on an IPostOfficeAddress; for anything else, null
        /// included, it silently leaves the current values unchanged.
        /// </summary>
        public void CopyFrom(object source)
        {
            IPostOfficeAddress poa = source as IPostOfficeAddress;

            if (poa != null)
            {
                // The source identifier goes into a new CIdentifier, and the Id setter then wraps
                // it once more.
                this.Id				= new CIdentifier(poa.Id);
                // Copies the detail type too, so a copy takes on whatever type its source reports.
                this.Type			= poa.Type;
                this.AddressName	= poa.AddressName;
                this.Province		= poa.Province;
                this.Country		= poa.Country;
                // The country element identifier is assigned directly, so the copy and the source
                // refer to the same identifier object.
                this.CountryElementId= poa.CountryElementId;
                this.Place			= poa.Place;
                this.Street			= poa.Street;
                this.HouseNo		= poa.HouseNo;
                this.ApartmentNo	= poa.ApartmentNo;
                this.Commune		= poa.Commune;
                this.District		= poa.District;
                this.PostCode		= poa.PostCode;
                this.PostOffice		= poa.PostOffice;
                this.PostOfficeBox  = poa.PostOfficeBox;
            }
        }	
	
        #endregion

        #region IComparable Members

        /// <summary>
        /// Hidden from COM, so COM clients order addresses only through their own code.
        /// </summary>
        [ComVisible(false)]
        public int CompareTo(object obj)
        {
            // Any object implementing IPostOfficeAddress can be compared, not only
            // CPostOfficeAddress.
            IPostOfficeAddress poa	= obj as IPostOfficeAddress;
            Int32 result			= 0;

            if (poa != null)
            { 
                // Fields are compared in a fixed order: name, country, province, district,
                // commune, place, post code, post office, street, house number, apartment number
                // and box. The first difference decides the result. For example, two addresses
                // both named "Dom" with countries "A" and "B" return a negative value at the
                // Country step, and no later field is looked at.
                if ((result = String.Compare(this.AddressName, poa.AddressName))!= 0)
                    return result;

                if ((result = String.Compare(this.Country, poa.Country))!= 0)
                    return result;

                if ((result = String.Compare(this.Province, poa.Province))!= 0)
                    return result;

                if ((result = String.Compare(this.District, poa.District))!= 0)
                    return result;

                if ((result = String.Compare(this.Commune, poa.Commune))!= 0)
                    return result;

                if ((result = String.Compare(this.Place, poa.Place))!= 0)
                    return result;

                if ((result = String.Compare(this.PostCode, poa.PostCode))!= 0)
                    return result;

                if ((result = String.Compare(this.PostOffice, poa.PostOffice))!= 0)
                    return result;

                if ((result = String.Compare(this.Street, poa.Street))!= 0)
                    return result;

                if ((result = String.Compare(this.HouseNo, poa.HouseNo))!= 0)
                    return result;

                if ((result = String.Compare(this.ApartmentNo, poa.ApartmentNo))!= 0)
                    return result;

                if ((result = String.Compare(this.PostOfficeBox, poa.PostOfficeBox))!= 0)
                    return result;

                // Reached only when all twelve strings compare equal, so result is 0 here. Neither
                // Id nor CountryElementId takes part.
                return result;
            }
            // A null argument, or one that is not an address, sorts this instance after it.
            return 1;
        }

        #endregion

        #region Object Members

        /// <summary>
        /// Shows only the address name, so two different addresses with the same name look the same
        /// in any list.
        /// </summary>
        public override string ToString()
        {
            return this.AddressName;
        }

        public override bool Equals(object obj)
        {
            IPostOfficeAddress address = obj as IPostOfficeAddress;

            if (address != null)
            {
                // Equality is defined by CompareTo returning 0, so identifiers are ignored: two
                // records with different Ids but identical text fields are equal.
                if (this.CompareTo(address) == 0)
                    return true;
                
                return false;
            }
            
            // For objects that are not addresses, this falls back to the reference comparison of
            // Object.Equals.
            return base.Equals (obj);
        }

        /// <summary>
        /// XOR does not depend on order, so swapping values between two fields keeps the hash. For
        /// example, Street "A" with HouseNo "B" hashes the same as Street "B" with HouseNo "A".
        /// </summary>
        public override int GetHashCode()
        {
            // The hash combines the address fields compared by CompareTo with XOR. Each component
            // must be non-null when this is called.
            int result = this.AddressName.GetHashCode() 
                ^  this.ApartmentNo.GetHashCode() 
                ^  this.Commune.GetHashCode() 
                ^  this.Country.GetHashCode() 
                ^  this.District.GetHashCode() 
                ^  this.HouseNo.GetHashCode() 
                ^  this.Place.GetHashCode() 
                ^  this.PostCode.GetHashCode() 
                ^  this.PostOffice.GetHashCode() 
                ^  this.Province.GetHashCode() 
                ^  this.Street.GetHashCode() 
                ^  this.PostOfficeBox.GetHashCode();
            return result;
        }

        #endregion

        #region IXmlTransport Members
        /// <summary>
        /// Pobranie obiektu ze strumienia danych XML
        /// </summary>
        /// <param name="reader">Strumień wejściowy</param>
        /// <param name="options">Obiekt określajacy opcje transportu</param>
        public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
        {
            // The reader has to be non-null and not Closed, in Error or at EndOfFile; otherwise
            // the validator's error result is returned at once and nothing is read.
            CResult result	= EVRIVIKParamsValidator.Validate("ImportFromXml", new CParamValidator("reader", reader, (reader==null) ? false : (reader.ReadState==ReadState.Closed || reader.ReadState==ReadState.Error || reader.ReadState==ReadState.EndOfFile) == false));
            if (result.Error)
                return result;

            try
            {
                // Reads until the reader reports no more nodes, not just to the end of the current
                // element, so every recognised element after this point is applied to this object.
                while(reader.Read())
                {
                    if (reader.NodeType==XmlNodeType.Element)
                    {
                        // Names are lowercased before matching, so "PostCode" and "postcode" both
                        // reach the same case. Unrecognised element names are skipped.
                        switch (reader.Name.ToLower())
                        {
                            // An empty or missing identifier stops the import with
                            // ContactNotFoundException. The catch below turns that into an error
                            // in the result, and fields read before the Id element stay assigned.
                            case "id":				this.id	= XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
                                                    if (CIdentifier.IsNullOrEmpty(this.id))
                                                        throw new ContactNotFoundException(CIdentifier.Empty);
                                                    break;
                            case "addressname":		this.addressname = reader.ReadString();			break;
                            case "apartmentno":		this.apartmentno = reader.ReadString();			break;
                            case "commune":			this.commune = reader.ReadString();				break;
                            case "country":			this.country = reader.ReadString();				break;
                            case "countryelementid":this.countryElementId= XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options); break;
                            // The element is named "Distinct" on both import and export, so the
                            // two sides have to change together.
                            case "distinct":		this.district = reader.ReadString();			break;
                            case "houseno":			this.houseno = reader.ReadString();				break;
                            case "place":			this.place = reader.ReadString();				break;
                            case "postcode":		this.postCode = reader.ReadString();			break;
                            case "postoffice":		this.postOffice = reader.ReadString();			break;
                            case "province":		this.province = reader.ReadString();			break;
                            case "street":			this.street = reader.ReadString();				break;
                            // The text must be a ContactDetailType name; Enum.Parse throws on
                            // anything else, and that error goes into the result.
                            case "detailtype":		this.type = (ContactDetailType)Enum.Parse(typeof(ContactDetailType), reader.ReadString()); break;
                            case "postofficebox":	this.postOfficeBox = reader.ReadString();		break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are returned in the result rather than thrown, so callers must check it.
                // Fields already read are not rolled back.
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
            // The writer has to be non-null and not in the Error or Closed state before anything
            // is written.
            CResult result	= EVRIVIKParamsValidator.Validate("ExportToXml", new CParamValidator("writer", writer, (writer == null) ? false : (writer.WriteState == WriteState.Error || writer.WriteState == WriteState.Closed)==false));
            if (result.Error)
                return result;

            try 
            {
                writer.WriteStartElement(tagName);
                // Records the runtime type's full name in a type attribute next to the fields.
                writer.WriteAttributeString("type", GetType().FullName);

                // Writes a fresh identifier built from the Id's GuidId rather than the Id object
                // itself.
                XmlTransportHelper.ExportElementSimple( writer, "Id",				new CIdentifier(this.Id.GuidId),	options);
                XmlTransportHelper.ExportElementSimple( writer, "AddressName",      this.AddressName,    options);
                XmlTransportHelper.ExportElementSimple( writer, "ApartmentNo",      this.ApartmentNo,    options);
                XmlTransportHelper.ExportElementSimple( writer, "Commune",          this.Commune,        options);
                XmlTransportHelper.ExportElementSimple( writer, "Country",          this.Country,        options);
                XmlTransportHelper.ExportElementSimple( writer, "CountryElementId", this.CountryElementId, options);
                // This tag has to match the "distinct" case in ImportFromXml for District to be
                // read back.
                XmlTransportHelper.ExportElementSimple( writer, "Distinct",         this.District,       options);
                XmlTransportHelper.ExportElementSimple( writer, "HouseNo",          this.HouseNo,        options);
                XmlTransportHelper.ExportElementSimple( writer, "Place",            this.Place,          options);
                XmlTransportHelper.ExportElementSimple( writer, "PostCode",         this.PostCode,       options);
                XmlTransportHelper.ExportElementSimple( writer, "PostOffice",       this.PostOffice,     options);
                XmlTransportHelper.ExportElementSimple( writer, "Province",         this.Province,       options);
                XmlTransportHelper.ExportElementSimple( writer, "Street",           this.Street,         options);
                XmlTransportHelper.ExportElementSimple( writer, "DetailType",       this.Type,           options);
                XmlTransportHelper.ExportElementSimple( writer, "PostOfficeBox",	this.PostOfficeBox,  options);

                // Closes the element opened above; tags are written in this order but read back by
                // name, so their order does not matter on import.
                writer.WriteEndElement();
            }
            catch (Exception e)
            {
                // As with import, failures are collected into the result, not thrown to the
                // caller.
                result.Add(e);
            }
			
            return result;
		}

        #endregion

        #region IObsoleted Members

        /// <summary>
        /// The getter always reports the fixed None | NoRefTags flags, and the setter discards
        /// whatever it is given.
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
