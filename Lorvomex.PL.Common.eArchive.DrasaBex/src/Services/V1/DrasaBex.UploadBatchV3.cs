/*
 * Sends invoice XML uploads to the cloud service through the UploadInvoicesBatchV3 GraphQL
 * mutation, and marks a KSeF invoice as downloaded through the SetInvoiceDownloaded mutation. The
 * batch method splits the uploads into chunks and sends one mutation per chunk over a single
 * client. It maps each chunk's data or errors back to the documents that chunk carried and gathers
 * everything into one result. Both methods log the request and any GraphQL errors only when the
 * LogRequest setting is exactly "1". Both pass any thrown exception to HandleGeneralTryCatchError
 * instead of rethrowing it.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using PrilaDex.Common.Application.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Sends the XML batch ASYNC using the 'UploadInvoicesBatchV3' mutation.
        /// </summary>
        public async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendXmlWithUploadInvoicesBatchV3Async(List<UploadItemWithMeta> uploads, bool autoSend)
        {
            // The result is filled only after every chunk has been sent; if any chunk throws,
            // results already gathered from earlier chunks are dropped and the result carries only
            // what HandleGeneralTryCatchError sets.
            var result = new LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>();

            try
            {
                var client = await GetGraphqlClientAsync();

                // The chunks are materialized with ToList so that Count can feed the progress log
                // and each chunk is built only once.
                var chunks = ChunkUploadItemsBySize(uploads).ToList();
                var allResults = new List<InvoiceSendResponseTypeBaseDTO>();

                // Chunks are sent one after another, and each mutation is awaited, so allResults
                // keeps the chunk order.
                for (int i = 0; i < chunks.Count; i++)
                {
                    var chunk = chunks[i];
                    // Only the upload payloads go into the mutation; the metadata stays in chunk
                    // for the mapping below.
                    var itemsToUpload = chunk.Select(u => u.Item).ToList();

                    var q = new MutationQueryBuilder()
                        .WithUploadInvoicesBatchV3(new UploadInvoicesBatchV3ResponseQueryBuilder().WithAllFields(),
                                                     itemsToUpload, autoSend);

                    if (_clientConfig.LogRequest == "1")
                    {
                        var jsonRequest = q.Build();
                        // This is the size in kilobytes of the built request text encoded as
                        // UTF-8; for example, 51,200 bytes is logged as 50.00 KB.
                        var requestSize = System.Text.Encoding.UTF8.GetByteCount(jsonRequest) / 1024d;
                        _logger.LogDebug($"[{nameof(SendXmlWithUploadInvoicesBatchV3Async)}] Paczka {(i + 1)}/{chunks.Count}, ilość faktur: {chunk.Count} rozmiar zapytania: ({requestSize:F2} KB)");
                        LogQuery(nameof(SendXmlWithUploadInvoicesBatchV3Async), jsonRequest);
                    }

                    var response = await client.Mutation(q);
                    // Errors are logged here only for diagnosis; they still reach the mapping
                    // below.
                    if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                        LogError(nameof(SendXmlWithUploadInvoicesBatchV3Async), GetErrorMessage(response.Errors));

                    // The document id, invoice number and file name of each item are passed to the
                    // mapper so each result or error can be tied back to its invoice.
                    var chunksIdErrors = chunk.Select(c => (c.DocumentId, c.Number, c.IndexFileName)).ToList();
                    IEnumerable<InvoiceSendResponseTypeBaseDTO> res;
                    // When data comes back, the mapper pairs the batch response with the
                    // identifiers; when it does not, the GraphQL errors are mapped against the
                    // same identifiers, so a failed chunk becomes response entries built from its
                    // errors instead of ending the loop.
                    if (response.Data != null)
                    {
                        
                        res = ModelMapper.Map(response.Data.UploadInvoicesBatchV3, chunksIdErrors);
                        // A null or empty mapping adds nothing, and the loop moves on to the next
                        // chunk.
                        if (res != null && res.Any())
                            allResults.AddRange(res);
                    }
                    else
                    {
                        res = ModelMapper.Map(chunksIdErrors, response.Errors);
                        if (res != null && res.Any())
                            allResults.AddRange(res);
                    }
                    chunk = null;
                }

                result.SetResult(allResults);
            }
            catch (Exception ex)
            {
                HandleGeneralTryCatchError(ex, result);
            }

            return result;
        }

        #region Additional Functions

        /// <summary>
        /// Sets invoice downloaded flag for a KSeF invoice
        /// </summary>
        /// <param name="invoiceId">Invoice ID to mark as downloaded</param>
        /// <param name="lorvomexSystem">Lorvomex system type</param>
        /// <param name="overwrite">Whether to overwrite existing download status</param>
        /// <returns>Operation result</returns>
        public async Task<ILorvomexCloudResult<bool>> SetKSeFInvoiceDownloadedAsync(Guid invoiceId, LorvomexSystemEnumType lorvomexSystem, bool? overwrite)
        {
            var result = new LorvomexCloudResult<bool>();

            try
            {
                // This method builds its own client from the session token, the configured URI and
                // the company environment id rather than calling GetGraphqlClientAsync.
                var bearerToken = await _sessionManager.GetTokenAsync(false);
                var serverAddress = _clientConfig.Uri.ToString();
                Guid.TryParse(_clientConfig.CompanyEnvironmentId, out var environmentId);
                var client = new GraphqlClientApi(new Uri(serverAddress), bearerToken, environmentId);
                // With an empty token no request is sent, and the result is returned with neither
                // a value nor an error.
                if (!string.IsNullOrEmpty(bearerToken))
                {
                    // The system type is sent as its numeric enum value; overwrite may be null and
                    // is passed through as given.
                    var q = new MutationQueryBuilder().WithSetInvoiceDownloaded(new SetKSeFInvoiceDownloadedResponseTypeQueryBuilder()
                        .WithSuccess(),
                        invoiceId, (long)lorvomexSystem, overwrite);

                    if (_clientConfig.LogRequest == "1")
                        LogQuery(nameof(SetKSeFInvoiceDownloadedAsync), q.Build());

                    var response = await client.Mutation(q);
                    if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                            LogError(nameof(SetKSeFInvoiceDownloadedAsync), GetErrorMessage(response.Errors));

                    // On GraphQL errors the messages are added first; an UNAUTHORIZED code on a
                    // valid response marks the result unauthenticated, and otherwise an empty
                    // message is replaced by the response's exception message.
                    if (response.IsError())
                    {
                        var errorMsg = GetErrorMessage(response.Errors);
                        result.AddError(errorMsg);
                        if (response.IsValid() &&  response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                            result.SetUnauthenticated();
                        else if (string.IsNullOrEmpty(errorMsg))
                            result.AddError(response.GetExceptionMessage());

                        return result;
                    }

                    // A response with no SetInvoiceDownloaded payload is reported as an
                    // empty-response error.
                    if (response?.Data?.SetInvoiceDownloaded != null)
                        result.SetResult(response.Data.SetInvoiceDownloaded.Success.Value);
                    else
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);

                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleGeneralTryCatchError(ex, result);
            }

            return result;
        }
        #endregion
    }

}
