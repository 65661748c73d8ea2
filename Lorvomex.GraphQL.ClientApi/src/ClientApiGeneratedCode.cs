#pragma warning disable CS8601 // Possible null reference assignment.
#pragma warning restore 8618

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Holds one decree with its invoice link, contractor and audit stamps. GrossValue is a
    /// decimal, so an amount such as 123.45 keeps its exact base-10 digits instead of a binary
    /// approximation.
    /// </summary>
    public class DecreeViewModel
    {
        public System.Guid? Id { get; set; }

        public decimal? GrossValue { get; set; }

        public PostingStatusEnum? PostingStatus { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        /// <summary>
        /// CreatedBy and ModifiedBy are Guid values here, unlike the string CreatedBy and
        /// ModifiedBy on the details and entity types below, so copying between them needs a
        /// conversion.
        /// </summary>
        public System.Guid? CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public System.Guid? ModifiedBy { get; set; }

        /// <summary>
        /// Grupa typu faktury
        /// </summary>
        public InvoiceTypeGroupEnum? InvoiceTypeGroup { get; set; }

        /// <summary>
        /// Numer faktury
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Id dokumentu faktury
        /// </summary>
        public System.Guid? InvoiceDocumentId { get; set; }

        /// <summary>
        /// Id kontrahenta
        /// </summary>
        public System.Guid? ContractorId { get; set; }

        /// <summary>
        /// Contractor and ContractorId are set independently. Nothing in this class ties
        /// ContractorId to the Contractor object, so either can be null while the other is set.
        /// </summary>
        public ContractorViewModel Contractor { get; set; }

        /// <summary>
        /// Czy dokument faktury był zaakceptowany do wysłania do Fk
        /// </summary>
        public bool? IsAccepted { get; set; }
    }

    /// <summary>
    /// Pairs a PreviousCategory with a Category and a list of position names, scoped by CompanyId
    /// and UserId. The two category properties are separate references and either or both may be
    /// null.
    /// </summary>
    public class CategoryRuleViewModel
    {
        public System.Guid? Id { get; set; }

        public CategoryViewModel PreviousCategory { get; set; }

        public CategoryViewModel Category { get; set; }

        /// <summary>
        /// PositionNames has no initializer, so it stays null until assigned, and calling Add on it
        /// or enumerating it before then throws NullReferenceException.
        /// </summary>
        public System.Collections.Generic.ICollection<string> PositionNames { get; set; }

        /// <summary>
        /// IsActive has three states: true, false and null when unset. A check written as IsActive
        /// == true treats null the same as false.
        /// </summary>
        public bool? IsActive { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public System.Guid? CompanyId { get; set; }

        public System.Guid? UserId { get; set; }
    }

    /// <summary>
    /// Forms a tree of accounts. Children holds nested AccountViewModel objects and ParentId holds
    /// a parent key, but nothing here keeps a child's ParentId equal to its parent's Id. A walk
    /// over Children must treat a null collection as a leaf.
    /// </summary>
    public class AccountViewModel
    {
        public System.Guid? Id { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public System.Guid? FinancialYearId { get; set; }

        public bool? IsFinal { get; set; }

        public bool? IsDisabled { get; set; }

        public AccountTypeEnum? AccountType { get; set; }

        public System.Guid? ParentId { get; set; }

        public System.Guid? CompanyId { get; set; }

        public System.Collections.Generic.ICollection<AccountViewModel> Children { get; set; }

        /// <summary>
        /// Categories and Settlements, like Children, are null until assigned rather than empty.
        /// </summary>
        public System.Collections.Generic.ICollection<CategoryViewModel> Categories { get; set; }

        public System.Collections.Generic.ICollection<SettlementsViewModel> Settlements { get; set; }
    }

    /// <summary>
    /// Flattens a profile and its application into one object. The AvailableProfile fields carry
    /// the same Id, Name and Key trio as AvailableApplicationProfileViewModel, and the Application
    /// fields carry the trio of AvailableApplicationViewModel.
    /// </summary>
    public class ApplicationProfileViewModel
    {
        public System.Guid? AvailableProfileId { get; set; }

        public string AvailableProfileName { get; set; }

        public string AvailableProfileKey { get; set; }

        public System.Guid? ApplicationId { get; set; }

        public string ApplicationKey { get; set; }

        public string ApplicationName { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Holds the display subset of a company: Name, Identifier, Address, IsMainCompany and audit
    /// fields. Address is an AddressViewModel rather than the AddressReadEntity used by
    /// CompanyReadEntity, so copying between the two needs a separate address mapping.
    /// </summary>
    public class CompanyDetailsViewModel
    {
        public System.Guid? Id { get; set; }

        public string Name { get; set; }

        public string Identifier { get; set; }

        public AddressViewModel Address { get; set; }

        public bool? IsMainCompany { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    public class AvailableApplicationProfileViewModel
    {
        public System.Guid? Id { get; set; }

        public string Name { get; set; }

        public string Key { get; set; }
    }

    /// <summary>
    /// Has the same three properties as AvailableApplicationProfileViewModel but is a distinct
    /// type, so an instance of one cannot be assigned to a variable of the other without copying.
    /// </summary>
    public class AvailableApplicationViewModel
    {
        public System.Guid? Id { get; set; }

        public string Name { get; set; }

        public string Key { get; set; }
    }

    public partial class CompanyReadEntity
    {
        public string Name { get; set; }

        /// <summary>
        /// Identifier, IdentifierType, VatNumberUe and Nip are four separate fields. Nothing in
        /// this class derives Nip from Identifier or checks that IdentifierType matches the
        /// Identifier text.
        /// </summary>
        public string Identifier { get; set; }

        public IdentifierType? IdentifierType { get; set; }

        public string VatNumberUe { get; set; }

        public System.Guid? TenantId { get; set; }

        /// <summary>
        /// Tenant is set separately from TenantId. It links back through TenantReadEntity.Companys,
        /// so a populated graph can lead from a company to its tenant and back to the same company.
        /// </summary>
        public TenantReadEntity Tenant { get; set; }

        /// <summary>
        /// RoleAssignments is null until assigned. An empty collection and a null one are different
        /// states for any caller that tests for them.
        /// </summary>
        public System.Collections.Generic.ICollection<RoleAssignmentReadEntity> RoleAssignments { get; set; }

        public bool? IsDemo { get; set; }

        public AddressReadEntity Address { get; set; }

        public bool? IsMainCompany { get; set; }

        public string Nip { get; set; }

        public System.Guid? Id { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    public class TenantReadEntity
    {
        /// <summary>
        /// SubscriptionNumber below is a string, so a nine-digit value that starts with 0 keeps its
        /// leading zero, which an int would drop.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 9-cyfrowy numer abonencki dostarczony przez GUS
        /// </summary>
        public string SubscriptionNumber { get; set; }

        public TenantStatus? Status { get; set; }

        /// <summary>
        /// Identyfikator tenanta na rynkach, na których on występuje jako podatnik współpracujący np. w PL jest to NIP, w DE jest to  USt-IdNr / Steuer-Nummer itp
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Uses the same IdentifierType enum as CompanyReadEntity, so values copy directly between
        /// tenant and company. ContractorResponse uses PostingIdentifierTypeEnum instead, and that
        /// needs an explicit mapping.
        /// </summary>
        public IdentifierType? IdentifierType { get; set; }

        public string VatNumberUe { get; set; }

        /// <summary>
        /// Companys and Users are null until assigned. Each company here can point back to this
        /// tenant through its own Tenant property.
        /// </summary>
        public System.Collections.Generic.ICollection<CompanyReadEntity> Companys { get; set; }

        public System.Collections.Generic.ICollection<UserReadEntity> Users { get; set; }

        public string DecisionReason { get; set; }

        /// <summary>
        /// DecisionDate and DecisionReason are independent nullable fields, and either can be set
        /// without the other.
        /// </summary>
        public System.DateTime? DecisionDate { get; set; }

        public SourceServiceEnum? SourceService { get; set; }

        public DesktopStatus? DesktopStatus { get; set; }

        public AddressReadEntity Address { get; set; }

        public bool? AccountOffice { get; set; }

        public System.Guid? Id { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Holds a role by Name, SystemType and BusinessName, all plain strings, plus audit fields. It
    /// holds no reference to a company or to a role assignment.
    /// </summary>
    public class RoleReadEntity
    {
        public string Name { get; set; }

        public string SystemType { get; set; }

        public string BusinessName { get; set; }

        public System.Guid? Id { get; set; }

        public System.DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Summarises VAT by register and tax rate. Net, Vat and Gross are separate decimals, and
    /// nothing here checks that Net plus Vat equals Gross: 100.00 net with 23.00 VAT gives 123.00
    /// gross only if the sender filled it that way.
    /// </summary>
    public class VatSummaryResponse
    {
        public System.Guid? Id { get; set; }

        /// <summary>
        /// VAT
        /// </summary>
        public decimal? Vat { get; set; }

        /// <summary>
        /// Brutto
        /// </summary>
        public decimal? Gross { get; set; }

        /// <summary>
        /// Netto
        /// </summary>
        public decimal? Net { get; set; }

        /// <summary>
        /// Pozycje GTU
        /// </summary>
        public System.Collections.Generic.ICollection<GtuCodeEnum> GtuItems { get; set; }

        /// <summary>
        /// Stawka podatku
        /// </summary>
        public StawkaPodatku? TaxRate { get; set; }

        /// <summary>
        /// Id rejestru VAT
        /// </summary>
        public System.Guid? VatRegisterId { get; set; }

        /// <summary>
        /// Nazwa rejestru VAT
        /// </summary>
        public string VatRegisterName { get; set; }
    }

    /// <summary>
    /// Dane kontrahenta
    /// </summary>
    public class ContractorResponse
    {
        /// <summary>
        /// Id kontrahenta
        /// </summary>
        public System.Guid? Id { get; set; }

        /// <summary>
        /// TypIdentyfikatora
        /// </summary>
        public PostingIdentifierTypeEnum? IdentifierType { get; set; }

        /// <summary>
        /// Identyfikator
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Name and the address parts Street, Place and PostCode are separate strings. A formatted
        /// address has to be joined from them by the caller.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Typ pochodzenia kontrahenta
        /// </summary>
        public ContractorOriginTypeEnum? ContractorOriginType { get; set; }

        public ContractorRelatedTypeEnum? ContractorRelatedType { get; set; }

        public string Street { get; set; }

        public string Place { get; set; }

        public string PostCode { get; set; }
    }

    /// <summary>
    /// Holds one decree line with its account, category, line type, Value and a Positions
    /// collection. Value is a single decimal that this class does not compute from Positions.
    /// </summary>
    public class DecreeLineResponse
    {
        public System.Guid? Id { get; set; }

        /// <summary>
        /// AccountNameAndNumber is a ready-made string beside the Account object, so the two can
        /// disagree if only one is updated.
        /// </summary>
        public string AccountNameAndNumber { get; set; }

        public System.Guid? CategoryId { get; set; }

        /// <summary>
        /// CategoryId, CategoryMlKey and CategoryName are three loose fields rather than one
        /// category object, and each may be null on its own.
        /// </summary>
        public string CategoryMlKey { get; set; }

        public string CategoryName { get; set; }

        /// <summary>
        /// Account can be replaced freely on this object. The CanAccountBeChanged flag below is
        /// only carried data and is not enforced here.
        /// </summary>
        public AccountResponse Account { get; set; }

        /// <summary>
        /// Informacja czy dla typu linii dekretu konto może być zmieniane
        /// </summary>
        public bool? CanAccountBeChanged { get; set; }

        public DecreeLineTypeEnum? LineType { get; set; }

        public AccountTypeEnum? AccountType { get; set; }

        public decimal? Value { get; set; }

        public System.Collections.Generic.ICollection<PositionDetailsResponse> Positions { get; set; }
    }

    /// <summary>
    /// Describes an on/off setting by SettingId and SettingType.
    /// AcceptBeforeSendToFkSettingResponse repeats these five fields and adds Params, but the two
    /// share no base type, so code reading both must handle each class separately.
    /// </summary>
    public class AutoPostingOfInvoicesSettingResponse
    {
        public System.Guid? SettingId { get; set; }

        public SettingTypeEnum? SettingType { get; set; }

        public bool? IsActive { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    public class AcceptBeforeSendToFkSettingResponse
    {
        /// <summary>
        /// Params is null unless assigned, so check it before reading its members.
        /// </summary>
        public AcceptBeforeSendToFkParams Params { get; set; }

        public System.Guid? SettingId { get; set; }

        public SettingTypeEnum? SettingType { get; set; }

        public bool? IsActive { get; set; }

        public System.DateTime? ModifiedAt { get; set; }

        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Describes a stored attachment by FileName and BlobPath. IsInvoice and InvoiceDocumentType
    /// are separate fields that nothing here keeps consistent.
    /// </summary>
    public class AttachmentDetails
    {
        public System.Guid? Id { get; set; }

        public string FileName { get; set; }

        public string BlobPath { get; set; }

        /// <summary>
        /// Size is a long, so a size above int.MaxValue bytes, about 2 GB, still fits.
        /// </summary>
        public long? Size { get; set; }

        public AttachmentConfirmationType? ConfirmationType { get; set; }

        public bool? IsInvoice { get; set; }

        public InvoiceDocumentType? InvoiceDocumentType { get; set; }
    }

    /// <summary>
    /// Records one recipient by Email with the time in SharedAt. Email is a plain string and is not
    /// validated here.
    /// </summary>
    public class RecipientDetails
    {
        public System.Guid? Id { get; set; }

        public string Email { get; set; }

        public System.DateTime? SharedAt { get; set; }
    }

    /// <summary>
    /// The Description attributes on this class and on the message classes below only attach text
    /// that can be read through reflection or TypeDescriptor. They do not change how the properties
    /// are read, written or serialized.
    /// </summary>
    [System.ComponentModel.Description("Informacja o rezultacie operacji pobrania faktur z KSeF")]
    public class OnDownloadInvoicesBatchResultUserMessage
    {
        /// <summary>
        /// Imported and ImportedSelfInvoicing are two independent counts, and the class neither
        /// adds nor compares them.
        /// </summary>
        [System.ComponentModel.Description("Liczba pobranych faktur")]
        public int? Imported { get; set; }

        [System.ComponentModel.Description("Liczba pobranych faktur typu Samofakturowanie")]
        public int? ImportedSelfInvoicing { get; set; }

        /// <summary>
        /// DateRange is a reference with no default, so it is null when the sender omits it.
        /// </summary>
        [System.ComponentModel.Description("Zlecony zakres dat dla faktur sprzedażowych")]
        public DateTimeRange DateRange { get; set; }

        [System.ComponentModel.Description("Typ pobieranych faktur - sprzedażowe/zakupowe")]
        public InvoiceBound? InvoiceBound { get; set; }

        [System.ComponentModel.Description("Stan procesu pobierania faktur")]
        public DownloadStateUserMessage? State { get; set; }

        /// <summary>
        /// As the descriptions read, this goes with StateTime: a StateTime of 12:00:00 with
        /// PendingTimeInSeconds 90 puts the end of Pending at 12:01:30. The class itself does no
        /// such arithmetic.
        /// </summary>
        [System.ComponentModel.Description("Liczba sekund po którym skończy się state Pending")]
        public int? PendingTimeInSeconds { get; set; }

        [System.ComponentModel.Description("Czas ustawienia nowego stanu (state)")]
        public System.DateTime? StateTime { get; set; }

        [System.ComponentModel.Description("Liczba pobranych paczek z fakturami")]
        public int? TotalPackagesDownloaded { get; set; }

        /// <summary>
        /// Every class here named On...UserMessage declares its own SimultaneousRunRelatedTypes,
        /// RefreshNeeded and RetryCount, with no shared base class or interface. Code that handles
        /// all of them must read each type's copy separately.
        /// </summary>
        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        /// <summary>
        /// RetryCount null and RetryCount 0 are different values, and a sender that leaves it unset
        /// gives null, not 0.
        /// </summary>
        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Negatywny wynik dekretacji faktur
    /// </summary>
    [System.ComponentModel.Description("Negatywny wynik dekretacji faktur")]
    public class OnGetWhiteListItemsStatusUserMessage
    {
        /// <summary>
        /// The element type is Guid?, so the list can hold null entries and can also be null
        /// itself.
        /// </summary>
        [System.ComponentModel.Description("Lista Id faktur zleconych do sprawdzenia rechunków na białej liście")]
        public System.Collections.Generic.ICollection<System.Guid?> InvoiceIds { get; set; }

        /// <summary>
        /// WhiteListed, NotWhiteListed and ErrorItems are three separate lists. Nothing here checks
        /// that together they cover InvoiceIds: ten ids could come back as 7, 2 and 1, or with some
        /// ids in no list.
        /// </summary>
        [System.ComponentModel.Description("Liczba sprawdzanych faktur")]
        public System.Collections.Generic.ICollection<WhiteListItem> WhiteListed { get; set; }

        [System.ComponentModel.Description("Lista faktur nie będących na białej liście")]
        public System.Collections.Generic.ICollection<WhiteListItem> NotWhiteListed { get; set; }

        [System.ComponentModel.Description("Lista faktur których nie udało sie sprawdzić serwisie")]
        public System.Collections.Generic.ICollection<WhiteListItem> ErrorItems { get; set; }

        [System.ComponentModel.Description("Zlecona data realizacji sprawdzenia statusów na białej liście")]
        public System.DateTime? Date { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Negatywny wynik dekretacji faktur
    /// </summary>
    [System.ComponentModel.Description("Negatywny wynik dekretacji faktur")]
    public class OnPostInvoicesFailedUserMessage
    {
        /// <summary>
        /// Failed invoices are named here by number strings, unlike the Guid lists in the
        /// white-list, delete and UPO messages.
        /// </summary>
        [System.ComponentModel.Description("Numery faktur")]
        public System.Collections.Generic.ICollection<string> InvoiceNumbers { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    public class OnDeleteInvoicesResultUserMessage
    {
        /// <summary>
        /// Deleted is a count, while ErrorItems and InvoicesId are lists. Nothing enforces Deleted
        /// plus ErrorItems.Count equal to InvoicesId.Count: for 5 submitted ids with 1 error, the
        /// value 4 comes only from the sender.
        /// </summary>
        [System.ComponentModel.Description("Liczba prawidłowo usuniętych faktur")]
        public int? Deleted { get; set; }

        [System.ComponentModel.Description("Lista faktur, które nie zostały usunięte.")]
        public System.Collections.Generic.ICollection<NotEligibleDeleteInvoices> ErrorItems { get; set; }

        [System.ComponentModel.Description("Lista ID faktur, które zostały przekazane do usunięcia.")]
        public System.Collections.Generic.ICollection<System.Guid?> InvoicesId { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Wynik dodawania i zmiany informacji dodanych do faktury OCR.
    /// </summary>
    [System.ComponentModel.Description("Wynik zmiany statusu dekretacji faktur")]
    public class OnOcrInvoiceImportedUserMessage
    {
        /// <summary>
        /// A single Guid identifies the invoice, and the message carries no other invoice data.
        /// </summary>
        [System.ComponentModel.Description("Numer faktury OCR")]
        public System.Guid? InvoiceId { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Informacja o rezultacie operacji wysyłania faktur do KSeF 
    /// </summary>
    [System.ComponentModel.Description("Operacja rozłączenia sesji w KSeF")]
    public class OnUploadInvoicesResultUserMessage
    {
        /// <summary>
        /// Successful and failed items arrive in two separate lists, and either list may be null
        /// rather than empty.
        /// </summary>
        [System.ComponentModel.Description("Lista elementów zakończonych powodzeniem")]
        public System.Collections.Generic.ICollection<UploadInvoicesResultItem> SuccessItems { get; set; }

        [System.ComponentModel.Description("Lista elementów zakończonych niepowodzeniem")]
        public System.Collections.Generic.ICollection<UploadInvoicesResultItem> ErrorItems { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Has none of RefreshNeeded, RetryCount or SimultaneousRunRelatedTypes. It only ties a
    /// RegistrationNumber string to a CompanyId and an InvoiceId.
    /// </summary>
    public class RegistrationNumberCreated
    {
        public System.Guid? CompanyId { get; set; }

        public System.Guid? InvoiceId { get; set; }

        public string RegistrationNumber { get; set; }
    }

    /// <summary>
    /// Informacja o rezultacie operacji wysyłania faktur do KSeF
    /// </summary>
    [System.ComponentModel.Description("Informacja o rezultacie operacji wysyłania faktur do KSeF")]
    public class OnSendingInvoicesResultUserMessage
    {
        [System.ComponentModel.Description("Lista faktur wysłanych do KSeF")]
        public System.Collections.Generic.ICollection<SendingInvoiceItemMessage> SuccessItems { get; set; }

        [System.ComponentModel.Description("Lista faktur, które nie zostały wysłane")]
        public System.Collections.Generic.ICollection<SendingInvoiceItemMessage> ErrorItems { get; set; }

        /// <summary>
        /// Any code that reads or writes Invoices gets an obsolete warning at compile time, and the
        /// attribute's message points to SuccessItems and ErrorItems instead.
        /// </summary>
        [System.Obsolete("Ta lista została podzielona na successItems i errorItems.")]
        public System.Collections.Generic.ICollection<SendingInvoiceItemMessage> Invoices { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Wynik zmiany statusu dekretacji faktur
    /// </summary>
    [System.ComponentModel.Description("Wynik zmiany statusu dekretacji faktur")]
    public class OnAttachmentShareActionResultUserMessage
    {
        /// <summary>
        /// ShareId, Message and NotificationType are set independently, so a message can carry text
        /// without a ShareId.
        /// </summary>
        [System.ComponentModel.Description("Identyfikator udostępnienia")]
        public System.Guid? ShareId { get; set; }

        [System.ComponentModel.Description("Wiadomość zwrotna")]
        public string Message { get; set; }

        [System.ComponentModel.Description("Typ notyfikacji")]
        public DocumentShareNotificationType? NotificationType { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    [System.ComponentModel.Description("Wynik operacji nadania/usunięcia uprawnień")]
    public class OnGrantKSeFPermissionsResultUserMessage
    {
        [System.ComponentModel.Description("Identyfikator podatkowy")]
        public string Identifier { get; set; }

        [System.ComponentModel.Description("Typ identyfikatora")]
        public IdentifierType? IdentifierType { get; set; }

        /// <summary>
        /// Completed is one flag for the whole set, while PermissionList holds a result for each
        /// operation. Any combination of the two can arrive, for example Completed false with some
        /// entries already listed.
        /// </summary>
        [System.ComponentModel.Description("True, kiedy wszystkie operacje w zestawie zostały ukończone")]
        public bool? Completed { get; set; }

        /// <summary>
        /// OperationType applies to the whole group rather than to each entry in PermissionList.
        /// </summary>
        [System.ComponentModel.Description("Typ operacji dla grupy uprawnień")]
        public KSeFRequestForCredentialResultType? OperationType { get; set; }

        [System.ComponentModel.Description("Lista operacji")]
        public System.Collections.Generic.ICollection<OnCredentialOperationResultUserMessage> PermissionList { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    [System.ComponentModel.Description("Operacja rozłączenia sesji w KSeF")]
    public class OnTerminateKSeFSessionResultUserMessage
    {
        /// <summary>
        /// Result is three-state: true, false, or null when the sender left it unset.
        /// </summary>
        [System.ComponentModel.Description("Wynik operacji rozłączenia sesji w KSeF")]
        public bool? Result { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    /// <summary>
    /// Wynik pobrania UPO
    /// </summary>
    [System.ComponentModel.Description("Wynik pobrania UPO")]
    public class OnGetUpoResultUserMessage
    {
        [System.ComponentModel.Description("Lista brakujących faktur")]
        public System.Collections.Generic.ICollection<MissedInvoices> MissingInvoices { get; set; }

        [System.ComponentModel.Description("Nazwa pliku")]
        public string FileName { get; set; }

        /// <summary>
        /// The file travels as a string in FileContent with FileName and MimeType beside it. This
        /// class does not encode or decode it.
        /// </summary>
        [System.ComponentModel.Description("Zawartość pliku")]
        public string FileContent { get; set; }

        [System.ComponentModel.Description("Typ MIME")]
        public string MimeType { get; set; }

        /// <summary>
        /// RequestedInvoices and ReturnedInvoices hold ids rather than numbers, so a count is their
        /// Count: 5 requested and 3 returned give Count values 5 and 3. MissingInvoices is a
        /// separate list that this class does not compute from the difference.
        /// </summary>
        [System.ComponentModel.Description("Liczba wnioskowanych faktur")]
        public System.Collections.Generic.ICollection<System.Guid?> RequestedInvoices { get; set; }

        [System.ComponentModel.Description("Liczba odebranych faktur")]
        public System.Collections.Generic.ICollection<System.Guid?> ReturnedInvoices { get; set; }

        [System.ComponentModel.Description("Typ pliku")]
        public UpoFileType? FileType { get; set; }

        [System.ComponentModel.Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [System.ComponentModel.Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public System.Collections.Generic.ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        /// <summary>
        /// Like the other messages, RetryCount here is nullable, so a null value means unset, not
        /// zero retries.
        /// </summary>
        [System.ComponentModel.Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }
}

#pragma warning restore CS8601 // Possible null reference assignment.
