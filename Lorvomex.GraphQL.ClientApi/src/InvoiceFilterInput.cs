/*
 * Holds an optional filter over invoice records as fifty separately settable fields and hands back
 * only the fields that have been assigned. Each property wraps its filter in a
 * QueryBuilderParameter over a per-field filter input type. Every setter stores that parameter in
 * a new InputPropertyInfo tagged with a fixed name, and the getter casts it back out.
 * GetPropertyValues, reachable only through IGraphQlInputObject, walks the fields in declaration
 * order and yields each one whose Name is non-null, which holds once its setter has run. And and
 * Or take collections of further InvoiceFilterInput objects, so filters nest to any depth. The
 * JsonConverter attributes send each property through QueryBuilderParameterConverter for its own
 * parameter type.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Collections.Generic;
using CommonOperationFilters = System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.InvoiceFilterInput>;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rekord faktury
    /// </summary>
    [Description("Rekord faktury")]
    public class InvoiceFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Each field pairs a name with a value that is stored without its generic type, which is
        /// why every getter has to cast. Name stays unset until the matching setter runs, and
        /// GetPropertyValues uses exactly that Name check to decide whether the field is yielded.
        /// The declared property type is the only thing tying a field to its filter type, so a
        /// field must only ever be written through its own property.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _number;
        private InputPropertyInfo _documentType;
        private InputPropertyInfo _mode;
        private InputPropertyInfo _dateOfIssue;
        private InputPropertyInfo _shortDateOfIssue;
        private InputPropertyInfo _destinationSystem;
        private InputPropertyInfo _fileName;
        private InputPropertyInfo _fileSize;
        private InputPropertyInfo _invoiceBound;
        private InputPropertyInfo _issuerName;
        private InputPropertyInfo _issuerNip;
        private InputPropertyInfo _recipientName;
        private InputPropertyInfo _recipientNip;
        private InputPropertyInfo _netValue;
        private InputPropertyInfo _vatValue;
        private InputPropertyInfo _grossValue;
        private InputPropertyInfo _ksefDate;
        private InputPropertyInfo _shortKsefDate;
        private InputPropertyInfo _ksefNumber;
        private InputPropertyInfo _kSeFSessionReferenceNumber;
        private InputPropertyInfo _kSeFElementReferenceNumber;
        private InputPropertyInfo _downloaded;
        private InputPropertyInfo _kSeFStatus;
        private InputPropertyInfo _kSeFStatusErrorDescription;
        private InputPropertyInfo _owner;
        private InputPropertyInfo _kSeFAuthUser;
        private InputPropertyInfo _invoicePostingStatus;
        private InputPropertyInfo _registrationNumber;
        private InputPropertyInfo _schemaVersion;
        private InputPropertyInfo _pageCount;
        private InputPropertyInfo _isDecreeAccepted;
        private InputPropertyInfo _attachmentsCount;
        private InputPropertyInfo _attachmentsSize;
        private InputPropertyInfo _currency;
        private InputPropertyInfo _xmlHash;
        private InputPropertyInfo _selfInvoicing;
        private InputPropertyInfo _attachmentShare;
        private InputPropertyInfo _invoiceTags;
        private InputPropertyInfo _contractorSettings;
        private InputPropertyInfo _permanentStorageDate;
        private InputPropertyInfo _thirdSubjectRole;
        private InputPropertyInfo _thirdSubjectOtherRoleDescription;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// And takes a collection of whole InvoiceFilterInput objects through the
        /// CommonOperationFilters alias, so a filter can hold further filters of the same shape to
        /// any depth, for example And containing two filters that each set Or. The converter is
        /// closed over that same collection type, matching the property type exactly.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CommonOperationFilters>))]
        public QueryBuilderParameter<CommonOperationFilters> And
        {
            // The cast back to the parameter type is a reference conversion, so a null assigned
            // through the setter comes back as null rather than throwing.
            get { return (QueryBuilderParameter<CommonOperationFilters>)_and.Value; }
            // The name is the lowercase "and", while every other field except Or uses its
            // PascalCase property name. GetPropertyValues hands this literal on unchanged, so
            // changing its casing changes the name yielded for this field.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        /// <summary>
        /// Or has the same shape as And, and both can be set at once: they then yield as two
        /// separate entries, And first. Nothing in this class combines, validates or reorders the
        /// members of either collection.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CommonOperationFilters>))]
        public QueryBuilderParameter<CommonOperationFilters> Or
        {
            get { return (QueryBuilderParameter<CommonOperationFilters>)_or.Value; }
            // Reassigning Or replaces the whole InputPropertyInfo, so only the last collection
            // assigned is kept and earlier ones are not merged into it.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
        {
            // CompanyId and Id share UuidOperationFilterInput but live in separate fields, so a
            // filter can constrain both at once and each is yielded on its own.
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value; }
            // Assigning null here still records the name "CompanyId", so the field counts as set
            // and is yielded with a null value. Nothing in this class clears a name once it has
            // been set.
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }

        /// <summary>
        /// Numer faktury
        /// </summary>
        [Description("Numer faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Number
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_number.Value; }
            // Like every setter in this class, this builds a fresh InputPropertyInfo rather than
            // updating the old one. Setting Number to one string filter and then to another
            // therefore leaves only the second.
            set { _number = new InputPropertyInfo { Name = "Number", Value = value }; }
        }

        /// <summary>
        /// Rodzaj faktury
        /// </summary>
        [Description("Rodzaj faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RodzajFakturyOperationFilterInput>))]
        public QueryBuilderParameter<RodzajFakturyOperationFilterInput> DocumentType
        {
            get { return (QueryBuilderParameter<RodzajFakturyOperationFilterInput>)_documentType.Value; }
            // The name literal repeats the property name by hand. Renaming the property leaves the
            // literal as it was, so the two must be edited together to stay alike.
            set { _documentType = new InputPropertyInfo { Name = "DocumentType", Value = value }; }
        }

        /// <summary>
        /// Tryb fakturowania: None/Online/Offline
        /// </summary>
        [Description("Tryb fakturowania: None/Online/Offline")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceModeOperationFilterInput>))]
        public QueryBuilderParameter<InvoiceModeOperationFilterInput> Mode
        {
            // The cast here always succeeds for values stored through this property, because the
            // setter accepts only the same InvoiceModeOperationFilterInput parameter type that the
            // getter casts to.
            get { return (QueryBuilderParameter<InvoiceModeOperationFilterInput>)_mode.Value; }
            set { _mode = new InputPropertyInfo { Name = "Mode", Value = value }; }
        }

        /// <summary>
        /// Data wystawienia
        /// </summary>
        [Description("Data wystawienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> DateOfIssue
        {
            // DateOfIssue filters with a full DateTimeOperationFilterInput, while ShortDateOfIssue
            // below uses DateOperationFilterInput. The class does not make them exclusive: setting
            // both yields both, with DateOfIssue first.
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_dateOfIssue.Value; }
            set { _dateOfIssue = new InputPropertyInfo { Name = "DateOfIssue", Value = value }; }
        }

        /// <summary>
        /// Skrócona data wystawienia
        /// </summary>
        [Description("Skrócona data wystawienia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateOperationFilterInput>))]
        public QueryBuilderParameter<DateOperationFilterInput> ShortDateOfIssue
        {
            get { return (QueryBuilderParameter<DateOperationFilterInput>)_shortDateOfIssue.Value; }
            // ShortDateOfIssue has its own field and its own check in GetPropertyValues, so
            // clearing or changing DateOfIssue has no effect on it.
            set { _shortDateOfIssue = new InputPropertyInfo { Name = "ShortDateOfIssue", Value = value }; }
        }

        /// <summary>
        /// System docelowy
        /// </summary>
        [Description("System docelowy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> DestinationSystem
        {
            // On every property in this class the converter's type argument repeats the property's
            // type argument, as StringOperationFilterInput does here. Keep them in step when
            // changing a field's filter type.
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_destinationSystem.Value; }
            set { _destinationSystem = new InputPropertyInfo { Name = "DestinationSystem", Value = value }; }
        }

        /// <summary>
        /// Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF
        /// </summary>
        [Description("Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> FileName
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_fileName.Value; }
            // FileName is filtered as a plain string; nothing here checks that it names an XML
            // file or has any particular extension.
            set { _fileName = new InputPropertyInfo { Name = "FileName", Value = value }; }
        }

        /// <summary>
        /// Rozmiar pliku XML w bajtach
        /// </summary>
        [Description("Rozmiar pliku XML w bajtach")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<LongOperationFilterInput>))]
        public QueryBuilderParameter<LongOperationFilterInput> FileSize
        {
            // FileSize and AttachmentsSize use LongOperationFilterInput, while PageCount and
            // AttachmentsCount use IntOperationFilterInput. Changing one of these types means
            // changing the attribute, the property type and the getter's cast together.
            get { return (QueryBuilderParameter<LongOperationFilterInput>)_fileSize.Value; }
            set { _fileSize = new InputPropertyInfo { Name = "FileSize", Value = value }; }
        }

        /// <summary>
        /// Rodzaj faktury powiązanej
        /// </summary>
        [Description("Rodzaj faktury powiązanej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceBoundOperationFilterInput>))]
        public QueryBuilderParameter<InvoiceBoundOperationFilterInput> InvoiceBound
        {
            get { return (QueryBuilderParameter<InvoiceBoundOperationFilterInput>)_invoiceBound.Value; }
            // InvoiceBound keeps its own filter type. Its position in GetPropertyValues, after
            // FileSize and before IssuerName, follows the field order and not the order of
            // assignment.
            set { _invoiceBound = new InputPropertyInfo { Name = "InvoiceBound", Value = value }; }
        }

        /// <summary>
        /// Nazwa sprzedawcy
        /// </summary>
        [Description("Nazwa sprzedawcy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> IssuerName
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_issuerName.Value; }
            set { _issuerName = new InputPropertyInfo { Name = "IssuerName", Value = value }; }
        }

        /// <summary>
        /// Numer NIP sprzedawcy
        /// </summary>
        [Description("Numer NIP sprzedawcy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> IssuerNip
        {
            // NIP numbers are filtered as strings through StringOperationFilterInput and not as
            // numbers, so any numeric comparison has to be expressed through the string filter.
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_issuerNip.Value; }
            set { _issuerNip = new InputPropertyInfo { Name = "IssuerNip", Value = value }; }
        }

        /// <summary>
        /// Nazwa nabywcy
        /// </summary>
        [Description("Nazwa nabywcy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> RecipientName
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_recipientName.Value; }
            set { _recipientName = new InputPropertyInfo { Name = "RecipientName", Value = value }; }
        }

        /// <summary>
        /// Numer NIP nabywcy
        /// </summary>
        [Description("Numer NIP nabywcy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> RecipientNip
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_recipientNip.Value; }
            // RecipientNip and IssuerNip are independent. Setting both to the same string filter
            // yields two entries and does not express "issuer equals recipient".
            set { _recipientNip = new InputPropertyInfo { Name = "RecipientNip", Value = value }; }
        }

        /// <summary>
        /// Wartość faktury netto
        /// </summary>
        [Description("Wartość faktury netto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DecimalOperationFilterInput>))]
        public QueryBuilderParameter<DecimalOperationFilterInput> NetValue
        {
            // NetValue, VatValue and GrossValue are three independent decimal filters. Nothing
            // here checks that gross equals net plus VAT, so NetValue above 100 together with
            // GrossValue below 50 is accepted as given, and both entries are yielded.
            get { return (QueryBuilderParameter<DecimalOperationFilterInput>)_netValue.Value; }
            set { _netValue = new InputPropertyInfo { Name = "NetValue", Value = value }; }
        }

        /// <summary>
        /// Wartość VAT faktury
        /// </summary>
        [Description("Wartość VAT faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DecimalOperationFilterInput>))]
        public QueryBuilderParameter<DecimalOperationFilterInput> VatValue
        {
            get { return (QueryBuilderParameter<DecimalOperationFilterInput>)_vatValue.Value; }
            set { _vatValue = new InputPropertyInfo { Name = "VatValue", Value = value }; }
        }

        /// <summary>
        /// Wartość faktury brutto
        /// </summary>
        [Description("Wartość faktury brutto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DecimalOperationFilterInput>))]
        public QueryBuilderParameter<DecimalOperationFilterInput> GrossValue
        {
            get { return (QueryBuilderParameter<DecimalOperationFilterInput>)_grossValue.Value; }
            // When all three value filters are set, GetPropertyValues yields them in the order
            // NetValue, VatValue, GrossValue, whatever order they were assigned in.
            set { _grossValue = new InputPropertyInfo { Name = "GrossValue", Value = value }; }
        }

        /// <summary>
        /// Data wysłania do KSeF
        /// </summary>
        [Description("Data wysłania do KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> KsefDate
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_ksefDate.Value; }
            // KsefDate pairs with ShortKsefDate in the same way DateOfIssue pairs with
            // ShortDateOfIssue: a full date-time filter here and a date-only filter there, both
            // allowed at once.
            set { _ksefDate = new InputPropertyInfo { Name = "KsefDate", Value = value }; }
        }

        /// <summary>
        /// Skrócona data wysłania do KSeF
        /// </summary>
        [Description("Skrócona data wysłania do KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateOperationFilterInput>))]
        public QueryBuilderParameter<DateOperationFilterInput> ShortKsefDate
        {
            get { return (QueryBuilderParameter<DateOperationFilterInput>)_shortKsefDate.Value; }
            set { _shortKsefDate = new InputPropertyInfo { Name = "ShortKsefDate", Value = value }; }
        }

        /// <summary>
        /// Numer nadany fakturze przez KSeF
        /// </summary>
        [Description("Numer nadany fakturze przez KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> KsefNumber
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_ksefNumber.Value; }
            // The name literal here is "KsefNumber", with a lowercase "sef", while the
            // reference-number and status fields below use "KSeF". These are different strings, so
            // making them one spelling would change the names yielded.
            set { _ksefNumber = new InputPropertyInfo { Name = "KsefNumber", Value = value }; }
        }

        /// <summary>
        /// Numer referencyjny sesji w KSeF podczas wysyłania faktury
        /// </summary>
        [Description("Numer referencyjny sesji w KSeF podczas wysyłania faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> KSeFSessionReferenceNumber
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_kSeFSessionReferenceNumber.Value; }
            // The session and element reference numbers are separate string filters. Setting one
            // does not constrain the other.
            set { _kSeFSessionReferenceNumber = new InputPropertyInfo { Name = "KSeFSessionReferenceNumber", Value = value }; }
        }

        /// <summary>
        /// Numer referencyjny elementu w KSeF podczas wysyłania faktury
        /// </summary>
        [Description("Numer referencyjny elementu w KSeF podczas wysyłania faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> KSeFElementReferenceNumber
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_kSeFElementReferenceNumber.Value; }
            set { _kSeFElementReferenceNumber = new InputPropertyInfo { Name = "KSeFElementReferenceNumber", Value = value }; }
        }

        /// <summary>
        /// Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF
        /// </summary>
        [Description("Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<NullableOfLorvomexSystemOperationFilterInput>))]
        public QueryBuilderParameter<NullableOfLorvomexSystemOperationFilterInput> Downloaded
        {
            // Downloaded takes the nullable variant of its filter type, as ThirdSubjectRole does,
            // whereas KSeFStatus, SchemaVersion and InvoicePostingStatus take non-nullable filter
            // types.
            get { return (QueryBuilderParameter<NullableOfLorvomexSystemOperationFilterInput>)_downloaded.Value; }
            set { _downloaded = new InputPropertyInfo { Name = "Downloaded", Value = value }; }
        }

        /// <summary>
        /// Status dokumentu w systemie KSeF
        /// </summary>
        [Description("Status dokumentu w systemie KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KSeFStatusOperationFilterInput>))]
        public QueryBuilderParameter<KSeFStatusOperationFilterInput> KSeFStatus
        {
            get { return (QueryBuilderParameter<KSeFStatusOperationFilterInput>)_kSeFStatus.Value; }
            // KSeFStatus and KSeFStatusErrorDescription are separate fields, so filtering on an
            // error text does not by itself restrict the status.
            set { _kSeFStatus = new InputPropertyInfo { Name = "KSeFStatus", Value = value }; }
        }

        /// <summary>
        /// Opis błędu nadany przez system KSeF, o ile wystąpił
        /// </summary>
        [Description("Opis błędu nadany przez system KSeF, o ile wystąpił")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> KSeFStatusErrorDescription
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_kSeFStatusErrorDescription.Value; }
            set { _kSeFStatusErrorDescription = new InputPropertyInfo { Name = "KSeFStatusErrorDescription", Value = value }; }
        }

        /// <summary>
        /// Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF
        /// </summary>
        [Description("Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Owner
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_owner.Value; }
            // Owner is filtered as a plain string; no check on its form happens here.
            set { _owner = new InputPropertyInfo { Name = "Owner", Value = value }; }
        }

        /// <summary>
        /// W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,
        /// zostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,
        /// o ile taki użytkownik istnieje
        /// </summary>
        [Description("W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,\r\nzostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,\r\no ile taki użytkownik istnieje")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> KSeFAuthUser
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_kSeFAuthUser.Value; }
            // The Description text carries the same three summary sentences joined with \r\n, so
            // the attribute and the summary have to be edited together to stay alike.
            set { _kSeFAuthUser = new InputPropertyInfo { Name = "KSeFAuthUser", Value = value }; }
        }

        /// <summary>
        /// Status dekretacji faktury.
        /// </summary>
        [Description("Status dekretacji faktury.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoicePostingStatusOperationFilterInput>))]
        public QueryBuilderParameter<InvoicePostingStatusOperationFilterInput> InvoicePostingStatus
        {
            get { return (QueryBuilderParameter<InvoicePostingStatusOperationFilterInput>)_invoicePostingStatus.Value; }
            // InvoicePostingStatus and IsDecreeAccepted are stored apart and yielded apart;
            // nothing in this class links the posting status to decree acceptance.
            set { _invoicePostingStatus = new InputPropertyInfo { Name = "InvoicePostingStatus", Value = value }; }
        }

        /// <summary>
        /// Numer ewidencyjny faktury.
        /// Otrzymywany po wysłaniu faktury do Systemu Lorvomex FK
        /// </summary>
        [Description("Numer ewidencyjny faktury.\r\nOtrzymywany po wysłaniu faktury do Systemu Lorvomex FK")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> RegistrationNumber
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_registrationNumber.Value; }
            // RegistrationNumber is a string filter like the others, and an unset value is not
            // yielded at all. There is no default value here.
            set { _registrationNumber = new InputPropertyInfo { Name = "RegistrationNumber", Value = value }; }
        }

        /// <summary>
        /// Wersja schematu faktury KSeF
        /// </summary>
        [Description("Wersja schematu faktury KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<KsefXsdVersionOperationFilterInput>))]
        public QueryBuilderParameter<KsefXsdVersionOperationFilterInput> SchemaVersion
        {
            get { return (QueryBuilderParameter<KsefXsdVersionOperationFilterInput>)_schemaVersion.Value; }
            // SchemaVersion uses its own version filter type rather than a string filter, so its
            // accepted values come from KsefXsdVersionOperationFilterInput.
            set { _schemaVersion = new InputPropertyInfo { Name = "SchemaVersion", Value = value }; }
        }

        /// <summary>
        /// Liczba stron faktury OCR, w pozostałych przypadkach: 1
        /// </summary>
        [Description("Liczba stron faktury OCR, w pozostałych przypadkach: 1")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<IntOperationFilterInput>))]
        public QueryBuilderParameter<IntOperationFilterInput> PageCount
        {
            get { return (QueryBuilderParameter<IntOperationFilterInput>)_pageCount.Value; }
            // The summary's value of 1 is not applied here. An unset PageCount is simply not
            // yielded, and a set one carries exactly the filter given.
            set { _pageCount = new InputPropertyInfo { Name = "PageCount", Value = value }; }
        }

        /// <summary>
        /// Czy dekret faktury jest zaakceptowany
        /// </summary>
        [Description("Czy dekret faktury jest zaakceptowany")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDecreeAccepted
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isDecreeAccepted.Value; }
            // IsDecreeAccepted and SelfInvoicing both use BooleanOperationFilterInput but keep
            // separate fields and separate name literals.
            set { _isDecreeAccepted = new InputPropertyInfo { Name = "IsDecreeAccepted", Value = value }; }
        }

        /// <summary>
        /// Liczba załączników podpiętych pod fakturę
        /// </summary>
        [Description("Liczba załączników podpiętych pod fakturę")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<IntOperationFilterInput>))]
        public QueryBuilderParameter<IntOperationFilterInput> AttachmentsCount
        {
            get { return (QueryBuilderParameter<IntOperationFilterInput>)_attachmentsCount.Value; }
            // AttachmentsCount and AttachmentsSize are independent, so a count filter of zero
            // alongside a size filter above zero is accepted as given.
            set { _attachmentsCount = new InputPropertyInfo { Name = "AttachmentsCount", Value = value }; }
        }

        /// <summary>
        /// Rozmiar załączników w bajtach
        /// </summary>
        [Description("Rozmiar załączników w bajtach")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<LongOperationFilterInput>))]
        public QueryBuilderParameter<LongOperationFilterInput> AttachmentsSize
        {
            get { return (QueryBuilderParameter<LongOperationFilterInput>)_attachmentsSize.Value; }
            set { _attachmentsSize = new InputPropertyInfo { Name = "AttachmentsSize", Value = value }; }
        }

        /// <summary>
        /// Skrót waluty
        /// </summary>
        [Description("Skrót waluty")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Currency
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_currency.Value; }
            // Currency is filtered as a free string; no list of currency codes is checked here.
            set { _currency = new InputPropertyInfo { Name = "Currency", Value = value }; }
        }

        /// <summary>
        /// Hash pliku XML wyliczany dla faktury
        /// </summary>
        [Description("Hash pliku XML wyliczany dla faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> XmlHash
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_xmlHash.Value; }
            // XmlHash only filters on a stored hash string. No hash is computed or checked in this
            // class.
            set { _xmlHash = new InputPropertyInfo { Name = "XmlHash", Value = value }; }
        }

        /// <summary>
        /// Samofakturowanie
        /// </summary>
        [Description("Samofakturowanie")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> SelfInvoicing
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_selfInvoicing.Value; }
            set { _selfInvoicing = new InputPropertyInfo { Name = "SelfInvoicing", Value = value }; }
        }

        /// <summary>
        /// Dane udostępnienia załącznika
        /// </summary>
        [Description("Dane udostępnienia załącznika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AttachmentShareFilterInput>))]
        public QueryBuilderParameter<AttachmentShareFilterInput> AttachmentShare
        {
            get { return (QueryBuilderParameter<AttachmentShareFilterInput>)_attachmentShare.Value; }
            // AttachmentShare takes a nested object filter, AttachmentShareFilterInput, rather
            // than a single-value operation filter, so conditions on the share are built inside
            // that object.
            set { _attachmentShare = new InputPropertyInfo { Name = "AttachmentShare", Value = value }; }
        }

        /// <summary>
        /// Lista tagów przypisanych do faktury
        /// </summary>
        [Description("Lista tagów przypisanych do faktury")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfInvoiceTagsFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfInvoiceTagsFilterInput> InvoiceTags
        {
            get { return (QueryBuilderParameter<ListFilterInputTypeOfInvoiceTagsFilterInput>)_invoiceTags.Value; }
            // InvoiceTags takes a list filter type wrapping InvoiceTagsFilterInput, so conditions
            // over the tag list are set on that wrapper rather than here.
            set { _invoiceTags = new InputPropertyInfo { Name = "InvoiceTags", Value = value }; }
        }

        /// <summary>
        /// Ustawienia kontrahentów powiązanych z fakturą
        /// </summary>
        [Description("Ustawienia kontrahentów powiązanych z fakturą")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorSettingsFilterInput>))]
        public QueryBuilderParameter<ContractorSettingsFilterInput> ContractorSettings
        {
            get { return (QueryBuilderParameter<ContractorSettingsFilterInput>)_contractorSettings.Value; }
            // ContractorSettings is another nested object filter. Like every field, it is yielded
            // as one entry, however many conditions it holds.
            set { _contractorSettings = new InputPropertyInfo { Name = "ContractorSettings", Value = value }; }
        }

        /// <summary>
        /// Unlike most of its neighbours, this property and the two after it carry no summary or
        /// Description attribute, so nothing describing them can be read through
        /// System.ComponentModel.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> PermanentStorageDate
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_permanentStorageDate.Value; }
            // PermanentStorageDate reuses DateTimeOperationFilterInput, the same filter type as
            // DateOfIssue, KsefDate, CreatedAt and ModifiedAt.
            set { _permanentStorageDate = new InputPropertyInfo { Name = "PermanentStorageDate", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<NullableOfThirdSubjectRolesEnumOperationFilterInput>))]
        public QueryBuilderParameter<NullableOfThirdSubjectRolesEnumOperationFilterInput> ThirdSubjectRole
        {
            get { return (QueryBuilderParameter<NullableOfThirdSubjectRolesEnumOperationFilterInput>)_thirdSubjectRole.Value; }
            // ThirdSubjectRole uses the nullable variant of its enum filter, as Downloaded does.
            set { _thirdSubjectRole = new InputPropertyInfo { Name = "ThirdSubjectRole", Value = value }; }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ThirdSubjectOtherRoleDescription
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_thirdSubjectOtherRoleDescription.Value; }
            // ThirdSubjectOtherRoleDescription is a separate string filter and is not tied to
            // ThirdSubjectRole in this class; either may be set without the other.
            set { _thirdSubjectOtherRoleDescription = new InputPropertyInfo { Name = "ThirdSubjectOtherRoleDescription", Value = value }; }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            // Id is yielded near the end, after the invoice fields and before the audit fields
            // CreatedAt, CreatedBy, ModifiedAt and ModifiedBy.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; }
            // CreatedAt and ModifiedAt are independent date-time filters, so a range on one does
            // not restrict the other.
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value; }
            // CreatedBy and ModifiedBy are plain string filters, with no check on their form here.
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; }
            // ModifiedAt is the next-to-last field yielded by GetPropertyValues.
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value; }
            // ModifiedBy is the last field, and the last check in GetPropertyValues. A new field
            // added after it needs both a setter here and a matching check there, or it will never
            // be yielded.
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Being an explicit interface implementation, this is callable only through an
        /// IGraphQlInputObject reference. As an iterator, it reads the fields only while the result
        /// is enumerated, so a property set after the call but before enumeration is still seen,
        /// and each new enumeration reads the fields again.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each check reads only Name, never Value. A field assigned null is therefore still
            // yielded, while a field never assigned is skipped. For example, setting Or and Id
            // yields _or then _id, whatever order they were set in.
            if (_and.Name != null)
            {
                // The entry yielded is the pair exactly as the setter built it, with the fixed
                // name and the value as assigned.
                yield return _and;
            }

            // Or follows And in every enumeration, because the checks run in field order and not
            // in order of assignment.
            if (_or.Name != null)
            {
                yield return _or;
            }

            // From here on, each check mirrors one property setter. Fields with no check would
            // never be yielded, even when set.
            if (_companyId.Name != null)
            {
                yield return _companyId;
            }

            if (_number.Name != null)
            {
                yield return _number;
            }

            if (_documentType.Name != null)
            {
                yield return _documentType;
            }

            if (_mode.Name != null)
            {
                yield return _mode;
            }

            if (_dateOfIssue.Name != null)
            {
                yield return _dateOfIssue;
            }

            if (_shortDateOfIssue.Name != null)
            {
                yield return _shortDateOfIssue;
            }

            if (_destinationSystem.Name != null)
            {
                yield return _destinationSystem;
            }

            if (_fileName.Name != null)
            {
                yield return _fileName;
            }

            if (_fileSize.Name != null)
            {
                yield return _fileSize;
            }

            if (_invoiceBound.Name != null)
            {
                yield return _invoiceBound;
            }

            if (_issuerName.Name != null)
            {
                yield return _issuerName;
            }

            if (_issuerNip.Name != null)
            {
                yield return _issuerNip;
            }

            if (_recipientName.Name != null)
            {
                yield return _recipientName;
            }

            if (_recipientNip.Name != null)
            {
                yield return _recipientNip;
            }

            // The three value fields follow each other here, so a filter using all of them yields
            // three neighbouring entries.
            if (_netValue.Name != null)
            {
                yield return _netValue;
            }

            if (_vatValue.Name != null)
            {
                yield return _vatValue;
            }

            if (_grossValue.Name != null)
            {
                yield return _grossValue;
            }

            if (_ksefDate.Name != null)
            {
                yield return _ksefDate;
            }

            if (_shortKsefDate.Name != null)
            {
                yield return _shortKsefDate;
            }

            if (_ksefNumber.Name != null)
            {
                yield return _ksefNumber;
            }

            if (_kSeFSessionReferenceNumber.Name != null)
            {
                yield return _kSeFSessionReferenceNumber;
            }

            if (_kSeFElementReferenceNumber.Name != null)
            {
                yield return _kSeFElementReferenceNumber;
            }

            if (_downloaded.Name != null)
            {
                yield return _downloaded;
            }

            if (_kSeFStatus.Name != null)
            {
                yield return _kSeFStatus;
            }

            if (_kSeFStatusErrorDescription.Name != null)
            {
                yield return _kSeFStatusErrorDescription;
            }

            if (_owner.Name != null)
            {
                yield return _owner;
            }

            // KSeFAuthUser is yielded right after Owner when both are set; no check here depends
            // on another field.
            if (_kSeFAuthUser.Name != null)
            {
                yield return _kSeFAuthUser;
            }

            if (_invoicePostingStatus.Name != null)
            {
                yield return _invoicePostingStatus;
            }

            if (_registrationNumber.Name != null)
            {
                yield return _registrationNumber;
            }

            if (_schemaVersion.Name != null)
            {
                yield return _schemaVersion;
            }

            if (_pageCount.Name != null)
            {
                yield return _pageCount;
            }

            if (_isDecreeAccepted.Name != null)
            {
                yield return _isDecreeAccepted;
            }

            if (_attachmentsCount.Name != null)
            {
                yield return _attachmentsCount;
            }

            if (_attachmentsSize.Name != null)
            {
                yield return _attachmentsSize;
            }

            if (_currency.Name != null)
            {
                yield return _currency;
            }

            if (_xmlHash.Name != null)
            {
                yield return _xmlHash;
            }

            if (_selfInvoicing.Name != null)
            {
                yield return _selfInvoicing;
            }

            // The nested filters AttachmentShare, InvoiceTags and ContractorSettings are yielded
            // as single entries, with their own contents carried in the value.
            if (_attachmentShare.Name != null)
            {
                yield return _attachmentShare;
            }

            if (_invoiceTags.Name != null)
            {
                yield return _invoiceTags;
            }

            if (_contractorSettings.Name != null)
            {
                yield return _contractorSettings;
            }

            // The three fields that have no Description are yielded here by the same Name test as
            // all the others.
            if (_permanentStorageDate.Name != null)
            {
                yield return _permanentStorageDate;
            }

            if (_thirdSubjectRole.Name != null)
            {
                yield return _thirdSubjectRole;
            }

            if (_thirdSubjectOtherRoleDescription.Name != null)
            {
                yield return _thirdSubjectOtherRoleDescription;
            }

            // Id and the audit fields close the sequence in the same order in which they are
            // declared.
            if (_id.Name != null)
            {
                yield return _id;
            }

            if (_createdAt.Name != null)
            {
                yield return _createdAt;
            }

            if (_createdBy.Name != null)
            {
                yield return _createdBy;
            }

            if (_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }

            // When no property has been set, none of the checks pass and the sequence is empty.
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }

    }
}
