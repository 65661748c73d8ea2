namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    using Lorvomex.GraphQL.ClientApi;
    using Lorvomex.PL.Common.eArchive.DTO;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

    /// <summary>
    /// Private members the other pieces call, written from their callers
    /// (DrasaBex.Mutations) after the neighbouring members that do the same for the older schema version.
    /// </summary>
    public partial class DrasaBex
    {
        /// <summary>
        /// The estimated request size of one upload (ChunkUploadItemsBySize): the UTF-8 size of the
        /// item's file content and title plus the per-item overhead of the request.
        /// </summary>
        private static int GetEstimatedSizeForUpload(UploadItemWithMeta item)
        {
            string content = item.Item.FileContent?.Value;
            string title = item.Item.FileTitle?.Value;
            return (content == null ? 0 : Encoding.UTF8.GetByteCount(content))
                + (title == null ? 0 : Encoding.UTF8.GetByteCount(title))
                + InvoiceSendPerItemOverhead;
        }

        /// <summary>
        /// Sends the FA(3) invoices in one SendToEArchiveBatchV3 mutation, as SendInvoiceToEArchiveAsync
        /// (DrasaBex.SendToEArchive) does with SendToEArchiveBatchV2: the answer is mapped back to the documents
        /// through their numbers; without an answer (no connection, endpoint not available) every
        /// document found gets the response errors.
        /// </summary>
        private async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendDtoWithSendToEArchiveBatchV3Async(
            GraphqlClientApi client,
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result,
            List<FakturaV3Input> invoices,
            List<int> documentIds,
            bool autoSend,
            List<(int Id, string Number)> idsWithNumbers,
            InvoiceBoundEnumType invoiceBoundType)
        {
            var query = new MutationQueryBuilder(null)
                                        .WithSendToEArchiveBatchV3(new SendToEArchiveBatchV2ResponseTypeQueryBuilder()
                                                                    .WithAllFields(),
                                                                    invoices,
                                                                    autoSend);

            if (_clientConfig.LogRequest == "1")
                LogQuery(nameof(SendDtoWithSendToEArchiveBatchV3Async), query.Build());
            GraphqlResponse<Mutation> response = await client.Mutation(query);

            if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                LogError(nameof(SendDtoWithSendToEArchiveBatchV3Async), GetErrorMessage(response.Errors));

            if (response.Data != null)
            {
                result.SetResult(ModelMapper.Map(response.Data.SendToEArchiveBatchV3, idsWithNumbers));
            }
            else
            {
                var idsWithNumbersFound = new List<ValueTuple<int, string>>();
                foreach (var id in documentIds)
                {
                    var invoice = _invoiceService.Value.GetByIdV3(id, invoiceBoundType);
                    if (invoice != null)
                    {
                        idsWithNumbersFound.Add(new ValueTuple<int, string>(id, invoice.Naglowek.Numer));
                    }
                }
                result.SetResult(ModelMapper.Map(idsWithNumbersFound, response.Errors));
            }

            return result;
        }
    }
}
