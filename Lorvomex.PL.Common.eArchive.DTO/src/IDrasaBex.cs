/*
 * Declares the cloud-service contract the e-archive code calls for authentication, company and
 * tenant lookups, KSeF invoice queries and sending, FileHub attachment upload and e-mail
 * notifications. Most calls are asynchronous and return their payload inside an
 * ILorvomexCloudResult<T>, so the error and authentication flags can be tested before Result() is
 * read. The two mutation methods instead hand back a concrete LorvomexCloudResult<T> together with
 * the raw GraphQL response of the mutation built in a MutationQueryBuilder. IsUserLogged and the
 * two attachment batch methods return plain values or lists without that wrapper.
 */
using Lorvomex.Authorization.Presentation.Controls;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO.DTOs.MyEnvironment;
using Lorvomex.PL.Common.eArchive.DTO.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DTO
{
  public interface IDrasaBex
  {
    Task<ILorvomexCloudResult<bool>> IsAuthenticatedAsync();
    /// <summary>
    /// Checks a supplied integration key against a company NIP, not the key of the current session.
    /// </summary>
    Task<ILorvomexCloudResult<bool>> IsIntegrationKeyValidAsync(string integrationKey, string companyNip);
    Task<ILorvomexCloudResult<IEnumerable<CloudEnvironmentWithCompanyData>>> GetMyEnvironmentsAsync();
    /// <summary>
    /// Wykonaje mutację zdefiniowaną w MutationQueryBuilder
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="mutationBuilder"></param>
    /// <returns>Typowany wynik result </returns>
    Task<(LorvomexCloudResult<T> Result, GraphqlResponse<Mutation> Response)> SendMutation<T>(MutationQueryBuilder mutationBuilder);
    /// <summary>
    /// Wykonaje mutację zdefiniowaną w MutationQueryBuilder dla wybranego typu środowiska
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="mutationBuilder"></param>
    /// <param name="envType"></param>
    /// <returns>Typowany wynik result </returns>
    Task<(LorvomexCloudResult<T> Result, GraphqlResponse<Mutation> Response)> SendMutationAsync<T>(MutationQueryBuilder mutationBuilder, int? envType);
    Task<ILorvomexCloudResult<CompanyTypeBaseDTO>> GetCompanyByIdAsync(Guid tenantId, Guid companyId);
    Task<ILorvomexCloudResult<IEnumerable<TenantTypeBaseDTO>>> GetTenantByIdAsync(Guid tenantId);
    Task<ILorvomexCloudResult<InvoiceStatusTypeBaseDTO>> GetInvoiceStatusAsync(Guid invoiceId);
    /// <summary>
    /// Overload for many invoices: takes nullable ids and returns a list, where the other overload
    /// takes one id.
    /// </summary>
    Task<ILorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>> GetInvoiceStatusAsync(List<Guid?> invoicesId);
    Task<ILorvomexCloudResult<WebsocketNotificationTypeDto>> GetWebsocketNotification(Guid notificationId);
    Task<ILorvomexCloudResult<DeleteInvoicesResponseTypeDto>> DeleteInvoiceAsync(Guid invoiceId);
    Task<ILorvomexCloudResult<IFakturaDTO>> GetInvoiceDTOAsync(Guid invoiceId, KSeFInvoiceSchemaVersion schemaVersion);
    /// <summary>
    /// take and skip page the result; for example, take 50 with skip 100 asks for the third page of
    /// 50.
    /// </summary>
    Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> GetInvoicesAsync(KSeFInvoicesQueryFilter filter, long take, long skip);
    /// <summary>
    /// Returns only each invoice's nullable KSeF id paired with its tag Guids, under the same
    /// filter and paging as GetInvoicesAsync.
    /// </summary>
    Task<ILorvomexCloudResult<IEnumerable<(Guid? KSeFInvoiceId, ICollection<Guid> Tags)>>> GetInvoicesTagsGuidsAsync(KSeFInvoicesQueryFilter filter, long take, long skip);
    Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> GetInvoicesByIdsAsync(IEnumerable<Guid> invoicesIds);
    /// <summary>
    /// Calls compile with a warning; the group method below takes local document ids instead of a
    /// built IFakturaDTO.
    /// </summary>
    [Obsolete("Zastąpione przez GroupSendInvoicesToEArchiveAsync, która używa mutacji SendToEArchiveBatchV2. W wersji FA(3) dostępne będzie jedynie SendToEArchiveBatchV3.")]
    Task<ILorvomexCloudResult<InvoiceSendResponseTypeBaseDTO>> SendInvoiceToEArchiveAsync(IFakturaDTO invoice, bool autoSend);
    /// <summary>
    /// Sends a batch by local document ids, with the FileHub settings and the invoice direction
    /// applied to the batch; the result wraps a list of send responses.
    /// </summary>
    Task<ILorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> GroupSendInvoicesToEArchiveAsync(List<int> documentIds, bool autoSend, List<FileHubSendingSettingsDTO> fileHubSettings, InvoiceBoundEnumType invoiceBoundType);
    /// <summary>
    /// LorvomexSystemEnumType is a [Flags] enum, so one call can name several systems, e.g. Trade |
    /// Accounting = 3; overwrite defaults to null.
    /// </summary>
    Task<ILorvomexCloudResult<bool>> SetKSeFInvoiceDownloadedAsync(Guid invoiceId, LorvomexSystemEnumType lorvomexSystem, bool? overwrite = null);

    Task<ILorvomexCloudResult<CurrentUserResponseTypeDTO>> GetCurrentUserAsync();

    Task<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> SendAttachmentToFileHubAsync(FileHubAttachment attachment, int documentId);

    Task<ILorvomexCloudResult<SendInvoiceAttachmentsEmailResponse>> SendEmailsNotificationsForAtachmentsAsync(Guid ksefInvoiceId, int documentIdValue, bool includePdf, bool includeHtml, List<string> emailAddresses, string shareName, bool isProtected, string emailMessage, DateTime? expirationLinkDate);

    /// <summary>
    /// notificationStatus carries the status worked out when the send was prepared, and
    /// sendedAttachmentsIds lists the attachments already uploaded for the document.
    /// </summary>
    Task<ILorvomexCloudResult<SendEmailNotificationDTO>> SendEmailsNotificationAsync(FileHubInvoiceSendAttachmentsDTO invF, FileHubNotificationSendInitialStatusEnum notificationStatus, List<int> sendedAttachmentsIds);

    /// <summary>
    /// Returns a plain list of wrapped results rather than one wrapper, so each entry's error state
    /// has to be checked on its own.
    /// </summary>
    Task<List<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>>> SendAttachmentsForDocumentAsync(FileHubInvoiceSendAttachmentsDTO invF);

    /// <summary>
    /// Takes several documents at once and returns a DTO directly, not inside an
    /// ILorvomexCloudResult.
    /// </summary>
    Task<AddAttachmentsWithEmailNotificationDTO> SendAttachmentsWithEmailNotificationAsync(IList<FileHubInvoiceSendAttachmentsDTO> data);

    /// <summary>
    /// documentIdValue defaults to null, so the settings can be asked for without naming a
    /// document.
    /// </summary>
    Task<ILorvomexCloudResult<GetAttachmentSettingsResponse>> GetAttachmentFileHubSettingsAsync(int? documentIdValue = null);

    /// <summary>
    /// The enum chooses PDF or HTML, and the content comes back as a string.
    /// </summary>
    Task<ILorvomexCloudResult<string>> GetInvoiceFileContentAsync(Guid invoiceId, KsefInfoiceFileContentType ksefInfoiceFileContentType);

    Task<ILorvomexCloudResult<GetAttachmentShareLinkResponse>> GetNotificationFilesShareUrlAsync(Guid shareId);

    /// <summary>
    /// Returns a bare bool, while IsAuthenticatedAsync wraps its answer in a result.
    /// </summary>
    Task<bool> IsUserLogged();

    Task<ILorvomexCloudResult<IEnumerable<KeyValuePairOfStringAndString>>> GetBitEnumValuesAsync(string enumName);

    Task<ILorvomexCloudResult<PackageStatisticDTO>> GetPackageStatisticAsync();

    Task<ILorvomexCloudResult<IEnumerable<TagDto>>> GetTagsForCurrentCompanyAsync(bool? isActive = null);
  }
}
