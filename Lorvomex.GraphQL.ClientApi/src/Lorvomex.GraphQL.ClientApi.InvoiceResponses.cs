/*
 * Declares data-only result types for invoices, KSeF authorization and certificates, websocket
 * notifications, attachments, subscription packages and user settings, grouped in a GraphQL client
 * namespace. No type has behaviour. Each is a set of public auto-properties that a deserializer or
 * other caller sets and calling code reads. Value-typed properties are nullable and collection
 * properties have no initializer, so any field that is never set stays null and readers must check
 * before use. Several types share the same shape yet stay distinct, so one cannot be passed where
 * another is expected without copying its fields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System;
	using System.Net.Http;
	using System.Collections.Generic;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using Newtonsoft.Json;
	using System.Linq.Expressions;

	/// <summary>
	/// A generated report returned as a file name, its content and a MIME type. The content is held
	/// as a string and is not decoded here, so turning it into bytes is up to the reader.
	/// PermissionsKSeFReportType has the same three fields.
	/// </summary>
	public class InvoicesReportType
	{
		public string FileName { get; set; }
		public string FileContent { get; set; }
		public string MimeType { get; set; }
	}

	/// <summary>
	/// ZipContent is typed as a string although its description calls it a byte array, so a reader
	/// must convert it before unpacking the archive. Errors is a separate list beside the archive
	/// fields, so a non-null ZipContent alone does not show that no errors were reported.
	/// </summary>
	[System.ComponentModel.Description(@"Zbiorcze potwierdzenia transakcji faktur PDF w archiwum ZIP.")]
	public class GetInvoiceTransactionConfirmationGroupType
	{
		[System.ComponentModel.Description(@"Nazwa archiwum ZIP")]
		public string ZipName { get; set; }
		[System.ComponentModel.Description(@"Tablica bajtów Archiwum ZIP")]
		public string ZipContent { get; set; }
		[System.ComponentModel.Description(@"Typ pliku")]
		public string MimeType { get; set; }
		[System.ComponentModel.Description(@"Lista błędów")]
		public ICollection<ErrorItem> Errors { get; set; }
	}

	/// <summary>
	/// Carries one confirmation in two forms: HtmlContent can be shown as it is, while PdfContent,
	/// like the ZIP content above, is a string that must be converted before it can be saved as a
	/// PDF.
	/// </summary>
	[System.ComponentModel.Description(@"Potwierdzenie transakcji faktury w formacie HTML oraz PDF")]
	public class GetInvoiceTransactionConfirmationSingleType
	{
		[System.ComponentModel.Description(@"Nazwa pliku pdf")]
		public string PdfName { get; set; }
		[System.ComponentModel.Description(@"Tablica bajtów pliku pdf")]
		public string PdfContent { get; set; }
		[System.ComponentModel.Description(@"Widok HTML potwierdzenia transakcji")]
		public string HtmlContent { get; set; }
		[System.ComponentModel.Description(@"Typ pliku")]
		public string MimeType { get; set; }
	}

	/// <summary>
	/// TotalCount is held apart from Items and is a nullable long, so Items.Count should not be
	/// read as the total. A null TotalCount means no total was set, not zero.
	/// </summary>
	public class GetIssuerInvoicesSegment
	{
		public ICollection<Issuer> Items { get; set; }
		public long? TotalCount { get; set; }
	}

	/// <summary>
	/// Null Certificates means the list was not set. An empty collection means it was set with no
	/// entries.
	/// </summary>
	public class GetKSeFCertificatesResponse
	{
		public ICollection<CertificateInfo> Certificates { get; set; }
	}

	/// <summary>
	/// The three KSeFInvoiceDto types differ only in name and each holds a single nullable
	/// InvoiceId. A null id must be checked before it is used to look up an invoice.
	/// </summary>
	public class KSeFInvoiceDtoType
	{
		public Guid? InvoiceId { get; set; }
	}

	public class KSeFInvoiceDtov2Type
	{
		public Guid? InvoiceId { get; set; }
	}

	public class KSeFInvoiceDtov3Type
	{
		public Guid? InvoiceId { get; set; }
	}

	/// <summary>
	/// Same layout as GetInvoiceTransactionConfirmationGroupType, but Errors holds
	/// BatchDtov3ErrorItem rather than ErrorItem, so error handling written for one type does not
	/// apply to the other.
	/// </summary>
	public class GetKSeFInvoicesBatchDtov3Response
	{
		public string ZipName { get; set; }
		public string ZipContent { get; set; }
		public string MimeType { get; set; }
		public ICollection<BatchDtov3ErrorItem> Errors { get; set; }
	}

	/// <summary>
	/// Content holds the invoice XML as text, so it can be parsed directly. FileName gives the name
	/// to use when it is written to disk.
	/// </summary>
	[System.ComponentModel.Description(@"Faktura w formacie XML")]
	public class KSeFInvoiceXmlType
	{
		[System.ComponentModel.Description(@"Faktura XML")]
		public string Content { get; set; }
		[System.ComponentModel.Description(@"Nazwa pliku XML")]
		public string FileName { get; set; }
	}

	/// <summary>
	/// Same fields as KSeFUserPropertiesType, declared separately. AuthorizedBy and AuthorizedAt
	/// have no description. CertificateId is described as set only when a certificate was used to
	/// authorize, so null is expected for other kinds of authorization.
	/// </summary>
	[System.ComponentModel.Description(@"Status i uprawnienia użytkownika w KSeF")]
	public class GetKSeFSettingsResponse
	{
		[System.ComponentModel.Description(@"Status autoryzacji użytkownika w KSeF")]
		public KSeFAuthResult? Authorized { get; set; }
		[System.ComponentModel.Description(@"Uprawnienia użytkownika w KSeF")]
		public ICollection<KSeFTokenCredential> Credentials { get; set; }
		public string AuthorizedBy { get; set; }
		public DateTime? AuthorizedAt { get; set; }
		[System.ComponentModel.Description(@"Identyfikator certyfikatu użytego do autoryzacji użytkownika w KSeF (jeśli dotyczy)")]
		public Guid? CertificateId { get; set; }
		[System.ComponentModel.Description(@"Informacje na temat certyfikatu typu drugiego")]
		public CertificateType2 CertificateType2 { get; set; }
	}

	/// <summary>
	/// Maps the property names to invoice kinds: Internal means sales, External means purchase and
	/// ThirdSubject means invoices involving a third party. Each date is nullable, so a null date
	/// means no value was set for that kind.
	/// </summary>
	[System.ComponentModel.Description(@"Data najnowszych faktur w bazie danych, zakupowych, sprzedażowych i z podmiotem trzecim")]
	public class GetLatestInvoicesDateResponse
	{
		[System.ComponentModel.Description(@"Data najnowszej faktury sprzedażowej")]
		public DateTime? LatestInternalInvoiceDate { get; set; }
		[System.ComponentModel.Description(@"Data najnowszej faktury zakupowej")]
		public DateTime? LatestExternalInvoiceDate { get; set; }
		[System.ComponentModel.Description(@"Data najnowszej faktury z podmiotem trzecim")]
		public DateTime? LatestThirdSubjectInvoiceDate { get; set; }
	}

	/// <summary>
	/// Items is the only field. This result carries no total count, unlike the segment types.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji pobrania listy faktur")]
	public class ListInvoicesResponseType
	{
		[System.ComponentModel.Description(@"Lista faktur")]
		public ICollection<Invoice> Items { get; set; }
	}

	/// <summary>
	/// The description speaks of a count, but the data is a collection of
	/// WebsocketNotificationTypeCountItem entries rather than one number. Any total must be built
	/// from those entries.
	/// </summary>
	[System.ComponentModel.Description(@"Status operacji")]
	public class GetMissedWebsocketNotificationCountResponse
	{
		[System.ComponentModel.Description(@"Liczba nieprzeczytanych notyfikacji")]
		public ICollection<WebsocketNotificationTypeCountItem> TypesCount { get; set; }
	}

	/// <summary>
	/// Per its description, Success true means the process was started, not that it has finished.
	/// </summary>
	[System.ComponentModel.Description(@"Status operacji")]
	public class GetMissedWebsocketSubscriptionsResponse
	{
		[System.ComponentModel.Description(@"true - jeżeli proces uruchomiono pomyślnie")]
		public bool? Success { get; set; }
	}

	/// <summary>
	/// Package and subscription figures for an organization. Several fields are described as
	/// visible only to the organization administrator, so readers must handle null for them.
	/// </summary>
	[System.ComponentModel.Description(@"Dane zawierające statystyki pakietów w organizacji")]
	public class GetPackageStatisticSegment
	{
		[System.ComponentModel.Description(@"Lista pakietów w ramach subskrypcji")]
		public ICollection<Package> Items { get; set; }
		[System.ComponentModel.Description(@"Status subskrypcji")]
		public SubscriptionStatus? Status { get; set; }
		/// <summary>
		/// Described as visible only to an organization administrator, so null must be handled for
		/// other users.
		/// </summary>
		[System.ComponentModel.Description(@"Liczba wykonanych operacji na fakturach w organizacji, widoczne tylko dla administratora organizacji.")]
		public int? CurrentInvoicesCount { get; set; }
		[System.ComponentModel.Description(@"Ilość zajętego miejsca przez faktury w organizacji, widoczne tylko dla administratora organizacji.")]
		public decimal? CurrentStorageCount { get; set; }
		/// <summary>
		/// The scale runs from 0 (whole package available) to 100 (whole package used). For
		/// example, a value of 37.5 leaves 100 − 37.5 = 62.5 percent of the invoice package.
		/// </summary>
		[System.ComponentModel.Description(@"Procent wykorzystania pakietu faktur. 0 - dostępny cały pakiet, 100 - cały pakiet zużyty")]
		public decimal? InvoicesUsedPercentage { get; set; }
		/// <summary>
		/// Uses the same 0 to 100 scale as InvoicesUsedPercentage, applied to disk space.
		/// </summary>
		[System.ComponentModel.Description(@"Procent wykorzystania pakietu miejsca na dysku. 0 - dostępny cały pakiet, 100 - cały pakiet zużyty")]
		public decimal? StorageUsedPercentage { get; set; }
		[System.ComponentModel.Description(@"Numer seryjny subskrypcji")]
		public string SerialNumber { get; set; }
		[System.ComponentModel.Description(@"Numer subskrypcji")]
		public string SubscriptionNumber { get; set; }
		[System.ComponentModel.Description(@"Numer klienta")]
		public string CustomerNumber { get; set; }
		[System.ComponentModel.Description(@"Adres email administratora zamawiającego subskrypcję")]
		public string Email { get; set; }
		/// <summary>
		/// DateFrom and DateTo together bound the subscription period. Either may be null when it
		/// was not set.
		/// </summary>
		[System.ComponentModel.Description(@"Data obowiązywania subskrypcji")]
		public DateTime? DateTo { get; set; }
		[System.ComponentModel.Description(@"Data początkowa obowiązywania subskrypcji")]
		public DateTime? DateFrom { get; set; }
		[System.ComponentModel.Description(@"Czy prośba o zakup nowego pakietu została już wysłana do administratora")]
		public bool? AskAdminForPackage { get; set; }
	}

	/// <summary>
	/// FromKsef tells whether Credentials is live data or cached data. LastUpdated is the time to
	/// show when FromKsef is false.
	/// </summary>
	public class GetPermissionsKSeFResponseType
	{
		[System.ComponentModel.Description(@"True - dane pobrane z KSeF, false - dane z cache")]
		public bool? FromKsef { get; set; }
		[System.ComponentModel.Description(@"Ostatnia aktualizacja danych z cache")]
		public DateTime? LastUpdated { get; set; }
		[System.ComponentModel.Description(@"Lista uprawnień")]
		public ICollection<Credential> Credentials { get; set; }
		/// <summary>
		/// TotalCount is the sum of records and FilteredCount the number fetched. For example,
		/// TotalCount 250 with FilteredCount 50 means Credentials holds 50 of the 250 records.
		/// </summary>
		[System.ComponentModel.Description(@"Suma rekordów")]
		public long? TotalCount { get; set; }
		[System.ComponentModel.Description(@"Liczba pobranych rekordów")]
		public long? FilteredCount { get; set; }
	}

	/// <summary>
	/// Same three file fields as InvoicesReportType. The content string is not decoded here.
	/// </summary>
	public class PermissionsKSeFReportType
	{
		public string FileName { get; set; }
		public string FileContent { get; set; }
		public string MimeType { get; set; }
	}

	/// <summary>
	/// Holds only the list of LorvomexRateLimitResponse entries. Null means the list was not set.
	/// </summary>
	public class GetRateLimitsResponse
	{
		public ICollection<LorvomexRateLimitResponse> LorvomexRateLimits { get; set; }
	}

	/// <summary>
	/// Same layout as GetIssuerInvoicesSegment but with Recipient items. TotalCount is likewise
	/// separate from Items.Count.
	/// </summary>
	public class GetRecipientInvoicesSegment
	{
		public ICollection<Recipient> Items { get; set; }
		public long? TotalCount { get; set; }
	}

	/// <summary>
	/// All three fields are nullable. A null count means no value was set, which differs from zero.
	/// </summary>
	[System.ComponentModel.Description(@"Represents a record that serves as the output of the handler for retrieving company statistics.")]
	public class GetStatisticsForCompanyResponse
	{
		[System.ComponentModel.Description(@"The number of purchase invoices.")]
		public long? PurchaseInvoicesCount { get; set; }
		[System.ComponentModel.Description(@"The number of sales invoices.")]
		public long? SalesInvoicesCount { get; set; }
		[System.ComponentModel.Description(@"Indicates whether it is connected to KSeF.")]
		public bool? HasKSeFAuthorization { get; set; }
	}

	/// <summary>
	/// FileContent is described as Base64, so Convert.FromBase64String turns it into the file
	/// bytes. The three lists are described as counts, but each is a collection, so its Count gives
	/// the number.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik zlecenia UPO")]
	public class UpoType
	{
		[System.ComponentModel.Description(@"Nazwa pliku")]
		public string FileName { get; set; }
		[System.ComponentModel.Description(@"Dane zakodowane w Base64")]
		public string FileContent { get; set; }
		[System.ComponentModel.Description(@"Typ Mime pliku")]
		public string MimeType { get; set; }
		[System.ComponentModel.Description(@"Liczba brakujących faktur")]
		public ICollection<MissedInvoice> MissingInvoices { get; set; }
		/// <summary>
		/// Comparing RequestedInvoices with ReturnedInvoices shows which ids were left out. For
		/// example, requested {a, b, c} and returned {a, c} means b was not included. Elements are
		/// Guid?, so null entries must be skipped before comparing.
		/// </summary>
		[System.ComponentModel.Description(@"Liczba oczekiwanych faktur")]
		public ICollection<Guid?> RequestedInvoices { get; set; }
		[System.ComponentModel.Description(@"Liczba uwzględnionych faktur")]
		public ICollection<Guid?> ReturnedInvoices { get; set; }
	}

	/// <summary>
	/// Uses the same TotalCount and FilteredCount pair as GetPermissionsKSeFResponseType, here over
	/// RequestedCredentials.
	/// </summary>
	public class GetUserKSeFRequestForCredentialsResponseType
	{
		[System.ComponentModel.Description(@"Lista procesowanych uprawnień")]
		public ICollection<RequestedCredential> RequestedCredentials { get; set; }
		[System.ComponentModel.Description(@"Suma rekordów")]
		public long? TotalCount { get; set; }
		[System.ComponentModel.Description(@"Liczba pobranych rekordów")]
		public long? FilteredCount { get; set; }
	}

	/// <summary>
	/// Status false does not say which condition failed: it covers both an inactive module and a
	/// module that is not configured. Only true means both conditions hold.
	/// </summary>
	[System.ComponentModel.Description(@"Ustawienia modułu automatycznych dekretacji")]
	public class AutoPostingUserPropertiesType
	{
		[System.ComponentModel.Description(@"Status modułu automatycznych dekretacji. Jeżeli 'true' - moduł jest aktywny i skonfigurowany. 'false' - moduł albo nie jest aktywny albo nie jest skonfigurowany.")]
		public bool? Status { get; set; }
		[System.ComponentModel.Description(@"Funkcjonalność wymuszająca akceptacje dekretu przed wysłaniem do systemu Lorvomex FK.")]
		public AcceptBeforeSendToFkSetting AcceptBeforeSendToFk { get; set; }
	}

	/// <summary>
	/// Groups four settings objects and an API version. Any of them may be null when not set.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji")]
	public class EArchiveUserPropertiesType
	{
		[System.ComponentModel.Description(@"Ustawienia automatycznego pobierania faktur")]
		public AutoFetchingInvoices AutoFetchingInvoices { get; set; }
		[System.ComponentModel.Description(@"Ustawienia automatycznego wysyłania faktur")]
		public AutoSendingInvoices AutoSendingInvoices { get; set; }
		[System.ComponentModel.Description(@">Ustawienie udostępnienia dostępu do pobierania faktur")]
		public SharedAccess SharedAccess { get; set; }
		[System.ComponentModel.Description(@">Ustawienie automatycznego sprawdzania numerów rachunków kontrahentów na białej liście")]
		public WhiteListValidation WhiteListValidation { get; set; }
		/// <summary>
		/// Described as 1 for API 1.0 and 2 for API 2.0. Null means no version was set.
		/// </summary>
		[System.ComponentModel.Description(@">Wersja KSeF API ( 1- API 1.0, 2 - API 2.0)")]
		public int? ApiVersion { get; set; }
	}

	/// <summary>
	/// Same fields as GetKSeFSettingsResponse, and the same rules for CertificateId apply.
	/// </summary>
	[System.ComponentModel.Description(@"Status i uprawnienia użytkownika w KSeF")]
	public class KSeFUserPropertiesType
	{
		[System.ComponentModel.Description(@"Status autoryzacji użytkownika w KSeF")]
		public KSeFAuthResult? Authorized { get; set; }
		[System.ComponentModel.Description(@"Uprawnienia użytkownika w KSeF")]
		public ICollection<KSeFTokenCredential> Credentials { get; set; }
		public string AuthorizedBy { get; set; }
		public DateTime? AuthorizedAt { get; set; }
		[System.ComponentModel.Description(@"Identyfikator certyfikatu użytego do autoryzacji użytkownika w KSeF (jeśli dotyczy)")]
		public Guid? CertificateId { get; set; }
		[System.ComponentModel.Description(@"Informacje na temat certyfikatu typu drugiego")]
		public CertificateType2 CertificateType2 { get; set; }
	}

	/// <summary>
	/// Same fields as GetWebsocketNotificationModelResponse plus ResponseModel, so the response can
	/// be read as a typed object besides the raw ResponseJson string.
	/// </summary>
	[System.ComponentModel.Description(@"Model odpowiedzi WebSocket")]
	public class GetWebsocketNotificationModelExtendedResponse
	{
		[System.ComponentModel.Description(@"Identyfikator użytkownika")]
		public Guid? UserId { get; set; }
		[System.ComponentModel.Description(@"Id firmy której notyfikacja dotyczy")]
		public Guid? CompanyId { get; set; }
		[System.ComponentModel.Description(@"Typ błędu")]
		public WebsocketErrorType? ErrorType { get; set; }
		[System.ComponentModel.Description(@"Detale błędu")]
		public ICollection<KeyValuePairOfStringAndString> ErrorContent { get; set; }
		[System.ComponentModel.Description(@"Treść wiadomości")]
		public string Message { get; set; }
		[System.ComponentModel.Description(@"Typ notyfikacji")]
		public WebsocketNotificationType? Type { get; set; }
		[System.ComponentModel.Description(@"Id notyfikacji")]
		public Guid? NotificationId { get; set; }
		[System.ComponentModel.Description(@"Znacznik czasu notyfikacji")]
		public DateTime? Timestamp { get; set; }
		[System.ComponentModel.Description(@"Znacznik odczytania notyfikacji")]
		public bool? Visited { get; set; }
		[System.ComponentModel.Description(@"Czy notyfikacja zawiera treść do pobrania")]
		public bool? HasDownloadableContent { get; set; }
		[System.ComponentModel.Description(@"Obiekt odpowiedzi w formacie JSON")]
		public string ResponseJson { get; set; }
		[System.ComponentModel.Description(@"Obiekt odpowiedzi")]
		public ResponseModel ResponseModel { get; set; }
		[System.ComponentModel.Description(@"Status notyfikacji")]
		public SubscriptionStateEnum? State { get; set; }
		[System.ComponentModel.Description(@"Typ uruchomienia zadania")]
		public WebsocketSimultaneousRunType? SimultaneousRunType { get; set; }
	}

	/// <summary>
	/// Carries only the raw ResponseJson. A reader who needs the typed object must parse that
	/// string or use the extended type.
	/// </summary>
	[System.ComponentModel.Description(@"Model odpowiedzi WebSocket")]
	public class GetWebsocketNotificationModelResponse
	{
		[System.ComponentModel.Description(@"Identyfikator użytkownika")]
		public Guid? UserId { get; set; }
		[System.ComponentModel.Description(@"Id firmy której notyfikacja dotyczy")]
		public Guid? CompanyId { get; set; }
		[System.ComponentModel.Description(@"Typ błędu")]
		public WebsocketErrorType? ErrorType { get; set; }
		[System.ComponentModel.Description(@"Detale błędu")]
		public ICollection<KeyValuePairOfStringAndString> ErrorContent { get; set; }
		[System.ComponentModel.Description(@"Treść wiadomości")]
		public string Message { get; set; }
		[System.ComponentModel.Description(@"Typ notyfikacji")]
		public WebsocketNotificationType? Type { get; set; }
		[System.ComponentModel.Description(@"Id notyfikacji")]
		public Guid? NotificationId { get; set; }
		[System.ComponentModel.Description(@"Znacznik czasu notyfikacji")]
		public DateTime? Timestamp { get; set; }
		[System.ComponentModel.Description(@"Znacznik odczytania notyfikacji")]
		public bool? Visited { get; set; }
		[System.ComponentModel.Description(@"Czy notyfikacja zawiera treść do pobrania")]
		public bool? HasDownloadableContent { get; set; }
		[System.ComponentModel.Description(@"Obiekt odpowiedzi w formacie JSON")]
		public string ResponseJson { get; set; }
		[System.ComponentModel.Description(@"Status notyfikacji")]
		public SubscriptionStateEnum? State { get; set; }
		[System.ComponentModel.Description(@"Typ uruchomienia zadania")]
		public WebsocketSimultaneousRunType? SimultaneousRunType { get; set; }
	}

	/// <summary>
	/// FilteredCount is the number of objects matching the filters. It is held apart from the list,
	/// so it can differ from WebsocketNotification.Count.
	/// </summary>
	[System.ComponentModel.Description(@"Status operacji")]
	public class GetWebsocketNotificationResponse
	{
		[System.ComponentModel.Description(@"Ilość znalezionych obiektów wg zadanych filtrów")]
		public long? FilteredCount { get; set; }
		[System.ComponentModel.Description(@"Lista powiadomień zadanego typu")]
		public ICollection<WebsocketNotificationModel> WebsocketNotification { get; set; }
	}

	/// <summary>
	/// IsRunning gives the overall state. RunningBoundTypes lists which InvoiceBound values have a
	/// download in progress.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji")]
	public class IsDownloadInvoicesRunningResult
	{
		public bool? IsRunning { get; set; }
		public ICollection<InvoiceBound> RunningBoundTypes { get; set; }
	}

	/// <summary>
	/// Active and ExpirationTime are set independently, and either may be null.
	/// </summary>
	[System.ComponentModel.Description(@"Informacja o aktualnym stanie sesji w KSeF")]
	public class KSeFSessionStatusResponseType
	{
		[System.ComponentModel.Description(@"Znacznik aktywnej sesji")]
		public bool? Active { get; set; }
		[System.ComponentModel.Description(@"Termin wygaśnięcia sesji")]
		public DateTime? ExpirationTime { get; set; }
	}

	/// <summary>
	/// A single nullable flag. Null means no answer was set, which is different from false.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji")]
	public class RequiresSessionTerminationForUpoResult
	{
		public bool? Result { get; set; }
	}

	/// <summary>
	/// SubscribeDownloadInvoicesFromKSeFResponse, SubscribeGetUpoResponse,
	/// SubscribeInvoicesResendResponse, SubscribeInvoicesStatusCheckResponse,
	/// DeleteInvoicesResponse and MultipleSendToKSeFResponseType all pair a
	/// WebsocketNotificationModel with a SubscriptionStateEnum state, but they are separate types.
	/// </summary>
	public class SubscribeDownloadInvoicesFromKSeFResponse
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	public class SubscribeGetUpoResponse
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	public class SubscribeInvoicesResendResponse
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	public class SubscribeInvoicesStatusCheckResponse
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	/// <summary>
	/// IsDone true marks the operation as finished. Null or false gives no such confirmation.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji aktywacji udostępnień")]
	public class ActivateAttachmentSharesResponse
	{
		[System.ComponentModel.Description(@"Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}

	/// <summary>
	/// SourceId is described as the invoice id for this attachment, and SourceSystem tells where
	/// the attachment came from. IsPublic true means public and false means private.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji wykonania operacji dodawania załącznika")]
	public class AddAttachmentResponse
	{
		[System.ComponentModel.Description(@"Identyfikator załącznika")]
		public Guid? Id { get; set; }
		[System.ComponentModel.Description(@"Identyfikator firmy")]
		public Guid? CompanyId { get; set; }
		[System.ComponentModel.Description(@"Identyfikator użytkownika dodającego załącznik")]
		public Guid? CreatedBy { get; set; }
		[System.ComponentModel.Description(@"Nazwa załącznika")]
		public string FileName { get; set; }
		[System.ComponentModel.Description(@"Czas utworzenia załącznika")]
		public DateTime? CreatedAt { get; set; }
		[System.ComponentModel.Description(@"Znacznik informujący o statusie dostępności, true - załącznik jest publiczny, false - załącznik jest prywatny")]
		public bool? IsPublic { get; set; }
		[System.ComponentModel.Description(@"Rozmiar załącznika")]
		public long? Size { get; set; }
		[System.ComponentModel.Description(@"Identyfikator źródła załącznika, w tym przypadku identyfikator faktury")]
		public Guid? SourceId { get; set; }
		[System.ComponentModel.Description(@"Źródło załącznika")]
		public SourceSystem? SourceSystem { get; set; }
	}

	/// <summary>
	/// Holds only the id of the added certificate. A null id means none was set.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji dodania certyfikatu KSeF - identyfikator dodanego certyfikatu")]
	public class AddKSeFCertificateResponse
	{
		public Guid? CertificateId { get; set; }
	}

	public class AskAdminForPackageResponse
	{
		public bool? Success { get; set; }
	}

	/// <summary>
	/// Result holds one AssignCertificateToCompanyResult per entry, so success must be checked
	/// entry by entry.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji przypisania certyfikatu KSeF do firm - identyfikator dodanego certyfikatu")]
	public class AssignKSeFCertificateToCompanyResponse
	{
		public ICollection<AssignCertificateToCompanyResult> Result { get; set; }
	}

	/// <summary>
	/// Same pattern as AssignKSeFCertificateToCompanyResponse, with
	/// AuthorizeCertificateInCompanyResult entries.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji przypisania certyfikatu KSeF do firm - identyfikator dodanego certyfikatu")]
	public class AuthorizeKSeFCertificateInCompanyResponse
	{
		public ICollection<AuthorizeCertificateInCompanyResult> Result { get; set; }
	}

	/// <summary>
	/// Wraps a single string result with no further structure.
	/// </summary>
	public class ResultData
	{
		public string Result { get; set; }
	}

	/// <summary>
	/// Success reports the outcome of cancelling a notification. Null means no outcome was set.
	/// </summary>
	[System.ComponentModel.Description(@"Model odpowiedzi WebSocket")]
	public class CancelWebsocketNotification
	{
		[System.ComponentModel.Description(@"Status wykonanej operacji")]
		public bool? Success { get; set; }
	}

	/// <summary>
	/// DeactivateAttachmentSharesResponse, DeleteAttachmentSharesResponse and
	/// DeleteAttachmentResponse each carry only the IsDone flag.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji dezaktywacji udostępnień")]
	public class DeactivateAttachmentSharesResponse
	{
		[System.ComponentModel.Description(@"Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}

	[System.ComponentModel.Description(@"Wynik operacji usunięcia udostępnień")]
	public class DeleteAttachmentSharesResponse
	{
		[System.ComponentModel.Description(@"Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}

	[System.ComponentModel.Description(@"Wynik operacji usunięcia załączników")]
	public class DeleteAttachmentResponse
	{
		[System.ComponentModel.Description(@"Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}

	public class DeleteInvoicesResponse
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	/// <summary>
	/// Success true is the only value described as success. False and null must both be treated as
	/// not confirmed.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji usunięcia certyfikatu KSeF")]
	public class DeleteKSeFCertificateResponse
	{
		[System.ComponentModel.Description(@"true - operacja powiodła się")]
		public bool? Success { get; set; }
	}

	/// <summary>
	/// Returns a link to fetch the packed attachments rather than the archive content itself,
	/// unlike the ZIP types above.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik pobrania spakowanych załączników")]
	public class GenerateZippedInvoiceAttachmentsResponse
	{
		[System.ComponentModel.Description(@"Link prowadzący do pobrania spakowanych załączników")]
		public string Link { get; set; }
		[System.ComponentModel.Description(@"Nazwa spakowanego pliku")]
		public string FileName { get; set; }
	}

	/// <summary>
	/// The four KSeF setting result types each hold one Success flag, described as true when the
	/// service is active.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji")]
	public class KSeFAutoFetchingInvoicesResponseType
	{
		[System.ComponentModel.Description(@"true - serwis aktywny")]
		public bool? Success { get; set; }
	}

	[System.ComponentModel.Description(@"Wynik operacji")]
	public class KSeFAutoSendingInvoicesResponseType
	{
		[System.ComponentModel.Description(@"true - serwis aktywny")]
		public bool? Success { get; set; }
	}

	[System.ComponentModel.Description(@"Wynik operacji")]
	public class KSeFInvoicesDownloadSharedAccessResponseType
	{
		[System.ComponentModel.Description(@"true - serwis aktywny")]
		public bool? Success { get; set; }
	}

	[System.ComponentModel.Description(@"Wynik operacji")]
	public class KSeFInvoiceWhiteListValidationResponseType
	{
		[System.ComponentModel.Description(@"true - serwis aktywny")]
		public bool? Success { get; set; }
	}

	public class MultipleSendToKSeFResponseType
	{
		[System.ComponentModel.Description(@"Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }
		[System.ComponentModel.Description(@"Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}

	/// <summary>
	/// IsDone true marks that notifying recipients has finished.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji powiadomienia odbiorców o zmianach w udostępnieniu")]
	public class NotifyShareRecipientsAboutChangesResponse
	{
		[System.ComponentModel.Description(@"Znacznik zakończenia operacji, true - oznacza jej zakończenie")]
		public bool? IsDone { get; set; }
	}

	/// <summary>
	/// Success true means the flag was set on the invoice.
	/// </summary>
	[System.ComponentModel.Description(@"Wynik operacji nadania flagi fakturze")]
	public class OverwriteKSeFInvoiceDownloadedResponseType
	{
		[System.ComponentModel.Description(@"true - w przypadku pomyślnego nadania")]
		public bool? Success { get; set; }
	}

	/// <summary>
	/// Sent and Failed are separate nullable counts. For example, Sent 8 with Failed 2 reports
	/// eight invoices published and two that failed.
	/// </summary>
	public class PublishInvoicesResponse
	{
		public int? Sent { get; set; }
		public int? Failed { get; set; }
	}
}
