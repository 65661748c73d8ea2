/*
 * Sends invoices to an e-archive service through a GraphQL client in three forms: a single mapped
 * invoice, a batch of document ids with optional FileHub sharing of attachments, and per-document
 * uploads of PDFs or file hashes. Each public method gets a session token, reads the endpoint and
 * environment id from the client configuration, and builds its own GraphqlClientApi. The simpler
 * bulk overload packs its arguments into one upload item and hands it to the upload-based
 * overload. In key authentication mode every upload request gets an authorization cookie and a
 * client certificate decoded from a stored attribute, and the authentication data is cleared after
 * each request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using Faktura = Lorvomex.PL.Common.eArchive.DTO.Faktura;
using FakturaV2 = Lorvomex.PL.Common.eArchive.DTO.FakturaV2;
using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public partial class DrasaBex : IDrasaBex
    {
        /// <summary>
        /// Wyślij fakturę do eArchiwum
        /// </summary>
        /// <param name="invoice"></param>
        /// <param name="autoSend"></param>
        /// <returns></returns>
        public async Task<ILorvomexCloudResult<InvoiceSendResponseTypeBaseDTO>> SendInvoiceToEArchiveAsync(IFakturaDTO invoice, bool autoSend)
        {
            // Stays empty if there is no token or the invoice maps to no FakturaV2Input; both
            // cases return it without sending anything.
            var result = new LorvomexCloudResult<InvoiceSendResponseTypeBaseDTO>();

            // Unlike the other overloads, this one passes false to GetTokenAsync.
            string token = await _sessionManager.GetTokenAsync(false);
            string endpoint = _clientConfig.Uri.ToString();

            // The parse result is ignored. An unparsable id leaves Guid.Empty, and the client is
            // still built with it.
            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid clientEnvironmentId);
            var client = new GraphqlClientApi(new Uri(endpoint), token, clientEnvironmentId);

            object inv = null;

            // FakturaV2 is tested first. Any other IFakturaDTO leaves inv null, which ends at the
            // early return below.
            if (invoice is FakturaV2) inv = ModelMapper.Map(invoice as FakturaV2);
            else if (invoice is Faktura) inv = ModelMapper.Map(invoice as Faktura);

            // With an empty token no request is made and the empty result is returned.
            if (!string.IsNullOrEmpty(token))
            {
                MutationQueryBuilder query;

                // Only a FakturaV2Input builds a query. Anything else, including null from an
                // unsupported type, returns the empty result.
                if (inv is FakturaV2Input)
                {
                    // Only the Numer field of the response is requested, so the success check
                    // below relies on it alone.
                    query = new MutationQueryBuilder(null)
                        .WithSendToEArchiveV2(new SendToEArchiveV2ResponseTypeQueryBuilder()
                                                .WithNumer(),
                                                inv as FakturaV2Input,
                                                autoSend);
                }
                else
                {
                    return result;
                }
                // Logging is on only when LogRequest is exactly the string "1".
                if (_clientConfig.LogRequest == "1")
                    LogQuery(nameof(SendInvoiceToEArchiveAsync), query.Build());
                GraphqlResponse<Mutation> response = await client.Mutation(query);

                // GraphQL errors are logged whenever logging is on and the list is non-empty,
                // whatever IsError decides below.
                if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                    LogError(nameof(SendInvoiceToEArchiveAsync), GetErrorMessage(response.Errors));

                // On error the joined message is recorded first. An UNAUTHORIZED code marks the
                // result unauthenticated, but only on a valid response. Otherwise, if the joined
                // text was empty, the exception message is added so some error text remains.
                // Per-field messages are attached in both cases.
                if (response.IsError())
                {
                    var responseErrorMessageText = GetErrorMessage(response.Errors);
                    result.AddError(responseErrorMessageText);

                    if (response.IsValid() && response.IsErrorCode(ErrorCode.UNAUTHORIZED))
                        result.SetUnauthenticated();
                    else if (string.IsNullOrEmpty(responseErrorMessageText))
                        result.AddError(response.GetExceptionMessage());

                    result.AddDataFieldMessages(GetErrorMessages(response.Errors));
                    return result;
                }

                // A result is set only for FakturaV2 input and only when the response carries a
                // non-empty Numer.
                if (invoice is FakturaV2)
                {
                    // The null-conditional chain gives null when Data or SendToEArchiveV2 is
                    // missing, and null counts as empty here.
                    if (string.IsNullOrEmpty(response?.Data?.SendToEArchiveV2?.Numer.ToString()))
                    {
                        result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                        return result;
                    }
                    result.SetResult(ModelMapper.Map(response.Data.SendToEArchiveV2));
                }
            }
            return result;
        }

        /// <summary>
        /// Masowe wysyłanie faktur do eArchiwum
        /// </summary>
        /// <param name="documentIds">List<int></param>
        /// <param name="invoiceBoundType">0 - FS | 1 - FZ</param>
        /// <param name="autoSend">true/false</param>
        /// <returns>Obsługiwany typ FakturaV2. Faktura nie obsługiwana</returns>
        public async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceToEArchiveAsync(List<int> documentIds, InvoiceBoundEnumType invoiceBoundType, bool autoSend)
        {
            // This allocation is replaced by the delegated call's result below.
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result = new LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>();

            // The three arguments become a single upload item, so the upload-based overload does
            // all the sending.
            List<Models.UploadItemWithMeta> uploads = new List<Models.UploadItemWithMeta>()
            {
                new Models.UploadItemWithMeta
                {
                    DocumentIds = documentIds,
                    InvoiceBoundType = invoiceBoundType,
                    AutoSend = autoSend
                }
            };

            // The delegated result is returned as it is.
            result = await SendInvoiceToEArchiveAsync(uploads);

            return result;
        }

        /// <summary>
        /// Wyślij fakturę do eArchiwum w trybie asynchronicznym z opcjonalnym udostępnieniem załączników (FileHub)
        /// </summary>
        /// <param name="documentIds">Lista ID dokumentów faktur do wysłania do eArchiwum</param>
        /// <param name="invoiceBoundType">Typ faktury: 0 - FS | 1 - FZ</param>
        /// <param name="autoSend">Flaga automatycznego wysłania - true/false</param>
        /// <param name="isFileHubSending">Flaga wskazująca, czy wysyłać faktury do FileHub</param>
        /// <param name="fileHubSettings">Opcjonalne ustawienia FileHub - nie mogą być puste jeżeli isFileHubSending=true. Parametr może zawierać dla każdego ID dokumentu ustawienia hasła oraz załączniki.
        /// </param>
        /// <returns>
        /// Obiekt rezultatu, w którym:
        /// - Result zawiera listę obiektów do przetwarzania odpowiedzi od KSeF dla każdego przesłanego dokumentu
        /// - Jeżeli isFileHubSending=true i faktury są typu FS, to Result zawiera dodatkowo informację o odpowiedzi na wysyłanie plików do FileHub
        /// </returns>
        public async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceToEArchiveAsync(List<int> documentIds, InvoiceBoundEnumType invoiceBoundType, bool autoSend, bool isFileHubSending, List<FileHubSendingSettingsDTO> fileHubSettings)
        {
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result = new LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>();

            // An empty id list returns an empty result without fetching a token or sending a
            // request.
            if (!documentIds.Any())
            {
                return result;
            }

            string token = await _sessionManager.GetTokenAsync();
            string endpoint = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid clientEnvironmentId);
            var client = new GraphqlClientApi(new Uri(endpoint), token, clientEnvironmentId);


            // Three lists are filled in the same loop: the mapped batch payload, (id, number)
            // pairs used to match batch responses back to documents, and FileHub entries for
            // documents that have settings.
            List<FakturaV2Input> invoices = new List<FakturaV2Input>();
            List<ValueTuple<int, string>> idsWithNumbers = new List<ValueTuple<int, string>>();
            List<FileHubInvoiceSendAttachmentsDTO> fileHubData = new List<FileHubInvoiceSendAttachmentsDTO>();
            foreach (var id in documentIds)
            {
                // Ids the service returns null for are skipped. They appear in neither the payload
                // nor the id/number pairs.
                var invoice = _invoiceService.Value.GetByIdV2(id, invoiceBoundType);

                if (invoice != null)
                {
                    var fakturaV2 = invoice;
                    dynamic inv = ModelMapper.Map(fakturaV2);
                    invoices.Add(inv as FakturaV2Input);

                    //we need to save all below to match response output with invoice number
                    idsWithNumbers.Add(new ValueTuple<int, string>(id, fakturaV2.Naglowek.Numer));

                    // Settings are looked up by DocumentId, and FirstOrDefault keeps the first
                    // match if several share an id. A document without settings gets no FileHub
                    // entry and is never shared.
                    if (isFileHubSending)
                    {
                        //dodawanie wybranych załączników dla danej faktury
                        var settings = fileHubSettings.FirstOrDefault(x => x.DocumentId == id);
                        if(settings != null)
                        {
                            // The public-default flag is the inverse of
                            // IsAttachmentsDefaultPrivate. The invoice number serves as both the
                            // invoice number and the share name. Email addresses are copied into a
                            // new list, and null stays null.
                            fileHubData.Add(new FileHubInvoiceSendAttachmentsDTO
                            {
                                DocumentId = id,
                                InvoiceNumber = fakturaV2.Naglowek.Numer,
                                IsKSeFAttachmentsOnly = settings.IsKSeFAttachmentsOnly,
                                AttachmentSendType = settings.AttachmentSendType,
                                IsPublicAttachmentDefault = !settings.IsAttachmentsDefaultPrivate,
                                SelectedAttachments = settings.Attachments,
                                Notification = new FileHubNotificationEmailDTO
                                {
                                    ShareName = fakturaV2.Naglowek.Numer,
                                    EmailMessage = settings.EmailMessage,
                                    IncludePdf = settings.IncludePdf,
                                    IncludeXml = settings.IncludeXml,
                                    SaveUrlLink = settings.SaveUrlLink,
                                    UseAlsoMainEmailAddress = settings.UseAlsoMainEmailAddress,
                                    ExpirationLinkDate = settings.ExpirationLinkDate,
                                    IsProtected = settings.IsPinProtection,
                                    EmailAddresses = settings.EmailAdresses?.ToList()
                                }
                            });
                        }
                    }
                }
            }

            // One mutation carries every mapped invoice with all response fields, and autoSend
            // applies to the whole batch.
            var query = new MutationQueryBuilder(null)
                                        .WithSendToEArchiveBatchV2(new SendToEArchiveBatchV2ResponseTypeQueryBuilder()
                                                                    .WithAllFields(),
                                                                    invoices,
                                                                    autoSend);

            if (_clientConfig.LogRequest == "1")
                LogQuery(nameof(SendInvoiceToEArchiveAsync), query.Build());
            GraphqlResponse<Mutation> response = await client.Mutation(query);

            if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                LogError(nameof(SendInvoiceToEArchiveAsync), GetErrorMessage(response.Errors));

            // With data, the batch response is mapped against the saved id/number pairs so each
            // entry can carry its document id.
            if (response.Data != null)
            {
                result.SetResult(ModelMapper.Map(response.Data.SendToEArchiveBatchV2, idsWithNumbers));
            }
            else
            {
                //situation where there is no response or endpoint is not available (no internet connection)

                List<ValueTuple<int, string>> idsWithNumbers2 = new List<ValueTuple<int, string>>();
                // Each invoice is read again to build fresh id/number pairs. Documents still
                // returning null get no entry in the fallback result.
                foreach (var id in documentIds)
                {
                    var invoice = _invoiceService.Value.GetByIdV2(id, invoiceBoundType);
                    if (invoice != null)
                    {
                        idsWithNumbers2.Add(new ValueTuple<int, string>(id, invoice.Naglowek.Numer));
                    }
                }
                // The response errors are mapped onto every listed document, so each one gets an
                // entry even without data.
                result.SetResult(ModelMapper.Map(idsWithNumbers2, response.Errors));
            }

            // FileHub sharing runs only when requested and only for invoices that are not FZ.
            if (!isFileHubSending || invoiceBoundType == InvoiceBoundEnumType.FZ)
                return result; //wysyłanie załączników tylko do faktur KSeF/FS

            // A single error anywhere in the result stops all FileHub sending.
            if (result.IsError()) //jeżeli jest nawet jeden błąd, nie ma wysyłania plików
                return result;


            // Holds the last FileHub entry that received a KSeF guid. It is the signal that at
            // least one share should be sent, and its DocumentId is used in the history records
            // below.
            FileHubInvoiceSendAttachmentsDTO currentFileHubTargetData = null;

            //Getting invoice KSeF Guid if invoice has been successfully sent
            foreach (InvoiceSendResponseTypeBaseDTO ksefResponseData in result.Result())
            {
                // Only successful responses are matched. For example, if documents 5 and 7 both
                // succeed with parsable ids and both have settings, both entries get guids and
                // this variable ends on document 7.
                if (ksefResponseData.Success)
                {
                    try
                    {
                        var fileHubTargetData = fileHubData.FirstOrDefault(x => x.DocumentId == ksefResponseData.DocumentId);
                        // An unparsable InvoiceKsefId leaves that entry without a guid, and it is
                        // filtered out of the FileHub call.
                        if (fileHubTargetData != null && Guid.TryParse(ksefResponseData.InvoiceKsefId, out Guid invoiceKsefGuid))
                        {
                            fileHubTargetData.InvoiceKsefGuid = invoiceKsefGuid;
                            currentFileHubTargetData = fileHubTargetData;
                        }
                    }
                    catch(Exception fileHubMappingException)
                    {
                        // The failure is written to sending history under the Ksef type, against
                        // the current target's document id.
                        string errorMessage = "Podczas udostępniania załączników wraz z powiadomieniami email napotkano błąd: " + fileHubMappingException.Message + " " + fileHubMappingException.InnerException?.Message;
                        _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, currentFileHubTargetData.DocumentId, KSeFSendingHistoryType.Ksef, KSeFSendingHistoryKind.SendingInvoices, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error, description: errorMessage);
                    }
                }
            }

            // Every entry with a non-empty guid is sent in one FileHub call, not only the last
            // matched one.
            try
            {
                //sending invoice attachments and email notifications via FileHub
                if (currentFileHubTargetData != null && !currentFileHubTargetData.InvoiceKsefGuid.Equals(Guid.Empty))
                {
                    // Only the FileHub data that received a KSeF guid above is sent, in one call.
                    var addAttachmentsWithEmailNotificationResponse = await SendAttachmentsWithEmailNotificationAsync(fileHubData.Where(x => !x.InvoiceKsefGuid.Equals(Guid.Empty)).ToList());

                    // The same FileHub response object is attached to every result entry,
                    // including failed ones.
                    if (addAttachmentsWithEmailNotificationResponse != null)
                    {
                        try
                        {
                            foreach (var ksefResponseData in result.Result())
                                ksefResponseData.AddAttachmentsWithEmailNotificationResponse = addAttachmentsWithEmailNotificationResponse;
                        }
                        catch(Exception ex)
                        {
                            string errorMessage = "Błąd łączenia odpowiedzi wysyłania załączników z powiadomieniami FileHub: " + ex.Message + " " + ex.InnerException?.Message;
                            _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, currentFileHubTargetData.DocumentId, KSeFSendingHistoryType.FileHub, KSeFSendingHistoryKind.SendingInvoices, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error, description: errorMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures of the FileHub call itself go to sending history under the FileHub
                // type.
                string errorMessage = "Błąd wysyłania załączników z powiadomieniami FileHub: " + ex.Message + " " + ex.InnerException?.Message;
                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, currentFileHubTargetData.DocumentId, KSeFSendingHistoryType.FileHub, KSeFSendingHistoryKind.SendingInvoices, PrilaDex.Common.Metadata.API.DTO.MessageSeverity.Error, description: errorMessage);
            }
            finally
            {
                //after batch sending every object would need different file transfer with different invoiceKsefGuid in header
                currentFileHubTargetData = null;
            }

            // The FileHub outcome never changes the success or error state of the returned result.
            // It only appears on the entries.
            return result;
        }

        /// <summary>
        /// Wyślij fakturę do eArchiwum w trybie asynchronicznym z wykorzystaniem obiektu Upload
        /// </summary>
        /// <param name="uploads">Lista obiektów Upload</param>
        /// <returns></returns>
        public async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceToEArchiveAsync(List<Models.UploadItemWithMeta> uploads)
        {
            // Results build up in sendResults and are set at the end, or before the early return
            // after a hash upload without data.
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result = new LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>();

            // One token and one client serve every upload in this call, so cookies and certificate
            // setup repeat on the same client for each request.
            string token = await _sessionManager.GetTokenAsync();
            string endpoint = _clientConfig.Uri.ToString();

            Guid.TryParse(_clientConfig.CompanyEnvironmentId, out Guid clientEnvironmentId);
            var client = new GraphqlClientApi(new Uri(endpoint), token, clientEnvironmentId);

            // Uploads are processed group by group in the order GroupUploadsByInvoiceBoundType
            // returns.
            List<List<UploadItemWithMeta>> invoiceUploadGroups = GroupUploadsByInvoiceBoundType(uploads);
            List<InvoiceSendResponseTypeBaseDTO> sendResults = new List<InvoiceSendResponseTypeBaseDTO>();
            // Only the hash branch sets this under key authentication. The private key attribute
            // is then cleared once, after all groups.
            bool clearPrivateKeyAttribute = false;
            foreach (List<UploadItemWithMeta> invoiceUploadsGroup in invoiceUploadGroups)
            {
                // An index is kept because the hash branch builds its field name from the item's
                // position in the group.
                for (int uploadGroupItemIterator = 0; uploadGroupItemIterator < invoiceUploadsGroup.Count; uploadGroupItemIterator++)
                {
                    var uploadGroupItem = invoiceUploadsGroup[uploadGroupItemIterator];

                    //Main invoice upload only
                    if (uploadGroupItem.UploadType != UploadType.ByFileHash)
                    {
                        // Each document id gets its own mutation and its own file upload.
                        for (int documentIdsIterator = 0; documentIdsIterator < uploadGroupItem.DocumentIds.Count; documentIdsIterator++)
                        {
                            // A null invoice skips the DisplayNumber assignment. Any exception it
                            // causes later is caught below, and the catch reads the number with a
                            // null check.
                            var invoice = _invoiceService.Value.GetByIdV2(uploadGroupItem.DocumentIds[documentIdsIterator], uploadGroupItem.InvoiceBoundType);

                            if (invoice is FakturaV2)
                                invoice.DisplayNumber = invoice.Naglowek.Numer;

                            // The fourth argument is true only for the first document of each
                            // upload item.
                            var query = new MutationQueryBuilder(null)
                                                        .WithSendToEArchiveSingleV2(new SendToEArchiveV2ResponseTypeQueryBuilder()
                                                                                        .WithAllFields(),
                                                                                        uploadGroupItem.UploadFieldName,
                                                                                        ModelMapper.Map(invoice),
                                                                                        (documentIdsIterator == 0) ? true : false,
                                                                                        uploadGroupItem.AutoSend);

                            // The authorization cookie is added before every request, not once per
                            // client.
                            if (_isKeyAuthenticationMode)
                                client.RequestBuilder.AddCookie(_authorizationTypeCookieName, AuthorizationType.TokenAndCertificate.GetCode());

                            X509Certificate2 cert = null;
                            try
                            {
                                if (_isKeyAuthenticationMode)
                                {
                                    _attributes.TryGetValue(_privateKeyAttributeName, out string certBase64Parameter);
                                    // The certificate is decoded from the base64 attribute with an
                                    // empty password. A missing attribute gives null,
                                    // Convert.FromBase64String throws, and the catch records the
                                    // document as not sent.
                                    cert = new X509Certificate2(Convert.FromBase64String(certBase64Parameter), "");
                                    client.ConfigureClientHandler(cert);
                                }

                                // If materialization did not finish or produced no stream, a
                                // one-character placeholder is uploaded under the same field and
                                // file name, so the request still carries a file.
                                var materializedFile = _invoiceMaterializationService.Value.MaterializeInvoicePDF(invoice);
                                if (materializedFile.MaterializationFinished && materializedFile.MaterializedPdfStream != null)
                                    query.AddUpload(materializedFile.MaterializedPdfStream, uploadGroupItem.UploadFieldName, invoice.DisplayNumber + ".pdf");
                                else //Even if we're in PDF send mode, we need at least a dummy character for request so with KSeF API v1 compatibility (a file must be provided during sending PDF/XML too)
                                    query.AddUpload(new MemoryStream(Encoding.UTF8.GetBytes(".")), uploadGroupItem.UploadFieldName, invoice.DisplayNumber + ".pdf");

                                if (_clientConfig.LogRequest == "1")
                                    LogQuery(nameof(SendInvoiceToEArchiveAsync), query.Build());

                                GraphqlResponse<Mutation> response = await client.Mutation(query);

                                if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                                    LogError(nameof(SendInvoiceToEArchiveAsync), GetErrorMessage(response.Errors));

                                // Without response data, an entry is built with the display
                                // number, NotSent status, the current time and the mapped GraphQL
                                // errors.
                                if (response.Data?.SendToEArchiveSingleV2 != null)
                                {
                                    sendResults.Add(ModelMapper.Map(response.Data.SendToEArchiveSingleV2));
                                }
                                else
                                {
                                    var model = new InvoiceSendResponseTypeBaseDTO(
                                        number: invoice.DisplayNumber,
                                        status: Lorvomex.PL.Common.eArchive.DrasaBex.Enums.DocumentStatus.NotSent.GetDescripion(),
                                        responseTimestamp: DateTime.Now,
                                        errors: ModelMapper.Map(response.Errors)
                                    );
                                    sendResults.Add(model);
                                }

                                if (result.IsError())
                                    return result;
                            }
                            catch (Exception ex)
                            {
                                // Exceptions are logged, a not sent entry is recorded for the
                                // document and the loop carries on.
                                LogError(nameof(SendInvoiceToEArchiveAsync), $"{ex.Message} Błąd podczas wysyłania faktur w formacie PDF - upload. \n {(ex.InnerException != null ? ex.InnerException.ToString() : "")}");
                                // This not-sent entry carries no error list, only the number,
                                // status and time.
                                sendResults.Add(new InvoiceSendResponseTypeBaseDTO(
                                    number: invoice?.DisplayNumber,
                                    status: Lorvomex.PL.Common.eArchive.DrasaBex.Enums.DocumentStatus.NotSent.GetDescripion(),
                                    responseTimestamp: DateTime.Now
                                ));
                            }
                            finally
                            {
                                // This runs after every document, success or not. Each request
                                // clears the authentication data and disposes its own certificate,
                                // so the next one loads the certificate again.
                                if (_isKeyAuthenticationMode)
                                    ClearKeyAuthenticationData(false);

                                (cert as IDisposable)?.Dispose();
                            }
                        }
                    }
                    //Invoice file hashes only by upload attributes
                    else
                    {
                        // The field name is overwritten with the hash code plus the item's 1-based
                        // position in its group. For example, the third item gets the code
                        // followed by "3".
                        uploadGroupItem.UploadFieldName = UploadType.ByFileHash.GetCode() + (uploadGroupItemIterator + 1);

                        var item = uploadGroupItem;

                        // This attachments-only mutation always passes true as its flag and sends
                        // no invoice model.
                        var query = new MutationQueryBuilder(null)
                                                .WithSendToEArchiveAttachmentsOnly(new SendToEArchiveAttachmentsOnlyResponseTypeQueryBuilder()
                                                                                .WithAllFields(),
                                                                                uploadGroupItem.UploadFieldName,
                                                                                true);


                        if (_isKeyAuthenticationMode)
                        {
                            client.RequestBuilder.AddCookie(_authorizationTypeCookieName, AuthorizationType.TokenAndCertificate.GetCode());
                        }

                        X509Certificate2 cert = null;
                        try
                        {
                            if (_isKeyAuthenticationMode)
                            {
                                _attributes.TryGetValue(_privateKeyAttributeName, out string certBase64Parameter);
                                cert = new X509Certificate2(Convert.FromBase64String(certBase64Parameter), "");
                                client.ConfigureClientHandler(cert);
                            }

                            // The hash string is UTF-8 encoded as the file body and is also used
                            // as the file name. item and uploadGroupItem refer to the same object.
                            query.AddUpload(new MemoryStream(Encoding.UTF8.GetBytes(item.FileHash)), uploadGroupItem.UploadFieldName, uploadGroupItem.FileHash);

                            if (_clientConfig.LogRequest == "1")
                                LogQuery(nameof(SendInvoiceToEArchiveAsync), query.Build());
                            GraphqlResponse<Lorvomex.GraphQL.ClientApi.Mutation> response = await client.Mutation(query);

                            if (_clientConfig.LogRequest == "1" && response.Errors != null && response.Errors.Count > 0)
                                LogError(nameof(SendInvoiceToEArchiveAsync), GetErrorMessage(response.Errors));

                            // Without data the entry is marked NotSent with the mapped errors, and
                            // the whole result becomes unauthenticated.
                            if(response.Data?.SendToEArchiveAttachmentsOnly != null)
                            {
                                sendResults.Add(ModelMapper.Map(response.Data.SendToEArchiveAttachmentsOnly));
                            }
                            else
                            {
                                //Invalid file hash / file was not found or invalid authentication
                                var model = new InvoiceSendResponseTypeBaseDTO(
                                    status: Lorvomex.PL.Common.eArchive.DrasaBex.Enums.DocumentStatus.NotSent.GetDescripion(),
                                    responseTimestamp: DateTime.Now,
                                    errors: ModelMapper.Map(response.Errors)
                                );
                                sendResults.Add(model);
                                // Any hash upload without data marks the whole result
                                // unauthenticated, which makes the check below return at once
                                // with the results gathered so far.
                                result.SetUnauthenticated();
                            }

                            // The early return hands back the entries gathered so far and clears
                            // the private key attribute at once. The finally block still runs
                            // afterwards.
                            if (result.IsError())
                            {
                                result.SetResult(sendResults);
                                if (_isKeyAuthenticationMode)
                                    ClearPrivateKeyAttribute();
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Unlike the PDF branch, an exception here is only logged. No entry is
                            // added to the results for that upload.
                            LogError(nameof(SendInvoiceToEArchiveAsync), $"{ex.Message} Błąd podczas wysyłania faktur po skrócie hash. \n {(ex.InnerException != null ? ex.InnerException.ToString() : "")}");
                        }
                        finally
                        {
                            if (_isKeyAuthenticationMode)
                            {
                                // Clears authentication data after every hash upload, including
                                // one that ended in the early return above.
                                ClearKeyAuthenticationData(false);
                                // Unlike the PDF branch, the private key attribute is also marked
                                // here for removal once all uploads are done.
                                clearPrivateKeyAttribute = true;
                            }
                            (cert as IDisposable)?.Dispose();
                        }
                    }
                }
            }

            // Runs once after all groups, and only if a hash upload ran in key authentication
            // mode.
            if (clearPrivateKeyAttribute)
                ClearPrivateKeyAttribute();
            // The entries are set in processing order. A null invoice in the PDF branch still
            // yields an entry, but a hash-branch exception yields none.
            result.SetResult(sendResults);
            return result;
        }
    }
}
