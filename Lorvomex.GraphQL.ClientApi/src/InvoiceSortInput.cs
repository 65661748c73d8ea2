/*
 * Describes how a query over invoice records should be sorted, as a GraphQL input object that can
 * carry a sort choice for any of the invoice's fields. Each public property keeps its value
 * together with its own name in a private InputPropertyInfo field, and only that property's setter
 * writes the field. The explicit IGraphQlInputObject method later walks every field in a fixed
 * order and hands back those whose Name has been set, so the resulting input lists just the
 * properties the caller assigned. Most properties take a nullable SortEnumType wrapped in
 * QueryBuilderParameter. AttachmentShare and ContractorSettings instead take nested sort inputs
 * for related records.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Lorvomex.GraphQL.ClientApi;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	#region Model

	/// <summary>
	/// Rekord faktury
	/// </summary>
	[Description("Rekord faktury")]
	public class InvoiceSortInput : IGraphQlInputObject
	{
		#region Model
		/// <summary>
		/// Backing store for CompanyId. Every field below follows the same pattern: its setter
		/// replaces the whole field with a fresh InputPropertyInfo whose Name is a literal equal to
		/// the property name and whose Value is the assigned parameter. Nothing else in this class
		/// writes these fields, so a Name is present only after the matching setter has run.
		/// </summary>
		private InputPropertyInfo _companyId;
		private InputPropertyInfo _number;
		private InputPropertyInfo _documentType;
		/// <summary>
		/// The None/Online/Offline modes describe the invoice data being sorted. The value held
		/// here is only a QueryBuilderParameter&lt;SortEnumType?&gt; sort choice, not one of those
		/// modes.
		/// </summary>
		private InputPropertyInfo _mode;
		/// <summary>
		/// DateOfIssue and ShortDateOfIssue are kept as two independent entries, so a caller can
		/// assign either or both, and each is emitted on its own.
		/// </summary>
		private InputPropertyInfo _dateOfIssue;
		private InputPropertyInfo _shortDateOfIssue;
		private InputPropertyInfo _destinationSystem;
		private InputPropertyInfo _fileName;
		/// <summary>
		/// Like _attachmentsSize, this holds only a sort choice. The byte counts themselves are
		/// never stored in this input object.
		/// </summary>
		private InputPropertyInfo _fileSize;
		private InputPropertyInfo _invoiceBound;
		private InputPropertyInfo _issuerName;
		private InputPropertyInfo _issuerNip;
		private InputPropertyInfo _recipientName;
		private InputPropertyInfo _recipientNip;
		private InputPropertyInfo _netValue;
		private InputPropertyInfo _vatValue;
		private InputPropertyInfo _grossValue;
		/// <summary>
		/// KsefDate and ShortKsefDate are independent in the same way as the two issue-date fields:
		/// assigning one never causes the other to be emitted.
		/// </summary>
		private InputPropertyInfo _ksefDate;
		private InputPropertyInfo _shortKsefDate;
		private InputPropertyInfo _ksefNumber;
		private InputPropertyInfo _kSeFSessionReferenceNumber;
		private InputPropertyInfo _kSeFElementReferenceNumber;
		private InputPropertyInfo _downloaded;
		private InputPropertyInfo _kSeFStatus;
		private InputPropertyInfo _kSeFStatusErrorDescription;
		/// <summary>
		/// _owner and _kSeFAuthUser are separate entries. The fallback to another authorised user
		/// describes the invoice data, and no link between the two values is kept here.
		/// </summary>
		private InputPropertyInfo _owner;
		private InputPropertyInfo _kSeFAuthUser;
		private InputPropertyInfo _invoicePostingStatus;
		private InputPropertyInfo _registrationNumber;
		private InputPropertyInfo _schemaVersion;
		/// <summary>
		/// Holds a sort choice only. The rule that non-OCR invoices count as one page concerns the
		/// stored invoices, not this value.
		/// </summary>
		private InputPropertyInfo _pageCount;
		private InputPropertyInfo _isDecreeAccepted;
		private InputPropertyInfo _attachmentsCount;
		private InputPropertyInfo _attachmentsSize;
		private InputPropertyInfo _currency;
		/// <summary>
		/// Sorting by XmlHash orders by the hash already stored for each invoice; no hash is
		/// computed in this class.
		/// </summary>
		private InputPropertyInfo _xmlHash;
		private InputPropertyInfo _selfInvoicing;
		/// <summary>
		/// _attachmentShare and _contractorSettings wrap nested sort input objects instead of
		/// SortEnumType?, so each Value is a whole sub-object that still travels as a single
		/// InputPropertyInfo entry.
		/// </summary>
		private InputPropertyInfo _attachmentShare;
		private InputPropertyInfo _contractorSettings;
		/// <summary>
		/// The three fields from here to _thirdSubjectOtherRoleDescription back properties that
		/// carry no Description attribute. They are stored, cast and emitted exactly like the
		/// described ones.
		/// </summary>
		private InputPropertyInfo _permanentStorageDate;
		private InputPropertyInfo _thirdSubjectRole;
		private InputPropertyInfo _thirdSubjectOtherRoleDescription;
		/// <summary>
		/// _id and the four audit fields after it are declared last, which places them last in the
		/// sequence GetPropertyValues produces.
		/// </summary>
		private InputPropertyInfo _id;
		private InputPropertyInfo _createdAt;
		private InputPropertyInfo _createdBy;
		private InputPropertyInfo _modifiedAt;
		private InputPropertyInfo _modifiedBy;

		/// <summary>
		/// Id firmy
		/// </summary>
		[Description("Id firmy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> CompanyId { get { return (QueryBuilderParameter<SortEnumType?>)_companyId.Value; } set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; } }

		/// <summary>
		/// Numer faktury
		/// </summary>
		[Description("Numer faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Number { get { return (QueryBuilderParameter<SortEnumType?>)_number.Value; } set { _number = new InputPropertyInfo { Name = "Number", Value = value }; } }

		/// <summary>
		/// Rodzaj faktury
		/// </summary>
		[Description("Rodzaj faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> DocumentType { get { return (QueryBuilderParameter<SortEnumType?>)_documentType.Value; } set { _documentType = new InputPropertyInfo { Name = "DocumentType", Value = value }; } }

		/// <summary>
		/// Tryb fakturowania: None/Online/Offline
		/// </summary>
		[Description("Tryb fakturowania: None/Online/Offline")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Mode { get { return (QueryBuilderParameter<SortEnumType?>)_mode.Value; } set { _mode = new InputPropertyInfo { Name = "Mode", Value = value }; } }

		/// <summary>
		/// Data wystawienia
		/// </summary>
		[Description(@"Data wystawienia")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> DateOfIssue { get { return (QueryBuilderParameter<SortEnumType?>)_dateOfIssue.Value; } set { _dateOfIssue = new InputPropertyInfo { Name = "DateOfIssue", Value = value }; } }

		/// <summary>
		/// Skrócona data wystawienia
		/// </summary>
		[Description("Skrócona data wystawienia")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ShortDateOfIssue { get { return (QueryBuilderParameter<SortEnumType?>)_shortDateOfIssue.Value; } set { _shortDateOfIssue = new InputPropertyInfo { Name = "ShortDateOfIssue", Value = value }; } }

		/// <summary>
		/// System docelowy
		/// </summary>
		[Description("System docelowy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> DestinationSystem { get { return (QueryBuilderParameter<SortEnumType?>)_destinationSystem.Value; } set { _destinationSystem = new InputPropertyInfo { Name = "DestinationSystem", Value = value }; } }

		/// <summary>
		/// Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF
		/// </summary>
		[Description(@"Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> FileName { get { return (QueryBuilderParameter<SortEnumType?>)_fileName.Value; } set { _fileName = new InputPropertyInfo { Name = "FileName", Value = value }; } }

		/// <summary>
		/// Rozmiar pliku XML w bajtach
		/// </summary>
		[Description("Rozmiar pliku XML w bajtach")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> FileSize { get { return (QueryBuilderParameter<SortEnumType?>)_fileSize.Value; } set { _fileSize = new InputPropertyInfo { Name = "FileSize", Value = value }; } }

		/// <summary>
		/// Rodzaj faktury powiązanej
		/// </summary>
		[Description("Rodzaj faktury powiązanej")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> InvoiceBound { get { return (QueryBuilderParameter<SortEnumType?>)_invoiceBound.Value; } set { _invoiceBound = new InputPropertyInfo { Name = "InvoiceBound", Value = value }; } }

		/// <summary>
		/// Nazwa sprzedawcy
		/// </summary>
		[Description("Nazwa sprzedawcy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> IssuerName { get { return (QueryBuilderParameter<SortEnumType?>)_issuerName.Value; } set { _issuerName = new InputPropertyInfo { Name = "IssuerName", Value = value }; } }

		/// <summary>
		/// Numer NIP sprzedawcy
		/// </summary>
		[Description("Numer NIP sprzedawcy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> IssuerNip { get { return (QueryBuilderParameter<SortEnumType?>)_issuerNip.Value; } set { _issuerNip = new InputPropertyInfo { Name = "IssuerNip", Value = value }; } }

		/// <summary>
		/// Nazwa nabywcy
		/// </summary>
		[Description("Nazwa nabywcy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> RecipientName { get { return (QueryBuilderParameter<SortEnumType?>)_recipientName.Value; } set { _recipientName = new InputPropertyInfo { Name = "RecipientName", Value = value }; } }

		/// <summary>
		/// Numer NIP nabywcy
		/// </summary>
		[Description("Numer NIP nabywcy")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> RecipientNip { get { return (QueryBuilderParameter<SortEnumType?>)_recipientNip.Value; } set { _recipientNip = new InputPropertyInfo { Name = "RecipientNip", Value = value }; } }

		/// <summary>
		/// Wartość faktury netto
		/// </summary>
		[Description(@"Wartość faktury netto")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> NetValue { get { return (QueryBuilderParameter<SortEnumType?>)_netValue.Value; } set { _netValue = new InputPropertyInfo { Name = "NetValue", Value = value }; } }

		/// <summary>
		/// Wartość VAT faktury
		/// </summary>
		[Description(@"Wartość VAT faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> VatValue { get { return (QueryBuilderParameter<SortEnumType?>)_vatValue.Value; } set { _vatValue = new InputPropertyInfo { Name = "VatValue", Value = value }; } }

		/// <summary>
		/// Wartość faktury brutto
		/// </summary>
		[Description(@"Wartość faktury brutto")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> GrossValue { get { return (QueryBuilderParameter<SortEnumType?>)_grossValue.Value; } set { _grossValue = new InputPropertyInfo { Name = "GrossValue", Value = value }; } }

		/// <summary>
		/// Data wysłania do KSeF
		/// </summary>
		[Description("Data wysłania do KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KsefDate { get { return (QueryBuilderParameter<SortEnumType?>)_ksefDate.Value; } set { _ksefDate = new InputPropertyInfo { Name = "KsefDate", Value = value }; } }

		/// <summary>
		/// Skrócona data wysłania do KSeF
		/// </summary>
		[Description("Skrócona data wysłania do KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ShortKsefDate { get { return (QueryBuilderParameter<SortEnumType?>)_shortKsefDate.Value; } set { _shortKsefDate = new InputPropertyInfo { Name = "ShortKsefDate", Value = value }; } }

		/// <summary>
		/// Numer nadany fakturze przez KSeF
		/// </summary>
		[Description(@"Numer nadany fakturze przez KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KsefNumber { get { return (QueryBuilderParameter<SortEnumType?>)_ksefNumber.Value; } set { _ksefNumber = new InputPropertyInfo { Name = "KsefNumber", Value = value }; } }

		/// <summary>
		/// Numer referencyjny sesji w KSeF podczas wysyłania faktury
		/// </summary>
		[Description("Numer referencyjny sesji w KSeF podczas wysyłania faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KSeFSessionReferenceNumber { get { return (QueryBuilderParameter<SortEnumType?>)_kSeFSessionReferenceNumber.Value; } set { _kSeFSessionReferenceNumber = new InputPropertyInfo { Name = "KSeFSessionReferenceNumber", Value = value }; } }

		/// <summary>
		/// Numer referencyjny elementu w KSeF podczas wysyłania faktury
		/// </summary>
		[Description("Numer referencyjny elementu w KSeF podczas wysyłania faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KSeFElementReferenceNumber { get { return (QueryBuilderParameter<SortEnumType?>)_kSeFElementReferenceNumber.Value; } set { _kSeFElementReferenceNumber = new InputPropertyInfo { Name = "KSeFElementReferenceNumber", Value = value }; } }

		/// <summary>
		/// Kod systemu Lorvomex, który pobrał fakturę z Lorvomex KSeF
		/// </summary>
		[Description("Kod systemu Lorvomex, który pobrał fakturę z Lorvomex KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Downloaded { get { return (QueryBuilderParameter<SortEnumType?>)_downloaded.Value; } set { _downloaded = new InputPropertyInfo { Name = "Downloaded", Value = value }; } }

		/// <summary>
		/// Status dokumentu w systemie KSeF
		/// </summary>
		[Description("Status dokumentu w systemie KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KSeFStatus { get { return (QueryBuilderParameter<SortEnumType?>)_kSeFStatus.Value; } set { _kSeFStatus = new InputPropertyInfo { Name = "KSeFStatus", Value = value }; } }

		/// <summary>
		/// Opis błędu nadany przez system KSeF, o ile wystąpił
		/// </summary>
		[Description(@"Opis błędu nadany przez system KSeF, o ile wystąpił")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KSeFStatusErrorDescription { get { return (QueryBuilderParameter<SortEnumType?>)_kSeFStatusErrorDescription.Value; } set { _kSeFStatusErrorDescription = new InputPropertyInfo { Name = "KSeFStatusErrorDescription", Value = value }; } }

		/// <summary>
		/// Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF
		/// </summary>
		[Description("Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Owner { get { return (QueryBuilderParameter<SortEnumType?>)_owner.Value; } set { _owner = new InputPropertyInfo { Name = "Owner", Value = value }; } }

		/// <summary>
		/// W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,
		/// zostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,
		/// o ile taki użytkownik istnieje
		/// </summary>
		[Description("W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,\r\nzostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,\r\no ile taki użytkownik istnieje")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> KSeFAuthUser { get { return (QueryBuilderParameter<SortEnumType?>)_kSeFAuthUser.Value; } set { _kSeFAuthUser = new InputPropertyInfo { Name = "KSeFAuthUser", Value = value }; } }

		/// <summary>
		/// Status dekretacji faktury.
		/// </summary>
		[Description(@"Status dekretacji faktury.")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> InvoicePostingStatus { get { return (QueryBuilderParameter<SortEnumType?>)_invoicePostingStatus.Value; } set { _invoicePostingStatus = new InputPropertyInfo { Name = "InvoicePostingStatus", Value = value }; } }

		/// <summary>
		/// Numer ewidencyjny faktury.
		/// Otrzymywany po wysłaniu faktury do Systemu Lorvomex FK
		/// </summary>
		[Description("Numer ewidencyjny faktury.\r\nOtrzymywany po wysłaniu faktury do Systemu Lorvomex FK")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> RegistrationNumber { get { return (QueryBuilderParameter<SortEnumType?>)_registrationNumber.Value; } set { _registrationNumber = new InputPropertyInfo { Name = "RegistrationNumber", Value = value }; } }

		/// <summary>
		/// Wersja schematu faktury KSeF
		/// </summary>
		[Description("Wersja schematu faktury KSeF")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> SchemaVersion { get { return (QueryBuilderParameter<SortEnumType?>)_schemaVersion.Value; } set { _schemaVersion = new InputPropertyInfo { Name = "SchemaVersion", Value = value }; } }

		/// <summary>
		/// Liczba stron faktury OCR, w pozostałych przypadkach: 1
		/// </summary>
		[Description("Liczba stron faktury OCR, w pozostałych przypadkach: 1")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> PageCount { get { return (QueryBuilderParameter<SortEnumType?>)_pageCount.Value; } set { _pageCount = new InputPropertyInfo { Name = "PageCount", Value = value }; } }

		/// <summary>
		/// Czy dekret faktury jest zaakceptowany
		/// </summary>
		[Description("Czy dekret faktury jest zaakceptowany")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> IsDecreeAccepted { get { return (QueryBuilderParameter<SortEnumType?>)_isDecreeAccepted.Value; } set { _isDecreeAccepted = new InputPropertyInfo { Name = "IsDecreeAccepted", Value = value }; } }

		/// <summary>
		/// Liczba załączników podpiętych pod fakturę
		/// </summary>
		[Description(@"Liczba załączników podpiętych pod fakturę")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> AttachmentsCount { get { return (QueryBuilderParameter<SortEnumType?>)_attachmentsCount.Value; } set { _attachmentsCount = new InputPropertyInfo { Name = "AttachmentsCount", Value = value }; } }

		/// <summary>
		/// Rozmiar załączników w bajtach
		/// </summary>
		[Description(@"Rozmiar załączników w bajtach")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> AttachmentsSize { get { return (QueryBuilderParameter<SortEnumType?>)_attachmentsSize.Value; } set { _attachmentsSize = new InputPropertyInfo { Name = "AttachmentsSize", Value = value }; } }

		/// <summary>
		/// Skrót waluty
		/// </summary>
		[Description("Skrót waluty")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Currency { get { return (QueryBuilderParameter<SortEnumType?>)_currency.Value; } set { _currency = new InputPropertyInfo { Name = "Currency", Value = value }; } }

		/// <summary>
		/// Hash pliku XML wyliczany dla faktury
		/// </summary>
		[Description(@"Hash pliku XML wyliczany dla faktury")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> XmlHash { get { return (QueryBuilderParameter<SortEnumType?>)_xmlHash.Value; } set { _xmlHash = new InputPropertyInfo { Name = "XmlHash", Value = value }; } }

		/// <summary>
		/// Samofakturowanie
		/// </summary>
		[Description("Samofakturowanie")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> SelfInvoicing { get { return (QueryBuilderParameter<SortEnumType?>)_selfInvoicing.Value; } set { _selfInvoicing = new InputPropertyInfo { Name = "SelfInvoicing", Value = value }; } }

		/// <summary>
		/// Dane udostępnienia załącznika
		/// </summary>
		[Description("Dane udostępnienia załącznika")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<AttachmentShareSortInput>))]
		public QueryBuilderParameter<AttachmentShareSortInput> AttachmentShare { get { return (QueryBuilderParameter<AttachmentShareSortInput>)_attachmentShare.Value; } set { _attachmentShare = new InputPropertyInfo { Name = "AttachmentShare", Value = value }; } }

		/// <summary>
		/// Ustawienia kontrahentów powiązanych z fakturą
		/// </summary>
		[Description("Ustawienia kontrahentów powiązanych z fakturą")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ContractorSettingsSortInput>))]
		public QueryBuilderParameter<ContractorSettingsSortInput> ContractorSettings { get { return (QueryBuilderParameter<ContractorSettingsSortInput>)_contractorSettings.Value; } set { _contractorSettings = new InputPropertyInfo { Name = "ContractorSettings", Value = value }; } }

		/// <summary>
		/// The JsonConverter attribute makes Newtonsoft.Json serialize this property through
		/// QueryBuilderParameterConverter for SortEnumType?. Reading it casts the stored Value back
		/// to the type the setter wrote.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> PermanentStorageDate { get { return (QueryBuilderParameter<SortEnumType?>)_permanentStorageDate.Value; } set { _permanentStorageDate = new InputPropertyInfo { Name = "PermanentStorageDate", Value = value }; } }

		/// <summary>
		/// Assigning ThirdSubjectRole a second time replaces the stored name and value rather than
		/// adding another entry, so the property appears at most once in GetPropertyValues.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ThirdSubjectRole { get { return (QueryBuilderParameter<SortEnumType?>)_thirdSubjectRole.Value; } set { _thirdSubjectRole = new InputPropertyInfo { Name = "ThirdSubjectRole", Value = value }; } }

		/// <summary>
		/// Assigning null here, as with any property, still stores a Name, so the property is
		/// emitted with a null value rather than left out. No setter returns a field to the unset
		/// state.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ThirdSubjectOtherRoleDescription { get { return (QueryBuilderParameter<SortEnumType?>)_thirdSubjectOtherRoleDescription.Value; } set { _thirdSubjectOtherRoleDescription = new InputPropertyInfo { Name = "ThirdSubjectOtherRoleDescription", Value = value }; } }

		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[Description("Unikalny Id rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> Id { get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; } set { _id = new InputPropertyInfo { Name = "Id", Value = value }; } }

		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[Description("Data utworzenia rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> CreatedAt { get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; } set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; } }

		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[Description("E-mail użytkownika, który utworzył rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> CreatedBy { get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; } set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; } }

		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[Description("Data modyfikacji rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ModifiedAt { get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; } set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; } }

		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[Description("E-mail użytkownika, który zmodyfikował rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
		public QueryBuilderParameter<SortEnumType?> ModifiedBy { get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; } set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; } }

		#region Implementation of IGraphQlInputObject

		/// <summary>
		/// This is an explicit interface implementation, so it can be called only through an
		/// IGraphQlInputObject reference. Being an iterator, it does no work when called: each Name
		/// check runs while the caller enumerates, so a property assigned between the call and the
		/// enumeration is still included, and enumerating twice re-reads the current fields. Output
		/// follows field declaration order, not assignment order. For example, setting Number and
		/// then CompanyId yields CompanyId first, then Number. With no property set, the sequence
		/// is empty.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			// A non-null Name is the only marker of an assigned property, because only setters
			// give Name a value. Value is never inspected, so a property set to null still passes
			// this check.
			if (_companyId.Name != null)
				yield return _companyId;
			// The position of each check fixes the position of its entry in the output. Moving a
			// check moves that entry within the returned sequence.
			if (_number.Name != null)
				yield return _number;
			if (_documentType.Name != null)
				yield return _documentType;
			if (_mode.Name != null)
				yield return _mode;
			// The issue-date check sits ahead of its short form, so when both are set DateOfIssue
			// comes out first.
			if (_dateOfIssue.Name != null)
				yield return _dateOfIssue;
			if (_shortDateOfIssue.Name != null)
				yield return _shortDateOfIssue;
			if (_destinationSystem.Name != null)
				yield return _destinationSystem;
			if (_fileName.Name != null)
				yield return _fileName;
			// Each entry is yielded as the stored InputPropertyInfo itself, carrying the name and
			// value the setter recorded, with no conversion applied here.
			if (_fileSize.Name != null)
				yield return _fileSize;
			if (_invoiceBound.Name != null)
				yield return _invoiceBound;
			if (_issuerName.Name != null)
				yield return _issuerName;
			if (_issuerNip.Name != null)
				yield return _issuerNip;
			if (_recipientName.Name != null)
				yield return _recipientName;
			if (_recipientNip.Name != null)
				yield return _recipientNip;
			if (_netValue.Name != null)
				yield return _netValue;
			if (_vatValue.Name != null)
				yield return _vatValue;
			// Net, VAT and gross values are three separate entries. Setting GrossValue alone emits
			// only this one, and nothing is derived from the other two.
			if (_grossValue.Name != null)
				yield return _grossValue;
			if (_ksefDate.Name != null)
				yield return _ksefDate;
			if (_shortKsefDate.Name != null)
				yield return _shortKsefDate;
			// The KSeF number and both reference-number checks run in sequence. Any mix of them
			// may be set, and each one that is set contributes one entry.
			if (_ksefNumber.Name != null)
				yield return _ksefNumber;
			if (_kSeFSessionReferenceNumber.Name != null)
				yield return _kSeFSessionReferenceNumber;
			if (_kSeFElementReferenceNumber.Name != null)
				yield return _kSeFElementReferenceNumber;
			if (_downloaded.Name != null)
				yield return _downloaded;
			if (_kSeFStatus.Name != null)
				yield return _kSeFStatus;
			if (_kSeFStatusErrorDescription.Name != null)
				yield return _kSeFStatusErrorDescription;
			// _owner and _kSeFAuthUser are checked separately, so setting one has no effect on
			// whether the other is returned.
			if (_owner.Name != null)
				yield return _owner;
			if (_kSeFAuthUser.Name != null)
				yield return _kSeFAuthUser;
			if (_invoicePostingStatus.Name != null)
				yield return _invoicePostingStatus;
			if (_registrationNumber.Name != null)
				yield return _registrationNumber;
			if (_schemaVersion.Name != null)
				yield return _schemaVersion;
			// PageCount and the counts after it are handled like every other field: a single check
			// on Name, with no test of the assigned value.
			if (_pageCount.Name != null)
				yield return _pageCount;
			if (_isDecreeAccepted.Name != null)
				yield return _isDecreeAccepted;
			if (_attachmentsCount.Name != null)
				yield return _attachmentsCount;
			if (_attachmentsSize.Name != null)
				yield return _attachmentsSize;
			// Currency is yielded after the attachment fields and before the hash, following the
			// field list above.
			if (_currency.Name != null)
				yield return _currency;
			if (_xmlHash.Name != null)
				yield return _xmlHash;
			if (_selfInvoicing.Name != null)
				yield return _selfInvoicing;
			// For nested inputs the whole InputPropertyInfo is returned as it is. This method does
			// not look inside the nested sort object.
			if (_attachmentShare.Name != null)
				yield return _attachmentShare;
			if (_contractorSettings.Name != null)
				yield return _contractorSettings;
			// These three fields have no Description, yet they are emitted exactly like the others
			// as long as their setters have run.
			if (_permanentStorageDate.Name != null)
				yield return _permanentStorageDate;
			if (_thirdSubjectRole.Name != null)
				yield return _thirdSubjectRole;
			if (_thirdSubjectOtherRoleDescription.Name != null)
				yield return _thirdSubjectOtherRoleDescription;
			// Identity and audit entries are checked last, matching their place in the field list,
			// so when several are set they trail every invoice-specific entry.
			if (_id.Name != null)
				yield return _id;
			if (_createdAt.Name != null)
				yield return _createdAt;
			if (_createdBy.Name != null)
				yield return _createdBy;
			if (_modifiedAt.Name != null)
				yield return _modifiedAt;
			// This is the last check, and the iterator ends after it. The sequence therefore holds
			// at most one entry per field, which is 47 entries when every property has been
			// assigned.
			if (_modifiedBy.Name != null)
				yield return _modifiedBy;
		}

		#endregion
		#endregion
	}

	#endregion
}
