using System.ComponentModel;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rekord faktury
    /// </summary>
    [DescriptionAttribute("Rekord faktury")]
    public  class Invoice
    {
		/// <summary>
		/// Id firmy
		/// </summary>
		[DescriptionAttribute("Id firmy")]
		public System.Nullable<System.Guid> CompanyId
		{ get; set; }
		/// <summary>
		/// Numer faktury
		/// </summary>
		[DescriptionAttribute("Numer faktury")]
		public System.String Number
		{ get; set; }
		/// <summary>
		/// Type of the invoice; null when the response leaves it out.
		/// </summary>
		[DescriptionAttribute("Rodzaj faktury")]
		public System.Nullable<RodzajFaktury> DocumentType
		{ get; set; }
		/// <summary>
		/// Tryb fakturowania: None/Online/Offline
		/// </summary>
		[DescriptionAttribute("Tryb fakturowania: None/Online/Offline")]
		public System.Nullable<InvoiceMode> Mode
		{ get; set; }
		/// <summary>
		/// Data wystawienia
		/// </summary>
		[DescriptionAttribute("Data wystawienia")]
		public System.Nullable<System.DateTime> DateOfIssue
		{ get; set; }
		/// <summary>
		/// Skrócona data wystawienia
		/// </summary>
		[DescriptionAttribute("Skrócona data wystawienia")]
		public System.Nullable<System.DateTime> ShortDateOfIssue
		{ get; set; }
		/// <summary>
		/// System docelowy
		/// </summary>
		[DescriptionAttribute("System docelowy")]
		public System.String DestinationSystem
		{ get; set; }
		/// <summary>
		/// Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF
		/// </summary>
		[DescriptionAttribute("Nazwa pliku XML zawierająca fakturę w schemacie obsługiwanym przez KSeF")]
		public System.String FileName
		{ get; set; }
		/// <summary>
		/// Rozmiar pliku XML w bajtach
		/// </summary>
		[DescriptionAttribute("Rozmiar pliku XML w bajtach")]
		public System.Nullable<System.Int64> FileSize
		{ get; set; }
		/// <summary>
		/// Kind of linked invoice, the same enum as in InvoiceDto.
		/// </summary>
		[DescriptionAttribute("Rodzaj faktury powiązanej")]
		public System.Nullable<InvoiceBound> InvoiceBound
		{ get; set; }
		/// <summary>
		/// Nazwa sprzedawcy
		/// </summary>
		[DescriptionAttribute("Nazwa sprzedawcy")]
		public System.String IssuerName
		{ get; set; }
		/// <summary>
		/// Numer NIP sprzedawcy
		/// </summary>
		[DescriptionAttribute("Numer NIP sprzedawcy")]
		public System.String IssuerNip
		{ get; set; }
		/// <summary>
		/// Nazwa nabywcy
		/// </summary>
		[DescriptionAttribute("Nazwa nabywcy")]
		public System.String RecipientName
		{ get; set; }
		/// <summary>
		/// Numer NIP nabywcy
		/// </summary>
		[DescriptionAttribute("Numer NIP nabywcy")]
		public System.String RecipientNip
		{ get; set; }
		/// <summary>
		/// Wartość faktury netto
		/// </summary>
		[DescriptionAttribute("Wartość faktury netto")]
		public System.Nullable<System.Decimal> NetValue
		{ get; set; }
		/// <summary>
		/// Wartość VAT faktury
		/// </summary>
		[DescriptionAttribute("Wartość VAT faktury")]
		public System.Nullable<System.Decimal> VatValue
		{ get; set; }
		/// <summary>
		/// Wartość faktury brutto
		/// </summary>
		[DescriptionAttribute("Wartość faktury brutto")]
		public System.Nullable<System.Decimal> GrossValue
		{ get; set; }
		/// <summary>
		/// Data wysłania do KSeF
		/// </summary>
		[DescriptionAttribute("Data wysłania do KSeF")]
		public System.Nullable<System.DateTime> KsefDate
		{ get; set; }
		/// <summary>
		/// Skrócona data wysłania do KSeF
		/// </summary>
		[DescriptionAttribute("Skrócona data wysłania do KSeF")]
		public System.Nullable<System.DateTime> ShortKsefDate
		{ get; set; }
		/// <summary>
		/// Numer nadany fakturze przez KSeF
		/// </summary>
		[DescriptionAttribute("Numer nadany fakturze przez KSeF")]
		public System.String KsefNumber
		{ get; set; }
		/// <summary>
		/// Numer referencyjny sesji w KSeF podczas wysyłania faktury
		/// </summary>
		[DescriptionAttribute("Numer referencyjny sesji w KSeF podczas wysyłania faktury")]
		public System.String KSeFSessionReferenceNumber
		{ get; set; }
		/// <summary>
		/// Numer referencyjny elementu w KSeF podczas wysyłania faktury
		/// </summary>
		[DescriptionAttribute("Numer referencyjny elementu w KSeF podczas wysyłania faktury")]
		public System.String KSeFElementReferenceNumber
		{ get; set; }
		/// <summary>
		/// Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF
		/// </summary>
		[DescriptionAttribute("Kod systemu Symfonii, który pobrał fakturę z Lorvomex KSeF")]
		public System.Nullable<LorvomexSystem> Downloaded
		{ get; set; }
		/// <summary>
		/// Status dokumentu w systemie KSeF
		/// </summary>
		[DescriptionAttribute("Status dokumentu w systemie KSeF")]
		public System.Nullable<KSeFStatus> KSeFStatus
		{ get; set; }
		/// <summary>
		/// Opis błędu nadany przez system KSeF, o ile wystąpił
		/// </summary>
		[DescriptionAttribute("Opis błędu nadany przez system KSeF, o ile wystąpił")]
		public System.String KSeFStatusErrorDescription
		{ get; set; }
		/// <summary>
		/// Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF
		/// </summary>
		[DescriptionAttribute("Adres e-mail użytkownika, który zlecił wysyłkę faktury do KSeF")]
		public System.String Owner
		{ get; set; }
		/// <summary>
		/// W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,
		/// zostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,
		/// o ile taki użytkownik istnieje
		/// </summary>
		[DescriptionAttribute("W przypadku, kiedy Owner w momencie wysyłania faktury nie jest autoryzowany w KSeF,\r\nzostanie podjęta próba wysłania faktury za pomocą autoryzacji innego użytkownika, który posiada odpowiednie uprawnienia w KSeF do obsługi danej firmy,\r\no ile taki użytkownik istnieje")]
		public System.String KSeFAuthUser
		{ get; set; }
		/// <summary>
		/// Posting status; null means not returned.
		/// </summary>
		[DescriptionAttribute("Status dekretacji faktury.")]
		public System.Nullable<InvoicePostingStatus> InvoicePostingStatus
		{ get; set; }
		/// <summary>
		/// Numer ewidencyjny faktury.
		/// Otrzymywany po wysłaniu faktury do Systemu Lorvomex FK
		/// </summary>
		[DescriptionAttribute("Numer ewidencyjny faktury.\r\nOtrzymywany po wysłaniu faktury do Systemu Lorvomex FK")]
		public System.String RegistrationNumber
		{ get; set; }
		/// <summary>
		/// KSeF schema version of the invoice XML.
		/// </summary>
		[DescriptionAttribute("Wersja schematu faktury KSeF")]
		public System.Nullable<KsefXsdVersion> SchemaVersion
		{ get; set; }
		/// <summary>
		/// Liczba stron faktury OCR, w pozostałych przypadkach: 1
		/// </summary>
		[DescriptionAttribute("Liczba stron faktury OCR, w pozostałych przypadkach: 1")]
		public System.Nullable<System.Int32> PageCount
		{ get; set; }
		/// <summary>
		/// Czy dekret faktury jest zaakceptowany
		/// </summary>
		[DescriptionAttribute("Czy dekret faktury jest zaakceptowany")]
		public System.Nullable<System.Boolean> IsDecreeAccepted
		{ get; set; }
		/// <summary>
		/// Liczba załączników podpiętych pod fakturę
		/// </summary>
		[DescriptionAttribute("Liczba załączników podpiętych pod fakturę")]
		public System.Nullable<System.Int32> AttachmentsCount
		{ get; set; }
		/// <summary>
		/// Rozmiar załączników w bajtach
		/// </summary>
		[DescriptionAttribute("Rozmiar załączników w bajtach")]
		public System.Nullable<System.Int64> AttachmentsSize
		{ get; set; }
		/// <summary>
		/// Skrót waluty
		/// </summary>
		[DescriptionAttribute("Skrót waluty")]
		public System.String Currency
		{ get; set; }
		/// <summary>
		/// Hash pliku XML wyliczany dla faktury
		/// </summary>
		[DescriptionAttribute("Hash pliku XML wyliczany dla faktury")]
		public System.String XmlHash
		{ get; set; }
		/// <summary>
		/// Samofakturowanie
		/// </summary>
		[DescriptionAttribute("Samofakturowanie")]
		public System.Nullable<System.Boolean> SelfInvoicing
		{ get; set; }
		/// <summary>
		/// A single share record, whereas InvoiceDto carries an AttachmentShareDto under the plural
		/// name AttachmentShares.
		/// </summary>
		[DescriptionAttribute("Dane udostępnienia załącznika")]
		public global::Lorvomex.GraphQL.ClientApi.AttachmentShare AttachmentShare
		{ get; set; }
		/// <summary>
		/// Full tag link records; null when the response omits them, since there is no initializer.
		/// </summary>
		[DescriptionAttribute("Lista tagów przypisanych do faktury")]
		public System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.InvoiceTags> InvoiceTags
		{ get; set; }
		/// <summary>
		/// Contractor settings linked to the invoice; a nested object that is null when absent.
		/// </summary>
		[DescriptionAttribute("Ustawienia kontrahentów powiązanych z fakturą")]
		public global::Lorvomex.GraphQL.ClientApi.ContractorSettings ContractorSettings
		{ get; set; }
		/// <summary>
		/// Nullable date; null means no value was returned.
		/// </summary>
		public System.Nullable<System.DateTime> PermanentStorageDate
		{ get; set; }
		/// <summary>
		/// Role of a third party on the invoice.
		/// </summary>
		public System.Nullable<ThirdSubjectRolesEnum> ThirdSubjectRole
		{ get; set; }
		/// <summary>
		/// Plain string kept next to ThirdSubjectRole; nothing here ties the two together.
		/// </summary>
		public System.String ThirdSubjectOtherRoleDescription
		{ get; set; }
		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[DescriptionAttribute("Unikalny Id rekordu")]
		public System.Nullable<System.Guid> Id
		{ get; set; }
		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[DescriptionAttribute("Data utworzenia rekordu")]
		public System.Nullable<System.DateTime> CreatedAt
		{ get; set; }
		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[DescriptionAttribute("E-mail użytkownika, który utworzył rekord")]
		public System.String CreatedBy
		{ get; set; }
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[DescriptionAttribute("Data modyfikacji rekordu")]
		public System.Nullable<System.DateTime> ModifiedAt
		{ get; set; }
		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[DescriptionAttribute("E-mail użytkownika, który zmodyfikował rekord")]
		public System.String ModifiedBy
		{ get; set; }
	}
}
