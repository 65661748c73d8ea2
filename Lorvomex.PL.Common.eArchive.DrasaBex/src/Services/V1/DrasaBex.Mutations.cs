/*
 * Sends GraphQL mutations, single attachment uploads and V3 invoice batches to the cloud service,
 * and wraps each outcome in a LorvomexCloudResult. The public methods first get a token from the
 * session manager, and an empty token ends the call without sending anything. GraphQL replies are
 * handled the same way in each path: errors are logged when LogRequest is "1", an error message is
 * taken from the reply, an UNAUTHORIZED code marks the result unauthenticated, and the exception
 * message is used when the errors give no text. The invoice path builds one input per document and
 * sends them as one batch. It then matches successful replies to file-sharing settings by invoice
 * number before making one notification call.
 */
namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    using PrilaDex.Common.Metadata.API.DTO;
    using Lorvomex.Authorization.Application.Interfaces;
    using Lorvomex.GraphQL.ClientApi;
    using Lorvomex.GraphQL.ClientApi.Exceptions;
    using Lorvomex.PL.Common.eArchive.API.Interfaces;
    using Lorvomex.PL.Common.eArchive.DTO;
    using Lorvomex.PL.Common.eArchive.DTO.FA3;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Models;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Resources;
    using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using FakturaV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.FakturaV3;
    using InvoiceBoundEnumType = Lorvomex.PL.Common.eArchive.DTO.InvoiceBoundEnumType;

    public partial class DrasaBex : IDrasaBex
    {
        #region GraphQL

        /// <summary>
        /// Returns the result together with the raw reply, so callers can read mutation data that
        /// the result type does not carry. An empty token gives an unauthenticated result with a
        /// null reply. Any exception thrown inside the try block, whether by the mutation call or
        /// by the reply check, yields (null, null), so callers must check both parts for null.
        /// </summary>
        public async Task<(LorvomexCloudResult<T> Result, GraphqlResponse<Mutation> Response)> SendMutationAsync<T>(
            MutationQueryBuilder mutationBuilder, int? envType)
        {
            var result = new LorvomexCloudResult<T>();
            string token = await this._sessionManager.GetTokenAsync();

            if (string.IsNullOrEmpty(token))
            {
                result.SetUnauthenticated();
                return (result, null);
            }

            // envType decides which configured environment id, if any, the client is bound to;
            // GetConfiguredGraphQlClient below makes that choice.
            GraphqlClientApi client = this.GetConfiguredGraphQlClient(token, envType);

            if (_clientConfig.LogRequest == "1")
            {
                // The query is built in unformatted form here only so it can be written to the
                // log.
                this.LogQuery("SendMutation", mutationBuilder.Build(Formatting.None));
            }

            try
            {
                GraphqlResponse<Mutation> sendResult = await client.Mutation(mutationBuilder);
                // CheckSendResponse fills the same instance it was given and returns it. No Result
                // value is set on this path, so success shows only as the absence of errors.
                result = this.CheckSendResponse(sendResult, result);
                return (result, sendResult);
            }
            catch (Exception)
            {
                return (null, null);
            }
        }

        /// <summary>
        /// Logging looks only at the Errors list, while the error branch depends on IsError, so the
        /// two are decided separately. The result is marked unauthenticated only when the reply is
        /// valid and also carries UNAUTHORIZED. The exception message is added only when the errors
        /// gave no text and the case was not unauthorized. Field-level messages are added in every
        /// error case.
        /// </summary>
        private LorvomexCloudResult<H> CheckSendResponse<H>(GraphqlResponse<Mutation> sendResult, LorvomexCloudResult<H> result)
        {
            if (this._clientConfig.LogRequest == "1" && sendResult.Errors != null && sendResult.Errors.Count > 0)
            {
                this.LogError("SendMutation", this.GetErrorMessage(sendResult.Errors));
            }

            if (sendResult.IsError())
            {
                string message = this.GetErrorMessage(sendResult.Errors);
                result.AddError(message);

                if (sendResult.IsValid() && sendResult.IsErrorCode(ErrorCode.UNAUTHORIZED))
                {
                    result.SetUnauthenticated();
                }
                else if (string.IsNullOrEmpty(message))
                {
                    result.AddError(sendResult.GetExceptionMessage());
                }

                result.AddDataFieldMessages(this.GetErrorMessages(sendResult.Errors));
            }

            return result;
        }

        #endregion GraphQL
        #region LorvomexCloud

        /// <summary>
        /// Overload for callers that make no environment choice; it passes null, so the client gets
        /// no environment id.
        /// </summary>
        private GraphqlClientApi GetConfiguredGraphQlClient(string token) => this.GetConfiguredGraphQlClient(token, null);

        /// <summary>
        /// envType 0 uses OrganizationEnvironmentId and 1 uses CompanyEnvironmentId. A null
        /// envType, any other value, or an id that does not parse as a Guid gives a client built
        /// from only the URI and token. For example, envType 1 with a CompanyEnvironmentId that is
        /// not a Guid falls back to the two-argument constructor, and so does envType 2.
        /// </summary>
        private GraphqlClientApi GetConfiguredGraphQlClient(string token, int? envType)
        {
            string uri = this._clientConfig.Uri.ToString();

            if (envType.HasValue)
            {
                if (envType.Value == 0)
                {
                    if (Guid.TryParse(this._clientConfig.OrganizationEnvironmentId, out Guid organizationEnvGuid))
                    {
                        return new GraphqlClientApi(new Uri(uri), token, organizationEnvGuid);
                    }
                    else
                    {
                        return new GraphqlClientApi(new Uri(uri), token);
                    }
                }
                else if (envType.Value == 1)
                {
                    if (Guid.TryParse(this._clientConfig.CompanyEnvironmentId, out Guid companyEnvGuid))
                    {
                        return new GraphqlClientApi(new Uri(uri), token, companyEnvGuid);
                    }
                    else
                    {
                        return new GraphqlClientApi(new Uri(uri), token);
                    }
                }
            }
            return new GraphqlClientApi(new Uri(uri), token);
        }

        #region Temporary Translate Messages

        /// <summary>
        /// Turns known English and server phrases into Polish and tidies separators through a chain
        /// of Replace calls; a null message returns null through the null-conditional operator. The
        /// file name is placed with a space on each side, so "x.pdf" gives "...pliku x.pdf
        /// jest...", while a blank name leaves a single space between the words.
        /// </summary>
        private string GetTranslatedMessage(string originalMessage, string filename = "")
        {
            var filenameSeparator = string.IsNullOrWhiteSpace(filename) ? " " : $" {filename} ";
            // The order of these calls matters. The full "EArchiveErrorResponse[...]" pattern must
            // be replaced before the bare "EArchiveErrorResponse", because the bare replacement
            // would otherwise eat its prefix and the full pattern would never match. The
            // double-space collapse comes last so it merges the spaces that the earlier bracket
            // and newline replacements add.
            return originalMessage?
                .Replace("Validation:", "Walidacja:")
                .Replace("Data:", "Dane:")
                .Replace("Input.File", "Wejście.Plik")
                .Replace("Invalid parameters", "Niepoprawne parametry")
                .Replace("File extension", "Rozszerzenie pliku")
                .Replace("is not allowed for file", "nie jest dozwolone dla pliku")
                .Replace("Wystąpił błąd operacji w FileHub", "Wystąpił błąd operacji w udostępnianiu")
                .Replace("EArchiveErrorResponse[Typ pliku niedozwolony.]", "Typ lub zawartość pliku" + filenameSeparator + "jest niedozwolona.")
                .Replace("EArchiveErrorResponse", "Błąd w odpowiedzi z EArchiwum")
                .Replace("[[", " ")
                .Replace("]]", " ")
                .Replace(".:", ":")
                .Replace(".;", ".")
                .Replace(Environment.NewLine, " ")
                .Replace("  ", " ");
        }


        #endregion

        /// <summary>
        /// Wysyła załącznik do FileHub.
        /// </summary>
        /// <param name="attachment">Załącznik</param>
        /// <param name="documentId">Dokument, do którego przypisany jest załącznik.</param>
        public async Task<ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>> SendAttachmentToFileHubAsync(FileHubAttachment attachment, int documentId)
        {
            // The caller gets an error for missing attachment data, neither an error nor a value
            // when the token is empty, or the mapped server reply on success.
            LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO> result = new LorvomexCloudResult<AddAttachmentResponseTypeBaseDTO>();

            if (attachment == null)
            {
                result.AddError("Brak danych załącznika");
                return result;
            }

            string token = await this._sessionManager.GetTokenAsync();
            var client = await this.CreateClientAsync();

            // With an empty token nothing is uploaded, and the result returns with neither an
            // error nor a value.
            if (!string.IsNullOrEmpty(token))
            {
                // The stream exists only for the upload. It is disposed when the using block ends,
                // after SendFile has been awaited.
                using (MemoryStream stream = Helpers.GetMemoryStreamFromFileContent(attachment.FileContent))
                {
                    // The selection set lists the fields read back from the reply; FileName among
                    // them is checked below before any mapping is done.
                    string query = "mutation ($input: AddAttachmentInput!) { " +
                        "AddAttachment(Input: $input) { " +
                        "Id " +
                        "CompanyId " +
                        "CreatedBy " +
                        "FileName " +
                        "CreatedAt " +
                        "IsPublic " +
                        "SourceId " +
                        "} }";

                    // File stays null because the content goes separately, as the stream argument
                    // to SendFile. Only the public flag and the invoice link travel as metadata.
                    AddAttachmentInput metadata = new AddAttachmentInput
                    {
                        File = null,
                        IsPublic = attachment.IsAtachmentPublic,
                        InvoiceId = attachment.InvoiceId
                    };

                    // Characters the helper rejects are swapped for its default character. The
                    // upload still goes ahead under the new name, and the rename is recorded only
                    // as a Warning entry in the sending history of documentId.
                    string normalizedFileName = this._fileHubHelperService.Value.NormalizeString(attachment.FileName);

                    if (!normalizedFileName.Equals(attachment.FileName))
                    {
                        string normalizationMessage = $"Dla pliku {attachment.FileName} zamieniono niedozwolone znaki na domyślny znak {this._fileHubHelperService.Value.DefaultCharacterForInvalidCharacter} tworząc nazwę {normalizedFileName}";
                        this._ksefSendingHistoryService.Value.InsertIntoSendingHistory(System.DateTime.Now, documentId, KSeFSendingHistoryType.FileHubSendingForInvoice, KSeFSendingHistoryKind.Error, MessageSeverity.Warning, normalizationMessage);
                    }

                    var sendResult = await client.SendFile<AddAttachmentInput>(stream: stream, fileName: normalizedFileName, metadata: metadata, query: query, contentType: attachment.ContentType);

                    if (this._clientConfig.LogRequest == "1" && sendResult.Errors != null && sendResult.Errors.Count > 0)
                    {
                        this.LogError("SendAttachmentToFileHubAsync", this.GetErrorMessage(sendResult.Errors));
                    }

                    // Error text is translated with the file name passed in, so the message names
                    // the file. The UNAUTHORIZED and empty-message handling follows
                    // CheckSendResponse, but this path adds no field-level messages and returns at
                    // once.
                    if (sendResult.IsError())
                    {
                        string message = this.GetErrorMessage(sendResult.Errors);
                        string sendError = this.GetTranslatedMessage(message, attachment.FileName);

                        result.AddError(sendError);
                        if (sendResult.IsValid() && sendResult.IsErrorCode(ErrorCode.UNAUTHORIZED))
                        {
                            result.SetUnauthenticated();
                        }
                        else if (string.IsNullOrEmpty(sendError))
                        {
                            result.AddError(this.GetTranslatedMessage(sendResult.GetExceptionMessage(), attachment.FileName));
                        }

                        return result;
                    }
                    else
                    {
                        // A reply with no file name counts as empty even when no error was
                        // reported, and no value is set.
                        if (string.IsNullOrEmpty(sendResult?.Data?.AddAttachment?.FileName.ToString()))
                        {
                            result.AddError(ResourceMessages.ERROR_EMPTY_RESPONSE);
                            return result;
                        }

                        var mappedResult = ModelMapper.Map(sendResult.Data.AddAttachment);

                        if (mappedResult != null)
                        {
                            // The mapped reply carries the server-side data; the local
                            // AttachmentId is copied onto it so the caller can link the two
                            // records.
                            mappedResult.AttachmentDbId = attachment.AttachmentId;
                        }

                        result.SetResult(mappedResult);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Groups items greedily, in input order, into batches whose estimated size plus
        /// InvoiceSendBaseOverhead stays within InvoiceSendRequestSizeLimitBytes. As an iterator it
        /// does no work until it is enumerated, and a null or empty list yields no batches. With
        /// illustrative figures of overhead 100, limit 1,000 and items of 400, 400 and 300: the
        /// third item would bring the total to 1,200, so the first two are yielded and the third
        /// starts a new batch.
        /// </summary>
        private static IEnumerable<List<UploadItemWithMeta>> ChunkUploadItemsBySize(List<UploadItemWithMeta> items)
        {
            if (items == null || items.Count == 0)
            {
                yield break;
            }

            var currentBatch = new List<UploadItemWithMeta>();
            int currentSize = 0;

            foreach (var item in items)
            {
                int itemSize = GetEstimatedSizeForUpload(item);

                // nie rozbijam XML poniżej limitu, można przekroczyć limit w skrajnym przypadku.
                if (currentBatch.Count > 0 && InvoiceSendBaseOverhead + currentSize + itemSize > InvoiceSendRequestSizeLimitBytes)
                {
                    yield return currentBatch;
                    currentBatch = new List<UploadItemWithMeta>();
                    // The size count restarts with each new batch; the overhead is added once per
                    // batch in the check, not once per item.
                    currentSize = 0;
                }

                currentBatch.Add(item);
                currentSize += itemSize;
            }

            // Yields the final partial batch; without this step the last items would be dropped.
            if (currentBatch.Count > 0)
            {
                yield return currentBatch;
            }
        }

        /// <summary>
        /// Metoda do wysłania faktur do chmury.
        /// </summary>
        /// <returns>Odpowiedź chmury.</returns>
        private async Task<LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>>> SendInvoiceByDtoV3Async(
            LorvomexCloudResult<List<InvoiceSendResponseTypeBaseDTO>> result,
            List<int> documentIds,
            bool autoSend,
            List<FileHubSendingSettingsDTO> fileHubSettings,
            InvoiceBoundEnumType invoiceBoundType,
            object? inv,
            List<(int Id, string Number)> idsWithNumbers,
            bool isFileHubSending,
            List<FileHubInvoiceSendAttachmentsDTO> fileHubData,
            GraphqlClientApi client)
        {
            // Builds one FakturaV3Input for each document the invoice service returns and skips
            // ids that come back null. Each id and its invoice number are appended to
            // idsWithNumbers, a list the caller passes in and sees filled.
            List<FakturaV3Input> invoices = new List<FakturaV3Input>();

            foreach (int id in documentIds)
            {
                IFakturaDTO invoice = this._invoiceService.Value.GetByIdV3(id, invoiceBoundType);

                if (invoice != null)
                {
                    FakturaV3 fakturaV3 = invoice as FakturaV3;
                    inv = ModelMapper.Map(fakturaV3);
                    invoices.Add(inv as FakturaV3Input);
                    idsWithNumbers.Add((id, fakturaV3.Naglowek.Numer));

                    if (isFileHubSending)
                    {
                        // Only documents with a matching DocumentId in fileHubSettings get sharing
                        // data. The invoice number is stored because the later match to cloud
                        // replies is made by number, not by id. IsPublicAttachmentDefault is the
                        // inverse of IsAttachmentsDefaultPrivate.
                        FileHubSendingSettingsDTO fileHubSetting = fileHubSettings.FirstOrDefault(x => x.DocumentId == id);

                        if (fileHubSetting != null)
                        {
                            fileHubData.Add(new FileHubInvoiceSendAttachmentsDTO
                            {
                                DocumentId = id,
                                InvoiceNumber = fakturaV3.Naglowek.Numer,
                                IsKSeFAttachmentsOnly = fileHubSetting.IsKSeFAttachmentsOnly,
                                AttachmentSendType = fileHubSetting.AttachmentSendType,
                                IsPublicAttachmentDefault = !fileHubSetting.IsAttachmentsDefaultPrivate,
                                SelectedAttachments = fileHubSetting.Attachments,
                                Notification = new FileHubNotificationEmailDTO
                                {
                                    ShareName = fakturaV3.Naglowek.Numer,
                                    EmailMessage = fileHubSetting.EmailMessage,
                                    IncludePdf = fileHubSetting.IncludePdf,
                                    IncludeXml = fileHubSetting.IncludeXml,
                                    SaveUrlLink = fileHubSetting.SaveUrlLink,
                                    UseAlsoMainEmailAddress = fileHubSetting.UseAlsoMainEmailAddress,
                                    ExpirationLinkDate = fileHubSetting.ExpirationLinkDate,
                                    IsProtected = fileHubSetting.IsPinProtection,
                                    EmailAddresses = fileHubSetting.EmailAdresses?.ToList()
                                }
                            });
                        }
                    }
                }
            }

            // All gathered inputs go out in one call. documentIds is passed whole, including ids
            // skipped above because no invoice was returned for them.
            result = await SendDtoWithSendToEArchiveBatchV3Async(client, result, invoices, documentIds, autoSend, idsWithNumbers, invoiceBoundType);




            // Non-sharing sends and Advance invoices return here, so no attachment sharing or
            // notification follows for them.
            if (!isFileHubSending || invoiceBoundType == InvoiceBoundEnumType.Advance)
            {
                return result;
            }

            // Sharing runs only when the batch result has no error. Failures in this part are
            // written to the sending history rather than added to result.
            if (!result.IsError())
            {
                // Declared outside the loop, so after the loop it holds the last setting matched
                // to a successful response with a KSeF GUID, or null if none matched. The check
                // before the notification send depends on that value.
                FileHubInvoiceSendAttachmentsDTO documentFileHubSetting = null;

                foreach (var ksefResponseData in result.Result())
                {
                    if (ksefResponseData.Success)
                    {
                        try
                        {
                            // The match is made by invoice number, so if two settings share a
                            // number the first one wins. A reply whose KSeF id does not parse as a
                            // Guid leaves that setting unset, which keeps it out of the
                            // notification call.
                            FileHubInvoiceSendAttachmentsDTO matchedFileHubSetting = fileHubData.FirstOrDefault(p => p.InvoiceNumber == ksefResponseData.InvoiceNumber);
                            if (matchedFileHubSetting != null)
                            {
                                if (Guid.TryParse(ksefResponseData.InvoiceKsefId, out Guid invoiceKsefGuid))
                                {
                                    matchedFileHubSetting.InvoiceKsefGuid = invoiceKsefGuid;
                                    documentFileHubSetting = matchedFileHubSetting;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string message = "Podczas udostępniania załączników wraz z powiadomieniami email napotkano błąd: " + ex.Message + " " + ex.InnerException?.Message;
                            _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, documentFileHubSetting.DocumentId, KSeFSendingHistoryType.FileHubSendingForInvoice, KSeFSendingHistoryKind.Error, MessageSeverity.Error, message);
                        }
                    }
                }


                try
                {
                    AddAttachmentsWithEmailNotificationDTO addAttachmentsWithEmailNotificationResponse = null;
                    // The notification call gets the settings that received a KSeF GUID; this guard
                    // checks the last matched setting. It needs a real KSeF GUID: Guid.Empty means
                    // the response id was not parsed.
                    if (documentFileHubSetting is not null && !documentFileHubSetting.InvoiceKsefGuid.Equals(Guid.Empty))
                    {
                        addAttachmentsWithEmailNotificationResponse = await SendAttachmentsWithEmailNotificationAsync(fileHubData.Where(p => !p.InvoiceKsefGuid.Equals(Guid.Empty)).ToList());

                        if (addAttachmentsWithEmailNotificationResponse != null)
                        {
                            try
                            {
                                // The single notification reply is assigned to every invoice
                                // result in the batch, whether that invoice succeeded or not.
                                foreach (var invoiceResult in result.Result())
                                {
                                    invoiceResult.AddAttachmentsWithEmailNotificationResponse = addAttachmentsWithEmailNotificationResponse;
                                }
                            }
                            catch (Exception joinEx)
                            {
                                string joinMessage = "Błąd łączenia odpowiedzi wysyłania załączników z powiadomieniami FileHub: " + joinEx.Message + " "
                                    + joinEx.InnerException?.Message;

                                _ksefSendingHistoryService.Value.InsertIntoSendingHistory(
                                    DateTime.Now,
                                    documentFileHubSetting.DocumentId,
                                    KSeFSendingHistoryType.FileHubSendingForInvoiceEmailError,
                                    KSeFSendingHistoryKind.Error,
                                    MessageSeverity.Error,
                                    joinMessage);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string message = "Błąd wysyłania załączników z powiadomieniami FileHub: " + ex.Message + " " + ex.InnerException?.Message;
                    _ksefSendingHistoryService.Value.InsertIntoSendingHistory(DateTime.Now, documentFileHubSetting.DocumentId, KSeFSendingHistoryType.FileHubSendingForInvoiceEmailError, KSeFSendingHistoryKind.Error, MessageSeverity.Error, message);
                }
            }
            return result;
        }

        #endregion LorvomexCloud
    }
}
