/*
 * Plain data types carry invoice, attachment, e-mail notification, company, tenant and
 * document-status data between this program and remote services, mostly as property bags with no
 * behaviour. Only a few members hold logic: Base64 decoding in SodDocumentCommandDto,
 * string-to-enum parsing in InvoiceToGet, empty-to-null getters in Adres, and clearing of file
 * bytes in FileHubAttachment. Several request bodies fix their JSON member names and enum-as-text
 * format with Newtonsoft attributes, so renaming a C# property there leaves the wire format
 * unchanged. The invoice model comes in two shapes, Faktura with Adnotacje and FakturaV2 with
 * AdnotacjeV2, and some V2 nested types inherit their V1 counterparts unchanged. Send results
 * nest: InvoiceSendResponseTypeBaseDTO holds an AddAttachmentsWithEmailNotificationDTO, which in
 * turn holds the per-attachment results and the single e-mail result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lorvomex.GraphQL.ClientApi;


namespace Lorvomex.PL.Common.eArchive.DTO
{
    /// <summary>
    /// Every criterion is nullable, so an unset criterion (null) stays distinct from an explicit
    /// false or a concrete date; InvoiceIds is not initialized and is null unless assigned.
    /// </summary>
    public class KSeFInvoicesQueryFilter
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? ModifiedAfter { get; set; }

        public bool? IsSale { get; set; }
        public bool? IsSelfInvoicing { get; set; }
        public bool? IsTrading { get; set; }
        public bool? IsCost { get; set; }
        // The invoices DrasaBex (DrasaBex.InvoiceStatus) asks the KSeF invoices of
        public IEnumerable<Guid> InvoiceIds { get; set; }
    }

    /// <summary>
    /// Send options for one document, keyed by the integer DocumentId; Attachments carries each
    /// chosen attachment with its own IsPublic flag, apart from the IsAttachmentsDefaultPrivate
    /// default, and ExpirationLinkDate stays null when no expiry is given.
    /// </summary>
    public class FileHubSendingSettingsDTO
    {
        public int DocumentId { get; set; }
        public bool IncludePdf { get; set; }
        public bool IncludeXml { get; set; }
        public bool SaveUrlLink { get; set; }
        public FileHubAttachmentsSendTypeEnum AttachmentSendType { get; set; }
        public string EmailMessage { get; set; }
        public bool UseAlsoMainEmailAddress { get; set; }
        public bool IsPinProtection { get; set; }
        public bool IsKSeFAttachmentsOnly { get; set; }
        public bool IsAttachmentsDefaultPrivate { get; set; }
        public DateTime? ExpirationLinkDate { get; set; }
        public List<string> EmailAdresses { get; set; }
        public List<FileHubInvoiceAttachmentDTO> Attachments { get; set; }
    }
    /// <summary>
    /// CurrentInvoicesCount is nullable, so an absent count reads as null rather than 0; Items is
    /// not initialized and is null unless assigned.
    /// </summary>
    public class PackageStatisticDTO
    {
            public int? CurrentInvoicesCount { get; set; }
            public List<Package> Items { get; set; }

            /// <summary>
            /// PackageValue is text, not a number, so any arithmetic on it needs parsing first.
            /// </summary>
            public class Package
            {
                public PackageType? PackageType { get; set; }
                public string PackageValue { get; set; }
            }

    }
    public partial class SendEmailNotificationDTO
    {
        /// <summary>
        /// The invoice is identified twice here, by the Guid KsefInvoiceId and by the integer
        /// DocumentIdValue; nothing in this type keeps the two in step, and Success reports the
        /// outcome of the send.
        /// </summary>
        public List<string> EmailAddresses { get; set; }
        public Guid KsefInvoiceId { get; set; }
        public int DocumentIdValue { get; set; }
        public bool IncludePdf { get; set; }
        public bool IncludeXml { get; set; }

        public bool SaveUrlLink { get; set; }
        public string ShareName { get; set; }
        public bool IsProtected { get; set; }
        public DateTime? ExpirationLinkDate { get; set; }
        public bool Success { get; set; }
    }

/// <summary>
/// Groups the outcome of one document's send: one wrapped result per attachment plus one wrapped
/// result for the e-mail notification, tied together by DocumentId.
/// </summary>
public class AddAttachmentsWithEmailNotificationDTO
{
    /// <summary>
    /// One entry per attachment, so a partial failure shows as a mix of successful and failed
    /// results in the list rather than as a single flag.
    /// </summary>
    public List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> AddAttachmentResponseList { get; set; }

    public ILorvomexCloudResult<SendEmailNotificationDTO> SendEmailNotification { get; set; }

    public int DocumentId { get; set; }
}

    /// <summary>
    /// Success is a plain bool, while Message and NotificationError carry free text; SourceId is
    /// nullable and stays null when no source is given.
    /// </summary>
    public class NotificationEmailResponseTypeDTO
    {
        public Guid? SourceId { get; set; }
        public int DocumentId { get; set; }
        public List<string> EmailList { get; set; }
        public string Message { get; set; }
        public bool Success { get; set; }
        public string NotificationError { get; set; }
    }
    /// <summary>
    /// Flat row of invoice data in which amounts, dates and enum fields are all nullable, so
    /// missing data stays null instead of becoming 0 or a default enum member.
    /// </summary>
    public class CardIndexInvoiceDTO
    {
        public Guid Guid { get; set; }
        public KSeFInvoiceSchemaVersion? SchemaVersion { get; set; }
        public string DownloadedByModules { get; set; }
        public int DownloadedByModulesBits { get; set; }
        public string DocumentNumber { get; set; }
        public RodzajFaktury? DocumentType { get; set; }
        public InvoiceBoundEnumType? DocumentBound { get; set; }
        public string IssuerName { get; set; }
        public string IssuerNIP { get; set; }
        public string RecipientName { get; set; }
        public string RecipientNIP { get; set; }
        /// <summary>
        /// Gross, net and VAT values are independent fields; nothing here derives one from the
        /// others, so they are not checked to add up.
        /// </summary>
        public decimal? ValueGross { get; set; }
        public DateTime? IssueDate { get; set; }
        public DateTime? IssueDateKSeF { get; set; }
        public string DocumentNumberKSeF { get; set; }
        public KSeFStatusEnumType? StatusKSeF { get; set; }
        public string StatusErrorDescriptionKSeF { get; set; }
        public InvoicePostingStatusEnumType? InvoicePostingStatus { get; set; }
        public string RegistrationNumber { get; set; }
        public decimal? NetValue { get; set; }
        public decimal? VatValue { get; set; }
        public string Currency { get; set; }
        public string SelfInvoicing { get; set; }

        public int? TemplateId { get; set; }
        public String TemplateName { get; set; }
    }
    /// <summary>
    /// Abstract, so only derived response types can be created; the sole shared member is Exists.
    /// </summary>
    public abstract class CompanyExistsResponseTypeBase
    {
        public bool Exists { get; set; }
    }
    /// <summary>
    /// IdentifierType is typed as an enum here, and both addresses share the AddressTypeBaseDTO
    /// shape; either address is null when not set.
    /// </summary>
    public class CompanyTypeBaseDTO
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string NIP { get; set; }
        public string Identifier { get; set; }
        public IdentifierTypeEnum IdentifierType { get; set; }
        // The company data DrasaBex.GetCompanyByIdAsync (Lorvomex.PL.Common.eArchive.DrasaBex) fills
        public Guid? TenantId { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedById { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public AddressTypeBaseDTO RegisteredOffice { get; set; }
        public AddressTypeBaseDTO CorrespondenceAddress { get; set; }
    }
    /// <summary>
    /// Address of a tenant or company (registered office, correspondence address), as the cloud
    /// gives it (Lorvomex.PL.Common.eArchive.DrasaBex).
    /// </summary>
    public class AddressTypeBaseDTO
    {
        public string BuildingNumber { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string FlatNumber { get; set; }
        public string PostalCode { get; set; }
        public string Street { get; set; }
        public string State { get; set; }
        public string AdditionalInformation { get; set; }
    }
    public class CreateCompanyResponseTenantTypeBaseDTO
    {
        public Guid Id { get; set; }
    }
    /// <summary>
    /// The tenant comes back as a nested object holding only its Id, not as a plain Guid field.
    /// </summary>
    public class CreateCompanyResponseTypeBaseDTO
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public IdentifierTypeEnum IdentifierType { get; set; }
        public CreateCompanyResponseTenantTypeBaseDTO Tenant { get; set; }
    }
    /// <summary>
    /// IdentifierType is a string here, unlike the enum used in CompanyTypeBaseDTO and
    /// CreateCompanyResponseTypeBaseDTO, so an enum value must be turned into text when this
    /// request is built.
    /// </summary>
    public abstract class CreateCompanyTypeBaseDTO
    {
        public Guid TenantId { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string IdentifierType { get; set; }
    }
    /// <summary>
    /// TenantId and CompanyId are nullable, but Status is not, so a response without a status still
    /// reads as the enum's zero value.
    /// </summary>
    public class CreateOrganizationResponseDTO
    {
        public Guid? TenantId { get; set; }
        public TenantStatus Status { get; set; }
        public Guid? CompanyId { get; set; }
    }
    public class CurrentUserResponseTypeDTO
    {
        public string Email { get; set; }
    }
    public class DeleteInvoicesResponseTypeDto
    {
        /// <summary>
        /// Pairs the notification payload with a nullable result state; both may be null.
        /// </summary>
        public WebsocketNotificationTypeDto NotificationModel { get; set; }
        public KSeFSubscriptionStateEnumType? Result { get; set; }
    }
    public class GetDocumentListUriRequestBodyDto
    {
        /// <summary>
        /// Only this constructor exists, so the type has no parameterless constructor; the given
        /// list reference is stored as is, not copied.
        /// </summary>
        public GetDocumentListUriRequestBodyDto(List<System.Guid> documentIds, string target)
        {
            DocumentIdList = documentIds;
            Target = target;
        }

        /// <summary>
        /// JsonProperty fixes the camel-case JSON names, so renaming DocumentIdList or Target in C#
        /// does not change the request body.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentIdList")]
        public List<System.Guid> DocumentIdList { get; set; }
        [Newtonsoft.Json.JsonProperty("target")]
        public string Target { get; set; }
    }
    public partial class AddAttachmentResponseTypeBaseDTO
    {
        /// <summary>
        /// Every member except Success is nullable or a reference, so a failed add can come back
        /// with only Success and Message set; Size is typed as object and carries whatever value it
        /// was given.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? CreatedBy { get; set; }
        public string FileName { get; set; }
        public DateTime? CreatedAt { get; set; }
        public bool? IsPublic { get; set; }
        public object Size { get; set; }
        public Guid? SourceId { get; set; }
        public string Message { get; set; }
        public bool Success { get; set; }
        public int? AttachmentDbId { get; set; }
    }
    public class FileHubInvoiceAttachmentDTO
    {
        /// <summary>
        /// Declaring the three-argument constructor removes the compiler's implicit parameterless
        /// one, so this empty constructor keeps object initializers and parameterless creation
        /// working.
        /// </summary>
        public FileHubInvoiceAttachmentDTO()
        {

        }

        public FileHubInvoiceAttachmentDTO(int id, bool isPublic, string fileName)
        {
            Id = id;
            IsPublic = isPublic;
            FileName = fileName;
        }

        public int Id { get; set; }
        public bool IsPublic { get; set; }
        public string FileName { get; set; }
    }
    public class FileHubNotificationEmailDTO
    {
        public List<string> EmailAddresses { get; set; }
        public bool IncludePdf { get; set; }
        public bool IncludeXml { get; set; }
        public bool SaveUrlLink { get; set; }
        public bool UseAlsoMainEmailAddress { get; set; }
        public string EmailMessage { get; set; }
        public string ShareName { get; set; }
        public bool IsProtected { get; set; }
        public DateTime? ExpirationLinkDate { get; set; }
    }
    public partial class FileHubInvoiceSendAttachmentsDTO
    {
        /// <summary>
        /// Describes one sale document's attachment send: SelectedAttachments lists the chosen
        /// attachments, and Notification holds the e-mail options that go with them.
        /// </summary>
        public int DocumentId { get; set; }

        /// <summary>
        /// Getter-only and constant, so every instance reports the same owner table name and no
        /// assignment or deserializer can change it.
        /// </summary>
        public string AttachmentsOwnerTableName { get { return "SaleDocument"; } }
        public Guid InvoiceKsefGuid { get; set; }
        public string InvoiceNumber { get; set; }
        public bool IsPublicAttachmentDefault { get; set; }
        public bool IsKSeFAttachmentsOnly { get; set; }
        public bool HasAttachmentsByUserChoice { get; set; }

        public FileHubAttachmentsSendTypeEnum AttachmentSendType { get; set; }
        public List<FileHubInvoiceAttachmentDTO> SelectedAttachments { get; set; }
        public FileHubNotificationEmailDTO Notification { get; set; }
    }
    public class SodCloudDocumentPreviewsDTO
    {
        public Guid DocumentGuid { get; set; }
        /// <summary>
        /// Holds the preview as a parsed XDocument together with the time it was fetched;
        /// DocumentFetchTime is not nullable and reads as DateTime.MinValue when unset.
        /// </summary>
        public XDocument SodDocumentPreview { get; set; }
        public DateTime DocumentFetchTime { get; set; }
    }
    [Newtonsoft.Json.JsonObject("DocumentCommand")]
    public class SodDocumentCommandDto
    {
        public List<string> Target { get; set; }
        public string Type { get; set; }
        public string Encoding { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Turns the Base64 text in Content into a string: Content is first decoded to bytes, then
        /// the bytes are read as UTF-8. Example: Content "QUJD" gives the bytes 65, 66, 67, which
        /// read as "ABC".
        /// </summary>
        public String DecodedContent()
        {
            // Convert.FromBase64String throws ArgumentNullException when Content is null and
            // FormatException when it is not valid Base64, so callers get an exception, not an
            // empty string.
            byte[] decodedBytes = Convert.FromBase64String(Content);
            // The bytes are decoded as UTF-8, so the result does not depend on the host's
            // regional settings.
            return System.Text.Encoding.UTF8.GetString(decodedBytes);
        }
        public string DocumentUrl { get; set; }
        public Guid DocumentId { get; set; }
        public SodViewDataDto ViewData { get; set; }

    }
    public class EnvironmentTypeBaseDTO
    {
        public Guid EnvironmentId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
    }
    [Newtonsoft.Json.JsonObject("CloudEvent")]
    public class SodCloudEventDto
    {
        public Guid CloudEventId { get; set; }
        /// <summary>
        /// The document command is nested inside the event, so a command is reached through its
        /// event's DocumentCommand.
        /// </summary>
        public SodDocumentCommandDto DocumentCommand { get; set; }
    }
    public class SodProductDTO
    {
        /// <summary>
        /// Product data is kept as text, VatRate and PKWiU included, so no numeric or code
        /// validation happens here.
        /// </summary>
        public int ProductId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string UnitOfMeassure { get; set; }
        public string VatRate { get; set; }
        public string ProductType { get; set; }
        public string PKWiU { get; set; }
    }
    public class SetTargetStatusForDocumentsByListDtoV3
    {
        /// <summary>
        /// The given document list is stored by reference, so changing that list after construction
        /// also changes the request body.
        /// </summary>
        public SetTargetStatusForDocumentsByListDtoV3(string target, TargetVisibilityValue visibility, List<DocumentsListDtoV3> sodDocumentsList)
        {
            Target = target;
            Visibility = visibility;
            SodDocumentsList = sodDocumentsList;
        }
        [Newtonsoft.Json.JsonProperty("target")]
        public string Target { get; set; }
        /// <summary>
        /// StringEnumConverter writes Visibility as its member name under "targetValue" instead of
        /// as a number, so renaming an enum member changes the JSON value.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("targetValue")]
        public TargetVisibilityValue Visibility { get; set; }
        /// <summary>
        /// The C# name SodDocumentsList appears on the wire as "documentsList".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("documentsList")]
        public List<DocumentsListDtoV3> SodDocumentsList { get; set; }

    }
    public class DocumentsListDtoV3
    {
        [Newtonsoft.Json.JsonProperty("documentId")]
        public Guid DocumentId { get; set; }

        [Newtonsoft.Json.JsonProperty("documentNo")]
        public string DocumentNumer { get; set; }
        /// <summary>
        /// Serialized by member name; renaming a LorvomexEDokumentyDocumentStatus member changes the
        /// "documentStatus" value on the wire.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Newtonsoft.Json.JsonProperty("documentStatus")]
        public LorvomexEDokumentyDocumentStatus DocumentStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("documentStatusMessage")]
        public string DocumentStatusMessage { get; set; }
        /// <summary>
        /// Returns exactly what object.ToString returns, the full type name, so two instances print
        /// the same regardless of their content.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

    }
    [Newtonsoft.Json.JsonObject("SodViewData")]
    public class SodViewDataDto
    {
        public string Status { get; set; }
        public string TypDokumentu { get; set; }
        public string Numer { get; set; }
        public string PelnaNazwa { get; set; }
        public string Nip { get; set; }
        /// <summary>
        /// DataWystawienia and DataDostawy are non-nullable and read as DateTime.MinValue when
        /// missing, while DataWplywu is nullable and stays null.
        /// </summary>
        public DateTime DataWystawienia { get; set; }
        public DateTime DataDostawy { get; set; }
        public DateTime? DataWplywu { get; set; }
        /// <summary>
        /// The amounts are non-nullable decimals, so a missing amount reads as 0, not as null.
        /// </summary>
        public decimal WartoscNetto { get; set; }
        public decimal KwotaBrutto { get; set; }
        public decimal KwotaVat { get; set; }
        public string Waluta { get; set; }
        public string Opis { get; set; }
        public string Uwagi { get; set; }
    }
    public class TagDto
    {
        /// <summary>
        /// Id and IsActive are nullable, so a tag can be described by Name alone.
        /// </summary>
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public bool? IsActive { get; set; }
    }
    public class WebsocketNotificationTypeDto
    {
        public Guid? UserId { get; set; }
        public Guid? CompanyId { get; set; }
        public string Message { get; set; }

        public Guid? NotificationId { get; set; }
        public DateTime? Timestamp { get; set; }
        public bool? Visited { get; set; }
        public bool? HasDownloadableContent { get; set; }
        /// <summary>
        /// Carries a response as raw JSON text; nothing in this type parses it.
        /// </summary>
        public string ResponseJson { get; set; }
        public KSeFSubscriptionStateEnumType? State { get; set; }
    }
    public partial class InvoiceSendResponseTypeBaseDTO
    {
        /// <summary>
        /// InvoiceKsefId is kept as a string here, while the other DTOs in this file use Guid ids,
        /// and AddAttachmentsWithEmailNotificationResponse is null when no attachment or e-mail
        /// step result is attached.
        /// </summary>
        public string InvoiceKsefId { get; set; }
        public string InvoiceNumber { get; set; }
        public int DocumentId { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
        public AddAttachmentsWithEmailNotificationDTO AddAttachmentsWithEmailNotificationResponse { get; set; }
    }

    public class InvoiceStatusTypeBaseDTO
    {
        public Guid Id { get; set; }
        public string KsefNumber { get; set; }
        /// <summary>
        /// KSeFStatus is non-nullable here, unlike StatusKSeF in CardIndexInvoiceDTO, so a missing
        /// status reads as the enum's zero value.
        /// </summary>
        public KSeFStatusEnumType KSeFStatus { get; set; }
        public DateTime? KsefDate { get; set; }
    }

    public class InvoiceToGet
    {
        /// <summary>
        /// Bound, status and schema version arrive as strings; SchemaVersionEnum and
        /// InvoiceBoundEnum convert them into enums again on every read, and nothing is cached.
        /// </summary>
        public Guid Id { get; set; }
        public string InvoiceBound { get; set; }
        public DateTime? KsefDate { get; set; }
        public string KsefNumber { get; set; }
        public string KsefStatus { get; set; }
        public string SchemaVersion { get; set; }

        /// <summary>
        /// Resolves the schema version in two steps: first as an enum member name, then through
        /// three fixed string codes. Example: "V2" parses directly, "V12648" falls through to the
        /// switch and gives V2, and null or any other text throws.
        /// </summary>
        public KSeFInvoiceSchemaVersion SchemaVersionEnum
        {
            get
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text, so "2"
                // yields the enum value 2 even when no member has that value.
                if (Enum.TryParse<KSeFInvoiceSchemaVersion>(SchemaVersion, out KSeFInvoiceSchemaVersion enumVal))
                    return enumVal;

                switch (this.SchemaVersion)
                {
                    case "V11089":
                        return KSeFInvoiceSchemaVersion.V1;
                    case "V12648":
                        return KSeFInvoiceSchemaVersion.V2;
                    case "V13775":
                        return KSeFInvoiceSchemaVersion.V3;
                    default:
                        // A plain Exception that includes the unmatched SchemaVersion text, so
                        // callers cannot catch this case by a specific exception type.
                        throw new Exception("Nieobsługiwana wersja DTO KSEF: " + this.SchemaVersion);
                }
            }
        }

        /// <summary>
        /// Never throws: the TryParse result is ignored, so null or unrecognised text returns
        /// default(InvoiceBoundEnumType), the value 0.
        /// </summary>
        public InvoiceBoundEnumType InvoiceBoundEnum
        {
            get
            {
                Enum.TryParse<InvoiceBoundEnumType>(InvoiceBound, out var enumVal);
                return enumVal;
            }
        }
        public int? TemplateId { get; set; }
    }

    public class TenantTypeBaseDTO
    {
        /// <summary>
        /// Same identity shape as CompanyTypeBaseDTO, but with Description and no tenant id or
        /// modification fields.
        /// </summary>
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public IdentifierTypeEnum IdentifierType { get; set; }
        // The tenant data DrasaBex.GetTenantByIdAsync (Lorvomex.PL.Common.eArchive.DrasaBex) fills
        public string Description { get; set; }
        public AddressTypeBaseDTO RegisteredOffice { get; set; }
        public AddressTypeBaseDTO CorrespondenceAddress { get; set; }
    }

    /// <summary>
    /// Each yes/no annotation is a plain bool, and the detail objects (PowodZwolnienia,
    /// SrodekTrwalyInfo, Marza) are separate members that stay null unless assigned.
    /// </summary>
    public class Adnotacje
    {
        #region FA v1
        
        public bool MetodaKasowa { get; set; }

        public bool Samofakturowanie { get; set; }

        public bool OdwrotneObciazenie { get; set; }

        public bool PodzielonaPlatnosc { get; set; }

        public bool ZwolnieniaPodmiotowe { get; set; }


        /// <summary>
        /// Nothing here ties this object to ZwolnieniaPodmiotowe; setting the flag leaves the
        /// object null, and setting the object leaves the flag unchanged.
        /// </summary>
        public TPowodZwolnienia PowodZwolnienia { get; set; }

        public bool SrodekTrwaly { get; set; }


        public TSrodekTrwaly SrodekTrwalyInfo { get; set; }

        public bool ProceduraUproszczona { get; set; }

        public bool ProceduraMarzy { get; set; }

        public TMarza Marza { get; set; }




        public class TPowodZwolnienia
        {
            public string PodstawaZwolnienia { get; set; }
            public string Dyrektywa { get; set; }
            public string PodstawaPrawna { get; set; }
        }



        public class TSrodekTrwaly
        {
            /// <summary>
            /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
            /// </summary>
            public DateTime DataDopuszczenia { get; set; }
        }



        public class TMarza
        {
            public bool BiuroPodrozy { get; set; }

            public bool TowarUzywany { get; set; }

            public bool DzieloSztuki { get; set; }

            public bool Antyki { get; set; }
        }
        
        #endregion
    }

        /// <summary>
        /// Keeps the same flags as Adnotacje but drops the fixed-asset members and adds
        /// NoweSrodkiTransportu.
        /// </summary>
        public class AdnotacjeV2
        {
            #region FA v2
            
            public bool MetodaKasowa { get; set; }

            public bool Samofakturowanie { get; set; }

            public bool OdwrotneObciazenie { get; set; }

            public bool PodzielonaPlatnosc { get; set; }

            public bool ZwolnieniaPodmiotowe { get; set; }


            public TPowodZwolnieniaV2 PowodZwolnienia { get; set; }

            public DostawaNowychSrodkowTransportuV2 NoweSrodkiTransportu { get; set; }

            public bool ProceduraUproszczona { get; set; }

            public bool ProceduraMarzy { get; set; }

            public TMarzaV2 Marza { get; set; }




            /// <summary>
            /// Adds no members, so it carries exactly the three exemption strings of
            /// Adnotacje.TPowodZwolnienia, and a V2 instance can be passed wherever the V1 type is
            /// expected.
            /// </summary>
            public class TPowodZwolnieniaV2 : Adnotacje.TPowodZwolnienia
            {
            }



            public class DostawaNowychSrodkowTransportuV2
            {
                /// <summary>
                /// The nullable bools give three states, true, false and unset, for each of the two
                /// flags.
                /// </summary>
                public bool? DostawaNowegoSrodkaTransportu { get; set; }

                public bool? WywozNowegSrodkaTransportu { get; set; }

                public List<TNowySrodekTransportuV2> NoweSrodkiTransportu { get; set; }
            }

            /// <summary>
            /// All vehicle, vessel and aircraft details are stored as strings, year, mileage, hours
            /// and invoice row number included, so no number parsing or range check happens here.
            /// </summary>
            public class TNowySrodekTransportuV2
            {
                public string StatekPowietrznyLiczbaUzytychGodzinRoboczych { get; set; }
                public string JednostkaPlywajacaNumerKadluba { get; set; }
                public string JednostkaPlywajacaLiczbaUzytychGodzinRoboczych { get; set; }
                public string NowySrodekTransportuRokProdukcji { get; set; }
                public string NowySrodekTransportuNumerRejestracyjny { get; set; }
                public string NowySrodekTransportuMarka { get; set; }
                public string NowySrodekTransportuModel { get; set; }
                public string NowySrodekTransportuKolor { get; set; }
                public string PojazdLadowyTyp { get; set; }
                public string PojazdLadowyNumerRamy { get; set; }
                public string PojazdLadowyNumerPodwozia { get; set; }
                public string PojazdLadowyNumerNadwozia { get; set; }
                public string PojazdLadowyNumerVin { get; set; }
                public string PojazdLadowyPrzebieg { get; set; }
                /// <summary>
                /// Nullable here, unlike the non-nullable DataDopuszczenia in
                /// Adnotacje.TSrodekTrwaly.
                /// </summary>
                public DateTime? DataDopuszczenia { get; set; }
                public string StatekPowietrznyNumerFabryczny { get; set; }
                public string NumerWierszaFaktury { get; set; }
            }

            /// <summary>
            /// Adds no members; it carries the same four margin-procedure flags as
            /// Adnotacje.TMarza.
            /// </summary>
            public class TMarzaV2 : Adnotacje.TMarza
            {
            }
            
            #endregion
        }

        public class Adres
    {
        /// <summary>
        /// Backing fields for the five properties whose getters turn an empty string into null; the
        /// setters store values unchanged.
        /// </summary>
        private string nrLokalu;
        private string ulica;
        private string nrDomu;
        private string miejscowosc;
        private string kodPocztowy;

        /// <summary>
        /// KodKraju, Wojewodztwo, Powiat, Gmina, Poczta and GLN are auto-properties, so an empty
        /// string set on them reads back as an empty string, not null.
        /// </summary>
        public string KodKraju { get; set; }
        public string Wojewodztwo { get; set; }

        public string Powiat { get; set; }

        public string Gmina { get; set; }


        /// <summary>
        /// Reading gives null for both null and "" in the field. Example: Ulica = "" then Ulica
        /// reads back as null, and Ulica = "Polna" reads back as "Polna".
        /// </summary>
        public string Ulica
        {
            get
            {
                // IsNullOrEmpty does not trim, so a whitespace-only value such as " " is returned
                // as is.
                if (!string.IsNullOrEmpty(ulica))
                    return ulica;

                return null;
            }
            set { ulica = value; }

        }

        public string NrDomu
        {
            get
            {

                // Same rule as Ulica: an empty house number reads back as null.
                if (!string.IsNullOrEmpty(nrDomu))
                    return nrDomu;
                return null;
            }
            set { nrDomu = value; }
        }

        public string NrLokalu
        {
            get
            {
                // Same rule: an empty flat number reads back as null.
                if (!string.IsNullOrEmpty(nrLokalu))
                    return nrLokalu;
                return null;
            }
            set { nrLokalu = value; }

        }

        public string Miejscowosc
        {
            get
            {
                // Same rule: an empty town name reads back as null.
                if (!string.IsNullOrEmpty(miejscowosc))
                    return miejscowosc;
                return null;
            }
            set { miejscowosc = value; }
        }



        public string KodPocztowy
        {
            get
            {
                // Same rule: an empty postal code reads back as null.
                if (!string.IsNullOrEmpty(kodPocztowy))
                    return kodPocztowy;
                return null;

            }
            set { kodPocztowy = value; }

        }

        public string Poczta { get; set; }
        public string GLN { get; set; }
    }

    /// <summary>
    /// Keeps the address as two free-text lines instead of split street, house and postal fields,
    /// so no empty-to-null normalization happens here.
    /// </summary>
    public class AdresV2
    {
        public string KodKraju { get; set; }
        public string AdresL1 { get; set; }
        public string AdresL2 { get; set; }
        public string GLN { get; set; }
    }





    public class FileHubAttachment : IAttachmentDTO, IDisposable
    {
        public Guid? InvoiceId { get; set; }
        public bool IsAtachmentPublic { get; set; }

        public byte[] FileContent { get; set; }
        /// <summary>
        /// Computed from FileContent on every read, so it turns false once the bytes are cleared or
        /// never set.
        /// </summary>
        public bool IsFromByteContent { get => FileContent != null; }

        public string FileName { get; set; }
        public string ContentType { get; set; }
        public int AttachmentId { get; set; }


        /// <summary>
        /// Only drops the reference to the file bytes; it can run any number of times, and
        /// FileName, ContentType and the ids stay readable after it.
        /// </summary>
        public void Dispose()
        {
            if (FileContent != null)
                this.FileContent = null;
        }
    }
    /// <summary>
    /// Klasa przechowuje informacje o fakturze sprzedażowej w formie uproszczonej.
    /// </summary>
    public class Faktura : IFakturaDTO
    {
        /// <summary>
        /// PodsumowanieVat and Wiersze start as empty lists, so items can be added without a null
        /// check; every other reference member, TrzeciPodmiot included, is null until assigned.
        /// </summary>
        public List<PodsumowanieVat> PodsumowanieVat { get; set; } = new List<PodsumowanieVat>();
        public Podmiot Sprzedawca { get; set; }
        public Podmiot Nabywca { get; set; }
        public List<TrzeciPodmiot> TrzeciPodmiot { get; set; }
        public Naglowek Naglowek { get; set; }
        public Adnotacje Adnotacje { get; set; }
        public Korekta Korekta { get; set; }
        public List<Wiersz> Wiersze { get; set; } = new List<Wiersz>();
        public Rozliczenie Rozliczenie { get; set; }
        public Platnosc Platnosc { get; set; }
        public WarunkiTransakcji WarunkiTransakcji { get; set; }
        public Zamowienie Zamowienie { get; set; }
        public Stopka Stopka { get; set; }
    }

        public partial class FakturaV2 : IFakturaDTO
        {
            /// <summary>
            /// Same start state as Faktura: only PodsumowanieVat and Wiersze are created as empty
            /// lists. Most sections use V2 types, but PodsumowanieVat and Rozliczenie share their
            /// types with Faktura.
            /// </summary>
            public List<PodsumowanieVat> PodsumowanieVat { get; set; } = new List<PodsumowanieVat>();
            public PodmiotV2 Sprzedawca { get; set; }
            public PodmiotV2 Nabywca { get; set; }
            public List<TrzeciPodmiotV2> TrzeciPodmiot { get; set; }
            public NaglowekV2 Naglowek { get; set; }
            public AdnotacjeV2 Adnotacje { get; set; }
            public KorektaV2 Korekta { get; set; }
            public List<WierszV2> Wiersze { get; set; } = new List<WierszV2>();
            public Rozliczenie Rozliczenie { get; set; }
            public PlatnoscV2 Platnosc { get; set; }
            public WarunkiTransakcjiV2 WarunkiTransakcji { get; set; }
            public ZamowienieV2 Zamowienie { get; set; }
            public StopkaV2 Stopka { get; set; }
        }



    /// <summary>
    /// Klasa przechowuje informacje o fakturze korekty.
    /// </summary>
    public class Korekta
    {
        /// <summary>
        /// Przyczyna korekty
        /// </summary>
        public string PrzyczynaKorekty { get; set; }

        /// <summary>
        /// Typ skutku korekty w ewidencji.
        /// </summary>
        [Description("Typ skutku korekty w ewidencji")]
        public string TypKorekty { get; set; }

        /// <summary>
        /// Kolekcja przechowuje informacje o fakturach korygowanych
        /// </summary>
        public List<DaneFaKorygowanej> FaKorygowana { get; set; }

        /// <summary>
        /// The period is free text; nothing here checks its format.
        /// </summary>
        [Description("Dla faktury korygującej, o której mowa w art. 106j ust. 3 ustawy - okres, do którego odnosi się udzielany opust lub obniżka, w przypadku gdy podatnik udziela opustu lub obniżki ceny w odniesieniu do dostaw towarów lub usług dokonanych lub świadczonych na rzecz jednego odbiorcy w danym okresie")]
        public string OkresFaKorygowanej { get; set; }

        /// <summary>
        /// Note the two names: NrFaKorygowany on Korekta holds the corrected number, while
        /// NrFaKorygowanej on each DaneFaKorygowanej entry holds the number as written on the
        /// corrected invoice.
        /// </summary>
        [Description("Poprawny numer faktury korygowanej w przypadku, gdy przyczyną korekty jest błędny numer faktury korygowanej.W polu NrFaKorygowanej należy wówczas wskazać ten błędny numer")]
        public string NrFaKorygowany { get; set; }

        /// <summary>
        /// Seller and buyer use the V1 Podmiot type and stay null unless assigned.
        /// </summary>
        public Podmiot Sprzedawca { get; set; }
        public Podmiot Nabywca { get; set; }

        public class DaneFaKorygowanej
        {
            /// <summary>
            /// Non-nullable, so an entry without an issue date reads as DateTime.MinValue;
            /// NrKSeFFaKorygowanej stays null when the corrected invoice has no KSeF number set.
            /// </summary>
            public DateTime DataWystFaKorygowanej { get; set; }
            public string NrFaKorygowanej { get; set; }
            public string NrKSeFFaKorygowanej { get; set; }
        }
    }
}
