using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    /// <summary>
    /// Private members DrasaBex.Attachments calls, written from their callers over
    /// the send paths the other pieces hold.
    /// </summary>
    public partial class DrasaBex
    {
        /// <summary>
        /// The send of the group as XML in the FA(3) schema: the single invoices batch of DrasaBex.AttachmentsEmail,
        /// which shares the attachments when there are file-hub settings.
        /// </summary>
        private async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceByXmlV3Async(
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result,
            List<int> documentIds,
            bool autoSend,
            List<FileHubSendingSettingsDTO> fileHubSettings,
            InvoiceBoundEnumType invoiceBoundType,
            ValidateFileHubSettings fileHubGroupSendModel,
            bool ifAnyFileHubSetting,
            List<FileHubInvoiceSendAttachmentsDTO> filehubGroupSettings,
            GraphqlClientApi client)
        {
            return await SendXmlSingleInvoicesBatchV3Async(documentIds, invoiceBoundType, ifAnyFileHubSetting, autoSend, fileHubSettings);
        }

        /// <summary>
        /// The send of the group in the FA(2) schema: the batch of DrasaBex.SendToEArchive, which shares the
        /// attachments when there are file-hub settings.
        /// </summary>
        private async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceV2Async(
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result,
            List<int> documentIds,
            bool autoSend,
            List<FileHubSendingSettingsDTO> fileHubSettings,
            InvoiceBoundEnumType invoiceBoundType,
            ValidateFileHubSettings fileHubGroupSendModel,
            List<(int, string)> attachmentsNameList,
            bool ifAnyFileHubSetting,
            List<FileHubInvoiceSendAttachmentsDTO> filehubGroupSettings,
            GraphqlClientApi client)
        {
            return await SendInvoiceToEArchiveAsync(documentIds, invoiceBoundType, autoSend, ifAnyFileHubSetting, fileHubSettings);
        }

        /// <summary>
        /// The sending history text of an attachment the check turned back.
        /// </summary>
        private string GetAttachmentSendingErrorMessage(LoggedAttachment attachment)
        {
            return $"Załącznik {attachment?.AttachmentName} nie został udostępniony" + (attachment?.IdAttachment != null ? $" (id {attachment.IdAttachment})" : string.Empty) + ".";
        }
    }
}
