/*
 * Plain data classes that JSON payloads are read into and written from. They cover rate-limit
 * readings, subscriptions, contractor settings, company and tenant views, cloud app-stream
 * records, websocket replies and an invoice document graph. None of the classes has constructors,
 * logic or validation, and every property is an auto-property. Every value-typed property is
 * nullable, so a field missing from the payload reads as null rather than as zero, false or an
 * empty Guid. Classes refer to each other both through navigation properties and through separate
 * Guid keys, and nothing here keeps the two in step. The Description attributes carry Polish field
 * text for reflection-based readers and do not change how Json.NET names or maps the properties.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net.Http;

    /// <summary>
    /// Holds a rate-limit reading exactly as received. AttemptsCount, Limit and Remaining are
    /// independent nullable fields, and no relation between them is computed or checked here, so a
    /// caller comparing them must handle null on each side first.
    /// </summary>
    public class LorvomexRateLimitUsageResponse
    {
        public int? AttemptsCount
        {
            get;
            set;
        }

        public int? Limit
        {
            get;
            set;
        }

        public int? Remaining
        {
            get;
            set;
        }

        /// <summary>
        /// Null when the payload omits the time. The DateTimeKind of a parsed value depends on the
        /// serializer settings and on whether the text carried an offset, so take care when
        /// comparing it with a local clock.
        /// </summary>
        public DateTime? LastExecutionTime
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Limit is an integer count, while Lifespan and Average are decimal, so the fractional digits
    /// in the payload are kept as exact decimal values rather than as binary doubles.
    /// </summary>
    public class LorvomexOperationLimits
    {
        public int? Limit
        {
            get;
            set;
        }

        public decimal? Lifespan
        {
            get;
            set;
        }

        public decimal? Average
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups three optional strings. The attribute texts tie them to self-invoicing, but nothing
    /// here stops them being set in other cases, and null and empty remain distinct values.
    /// </summary>
    [Description("Obiekt danych samofakturowania")]
    public class SelfInvoicing
    {

        [Description("Opis uprawnień (tylko dla samofakturowania)")]
        public string AuthorizedDescription { get; set; }

        [Description("Identyfikator uprawnionego (tylko dla samofakturowania)")]
        public string AuthorizedIdentifier { get; set; }

        [Description("Identyfikator upoważniającego (tylko dla samofakturowania)")]
        public string AuthorizingIdentifier { get; set; }
    }

    /// <summary>
    /// Carries three separate Guids that are easy to confuse: TenantId for the organization,
    /// UniqueSubscriptionId for the package and Id for the record itself. DateFrom and DateTo are
    /// independent nullable values, and nothing checks that DateFrom comes before DateTo.
    /// </summary>
    [Description("Wykupiona subskrypcja przez organizację")]
    public class Subscription
    {

        [Description("Id Organizacji")]
        public Guid? TenantId { get; set; }

        [Description("Numer seryjny")]
        public string SerialNumber { get; set; }

        [Description("Numer subskrypcji")]
        public string SubscriptionNumber { get; set; }

        [Description("Numer klienta")]
        public string CustomerNumber { get; set; }

        [Description("Adres e-mail administratora organizacji")]
        public string Email { get; set; }

        [Description("Data ważności subskrypcji")]
        public DateTime? DateTo { get; set; }

        [Description("Status subskrypcji")]
        public SubscriptionStatus? Status { get; set; }

        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        public string Identifier { get; set; }

        [Description("Typ numeru identyfikacyjnego")]
        public IdentifierType? IdentifierType { get; set; }

        [Description("Unikalny identyfikator pakietu")]
        public Guid? UniqueSubscriptionId { get; set; }

        [Description("Rodzaj subskrypcji")]
        public SubscriptionType? SubscriptionType { get; set; }

        [Description("Data rozpoczęcia subskrypcji")]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Null when the payload omits the list, which is not the same as an empty collection, so
        /// check for null before iterating.
        /// </summary>
        [Description("Lista pakietów zawartych w subskrypcji")]
        public ICollection<Package> Packages { get; set; }

        /// <summary>
        /// Id, CreatedAt, CreatedBy, ModifiedAt and ModifiedBy form an audit block that is repeated
        /// in several classes in this file without a shared base type, so any change to that block
        /// has to be made by hand in each class.
        /// </summary>
        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    
    /// <summary>
    /// Model ustawień kontrahentów
    /// </summary>
    [Description("Ustawienia kontrahentów")]
    public class ContractorSettings
    {

        /// <summary>
        /// CompanyId names the owning company, while Identifier is the contractor's registry or tax
        /// number as text, so the two identify different parties.
        /// </summary>
        [Description("Id firmy")]
        public Guid? CompanyId { get; set; }

        [Description("Numer identyfikacji ewidencyjnej/podatkowej kontrahenta")]
        public string Identifier { get; set; }

        [Description("Nazwa kontrahenta")]
        public string Name { get; set; }

        /// <summary>
        /// Typed here as the SupplierType enum, whereas ContractorDtoModel.IssuerSupplierType
        /// carries the same meaning as a plain int?. Moving a value between them needs an explicit
        /// cast, and no range check is made.
        /// </summary>
        [Description("Typ kontrahenta jako dostawcy towaru/usługi")]
        public SupplierType? SupplierType { get; set; }

        /// <summary>
        /// Each ContractorSettingsEmail and ContractorSettingsPhone points back to this object
        /// through its ContractorSettings property. If both directions are filled in one graph,
        /// Json.NET's default reference-loop handling throws during serialization, so either fill
        /// one side only or set ReferenceLoopHandling.
        /// </summary>
        [Description("Lista adresów email powiązanych z kontrahentem")]
        public ICollection<ContractorSettingsEmail> Emails { get; set; }

        [Description("Lista telefonów powiązanych z kontrahentem")]
        public ICollection<ContractorSettingsPhone> Phones { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    
    /// <summary>
    /// Model taga pomocniczego do przypisania taga do faktury
    /// </summary>
    public class InvoiceTags
    {


        /// <summary>
        /// TagId, InvoiceId and CompanyId form the link, and Invoice may also carry the whole
        /// invoice object. Nothing here keeps InvoiceId and the Invoice object in step, so a reader
        /// has to choose which one to rely on.
        /// </summary>
        [Description("Id taga")]
        public Guid? TagId { get; set; }

        [Description("Id faktury")]
        public Guid? InvoiceId { get; set; }

        [Description("Id firmy")]
        public Guid? CompanyId { get; set; }

        [Description("Obiekt faktury")]
        public Invoice Invoice { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    
    /// <summary>
    /// Links one invoice to one share through InvoiceId and ShareId. The Invoice navigation may be
    /// null even when InvoiceId is set.
    /// </summary>
    public class AttachmentShare
    {

        public Guid? InvoiceId { get; set; }

        public Guid? ShareId { get; set; }

        public Invoice Invoice { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    public class AssignedCompany
    {

        public Guid? Id { get; set; }

        public string AuthorizedBy { get; set; }

        /// <summary>
        /// AuthorizedBy and AuthorizedAt are separate nullable fields, so either can arrive without
        /// the other.
        /// </summary>
        public DateTime? AuthorizedAt { get; set; }
    }
    
    public class Participant
    {

        public string Name { get; set; }

        /// <summary>
        /// Kept as a string, so leading zeros and any formatting in the payload pass through
        /// unchanged.
        /// </summary>
        public string Nip { get; set; }

        public InvoiceBound? InvoiceBound { get; set; }
    }

    public class AttachmentShareDto
    {

        /// <summary>
        /// The element type is Guid?, so besides being null or empty the list can also hold null
        /// entries, and code collecting ids from it has to filter them out.
        /// </summary>
        public ICollection<Guid?> SharesIds { get; set; }
    }
    
    [Description("Dane kontrahenta prezentowane na liście faktur")]
    public class ContractorDtoModel
    {

        [Description("Typ kontrahenta jako dostawcy towaru/usługi")]
        public int? IssuerSupplierType { get; set; }
    }

    [Description("Ustawienia kontrahentów")]
    public class ContractorSettingsPhone
    {

        /// <summary>
        /// A free-form string with no format check here.
        /// </summary>
        [Description("Numer telefonu")]
        public string Phone { get; set; }

        /// <summary>
        /// Persistent and Preferred are independent nullable flags. Nothing here limits a
        /// contractor to one preferred entry, so more than one item in Phones may report Preferred
        /// as true.
        /// </summary>
        [Description("Zablokowany do zmiany")]
        public bool? Persistent { get; set; }

        [Description("Preferowany")]
        public bool? Preferred { get; set; }

        /// <summary>
        /// Duplicates the key of the ContractorSettings navigation below, and either one may be
        /// null while the other is set.
        /// </summary>
        [Description("Identyfikator ustawienia")]
        public Guid? ContractorSettingsId { get; set; }

        [Description("Ustawienia kontrahenta")]
        public ContractorSettings ContractorSettings { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    [Description("Ustawienia kontrahentów")]
    public class ContractorSettingsEmail
    {

        [Description("Adres email kontrahenta")]
        public string Email { get; set; }

        /// <summary>
        /// Same flag pair and back-reference as ContractorSettingsPhone, so the notes there on
        /// several Preferred entries and on serialization loops apply to emails as well.
        /// </summary>
        [Description("Zablokowany do zmiany")]
        public bool? Persistent { get; set; }

        [Description("Preferowany")]
        public bool? Preferred { get; set; }

        [Description("Identyfikator ustawienia")]
        public Guid? ContractorSettingsId { get; set; }

        [Description("Ustawienia kontrahenta")]
        public ContractorSettings ContractorSettings { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
    
    [Description("Model sprawdzenia kont bankowych kontrahenta na białej liście")]
    public class WhiteListStatusDtoModel
    {

        /// <summary>
        /// IsValidated and Accounts arrive independently: a false or null flag can come with a
        /// non-empty Accounts list, so read the flag before relying on per-account results.
        /// </summary>
        [Description("Sprawdzone na białej liście")]
        public bool? IsValidated { get; set; }

        [Description("Lista kont bankowych kontrahenta zawarte na fakturze")]
        public ICollection<WhiteListServiceResult> Accounts { get; set; }
    }

    /// <summary>
    /// Model widoku statystyki firmy
    /// </summary>
    [Description("Statystyka firmy")]
    public class CompanyAssignmentViewModel
    {

        [Description("Id firmy")]
        public Guid? CompanyId { get; set; }

        [Description("Nazwa firmy")]
        public string CompanyName { get; set; }

        [Description("[Obsolete] Nazwa roli - nieużywane po migracji na OPA")]
        [Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
        public string RoleName { get; set; }

        /// <summary>
        /// The counts are long? so large totals fit, and null means the count was not sent, not
        /// that it is zero.
        /// </summary>
        [Description("Liczba faktur zakupowych")]
        public long? PurchaseInvoicesCount { get; set; }

        [Description("Liczba faktur sprzedażowych")]
        public long? SalesInvoicesCount { get; set; }

        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        public string Identifier { get; set; }

        [Description("Typ numeru identyfikacyjnego")]
        public IdentifierType? IdentifierType { get; set; }

        /// <summary>
        /// Null is distinct from false, so code that chooses between demo and production behaviour
        /// must decide how to treat a missing flag.
        /// </summary>
        [Description("Określa, czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        public bool? IsDemo { get; set; }

        [Description("Określa, czy w tej firmie użytkownik posiada autoryzację w KSeF")]
        public bool? HasKSeFAuthorization { get; set; }
    }

    /// <summary>
    /// Model widoku informacji o firmie
    /// </summary>
    [Description("Dane firmy")]
    public class CompanyInfoViewModel
    {

        /// <summary>
        /// Repeats the company fields of CompanyAssignmentViewModel without the invoice counts and
        /// the authorization flag. The two classes share no base type, so a field added to one does
        /// not appear in the other.
        /// </summary>
        [Description("Id firmy")]
        public Guid? CompanyId { get; set; }

        [Description("Nazwa firmy")]
        public string CompanyName { get; set; }

        [Description("[Obsolete] Nazwa roli - nieużywane po migracji na OPA")]
        [Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
        public string RoleName { get; set; }

        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        public string Identifier { get; set; }

        [Description("Typ numeru identyfikacyjnego")]
        public IdentifierType? IdentifierType { get; set; }

        [Description("Określa, czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        public bool? IsDemo { get; set; }
    }

    public class UserCompanyViewModel
    {

        /// <summary>
        /// Id identifies the company and TenantId its organization. IsMainCompany is a nullable
        /// per-row flag, so nothing here ensures a single main company per tenant.
        /// </summary>
        public Guid? Id { get; set; }

        public Guid? TenantId { get; set; }

        public string Name { get; set; }

        public string Identifier { get; set; }

        public IdentifierType? IdentifierType { get; set; }

        public bool? IsDemo { get; set; }

        public bool? IsMainCompany { get; set; }

        /// <summary>
        /// The same UserAddressViewModel type as UserTenantViewModel.Address, and null when the
        /// payload omits the address.
        /// </summary>
        public UserAddressViewModel Address { get; set; }
    }

    public class UserTenantViewModel
    {

        public Guid? Id { get; set; }

        public string Name { get; set; }

        public string Identifier { get; set; }

        public IdentifierType? IdentifierType { get; set; }

        public TenantStatus? Status { get; set; }

        public bool? AccountOffice { get; set; }

        public UserAddressViewModel Address { get; set; }
    }
    
    public class AppStreamRestore
    {

        /// <summary>
        /// Status is free text rather than an enum, unlike AppStream.ProvisioningStatus, so any
        /// comparison must match the exact string sent. Time is a bare int? whose unit this code
        /// does not fix.
        /// </summary>
        public string Status { get; set; }

        public DateTime? RestoreDate { get; set; }

        public int? Time { get; set; }

        public string CreatedBy { get; set; }

    }
    
    public class CompanyAssignmentQueryModel
    {

        public Guid? CompanyId { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// A plain property here, without the Obsolete marking the view models put on RoleName, so
        /// using it raises no compiler warning.
        /// </summary>
        public string RoleName { get; set; }
    }
    
    /// <summary>
    /// Model usługi cloud usuwającej chmurę
    /// </summary>
    public class CloudServiceDeleteRequests
    {

        /// <summary>
        /// TenantId and CompanyId are both nullable and unchecked, so either, both or neither may
        /// arrive set. The requester fields and Reason are unvalidated strings.
        /// </summary>
        public Guid? TenantId { get; set; }

        public Guid? CompanyId { get; set; }

        public string RequesterFirstName { get; set; }

        public string RequesterLastName { get; set; }

        public string RequesterEmail { get; set; }

        public string Reason { get; set; }

        public CloudModuleType? CloudModuleType { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Model metadanych aplikacji w chmurze
    /// </summary>
    public class CloudApplicationMetadata
    {
        /// <summary>
        /// Null when no URL parameters are sent, so check it before dereferencing.
        /// </summary>
        public UrlParams UrlParams { get; set; }
    }
    
    public class AppStream
    {

        /// <summary>
        /// IsApplicationReady and ProvisioningStatus are separate fields, and no rule here ties one
        /// to the other. The subscription and backup collections below are null, not empty, when
        /// omitted.
        /// </summary>
        public bool? IsApplicationReady { get; set; }

        public Company Company { get; set; }

        public Guid? CompanyId { get; set; }

        public AppStreamProvisioningStatus? ProvisioningStatus { get; set; }

        public ICollection<AppStreamSubscription> AppStreamSubscriptions { get; set; }

        public ICollection<AppStreamDbBackup> AppStreamDbBackups { get; set; }

        [Description("Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        [Description("Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        [Description("E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        [Description("Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    public class Response
    {
        /// <summary>
        /// Null means the payload did not report completion, which is not the same as false.
        /// </summary>
        public bool? IsDone { get; set; }
    }
    
    /// <summary>
    /// Reprezentuje standardową odpowiedź websocket z żądania subskrypcyjnego.
    /// Informuje, czy żądanie zasubskrybowania operacji zostało wykonane, czy nie.
    /// Zasubskrybowana operacja może być rozpoczęta lub już wykonywana przez innego użytkownika.
    /// </summary>
    [Description("Odpowiedź informująca, czy zasubskrybowana operacja została rozpoczęta")]
    public class StandardWebsocketResponse
    {

        /// <summary>
        /// NotificationModel and Result are both nullable and set independently of each other.
        /// </summary>
        [Description("Obiekt notyfikacji websocket")]
        public WebsocketNotificationModel NotificationModel { get; set; }

        [Description("Status zasubskrybowanej operacji")]
        public SubscriptionStateEnum? Result { get; set; }
    }

    [Description("Obiekt faktury w wersji domenowej Symfonii dla schematu V13775")]
    public class FakturaV3
    {
        /// <summary>
        /// A plain string, so nothing checks that its text matches the shape of this class. A
        /// reader that dispatches on version has to compare the string itself.
        /// </summary>
        [Description("Wykorzystana wersja DTO\r\nNazewnictwo zgodnie ze standardem : V1, V2, V3, itd.")]
        public string WersjaDto { get; set; }

        [Description("Sprzedawca")]
        public PodmiotV3 Sprzedawca { get; set; }

        [Description("Nabywca")]
        public PodmiotV3 Nabywca { get; set; }

        /// <summary>
        /// The part types mix version suffixes: several are V3, PodmiotUpowaznionyV2, AdnotacjeV2,
        /// KorektaV2 and StopkaV2 are V2, and Rozliczenie has none. Moving the invoice to a new
        /// version therefore means checking each part type on its own.
        /// </summary>
        [Description("Lista podmiotów trzecich (nieobowiązkowe)")]
        public ICollection<TrzeciPodmiotV3> TrzeciPodmiot { get; set; }

        [Description("Podmiot upoważniony (nieobowiązkowe)")]
        public PodmiotUpowaznionyV2 PodmiotUpowazniony { get; set; }

        [Description("Nagłówek")]
        public NaglowekV3 Naglowek { get; set; }

        [Description("Inne adnotacje na fakturze")]
        public AdnotacjeV2 Adnotacje { get; set; }

        /// <summary>
        /// The requirement for certain invoice types exists only in the attribute text. No code
        /// here enforces it, so a missing Korekta simply deserializes as null without error.
        /// </summary>
        [Description("Korekta, obowiązkowa gdy typ faktury to: KOR, KOR_ZAL lub KOR_ROZ")]
        public KorektaV2 Korekta { get; set; }

        /// <summary>
        /// Nothing here derives the VAT summary from the rows, so PodsumowanieVat and Wiersze are
        /// filled independently from the payload and can disagree.
        /// </summary>
        [Description("Podsumowanie VAT")]
        public ICollection<PodsumowanieVatV3> PodsumowanieVat { get; set; }

        [Description("Lista wierszy faktury")]
        public ICollection<WierszV3> Wiersze { get; set; }

        [Description("Dodatkowe rozliczenia na fakturze (nieobowiązkowe)")]
        public Rozliczenie Rozliczenie { get; set; }

        [Description("Płatność (nieobowiązkowe)")]
        public PlatnoscV3 Platnosc { get; set; }

        [Description("Warunki transakcji (nieobowiązkowe)")]
        public WarunkiTransakcjiV3 WarunkiTransakcji { get; set; }

        /// <summary>
        /// The attribute text contains \r\n escapes, so tools reading it through reflection get
        /// multi-line text with CRLF breaks.
        /// </summary>
        [Description("Zamówienie lub umowa, o których mowa w art. 106f ust. 1 pkt 4 ustawy (dla faktur zaliczkowych) w walucie, w której wystawiono fakturę zaliczkową.\r\nW przypadku faktury korygującej fakturę zaliczkową należy prezentować różnice wynikające z korekty poszczególnych pozycji zamówienia lub umowy lub storna poszczególnych korygowanych pozycji zamówienia lub umowy i prawidłowe wartości korygowanych pozycji jako osobne wiersze jeśli korekta dotyczy wartości zamówienia.\r\nW przypadku faktur korygujących faktury zaliczkowe, jeśli korekta nie dotyczy wartości zamówienia i jednocześnie zmienia wysokość podstawy opodatkowania lub podatku, należy wprowadzić zapis stornujący dany wiersz wg stanu przed korektą i zapis przywracający wartość zamówienia w celu potwierdzenia braku zmiany jego wartości")]
        public ZamowienieV3 Zamowienie { get; set; }

        [Description("Numery podmiotu lub grupy podmiotów w innych rejestrach i bazach danych (nieobowiązkowe)")]
        public StopkaV2 Stopka { get; set; }

        /// <summary>
        /// Null when omitted, which is distinct from an empty list of attachments.
        /// </summary>
        [Description("Załącznik do faktury VAT (nieobowiązkowe)")]
        public ICollection<ZalacznikV3> Zalaczniki { get; set; }
    }
}
