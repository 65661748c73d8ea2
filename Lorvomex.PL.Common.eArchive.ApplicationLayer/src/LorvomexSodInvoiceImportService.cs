/*
 * Imports invoices stored in the cloud and updates their status there. ImportInvoicesAsync turns
 * document GUIDs into URIs and downloads each document as a JSON event. It records each event,
 * sorts the events by issue date, joins their decoded contents into one text file and passes that
 * file's path to the import service. The two status methods build one V3 status request for the
 * current module code and send it through the cloud service. They then publish a business-data
 * update for "Sod.DK" and, for the SodEdokumenty target, drop cached previews of the affected
 * documents. When the module code is "FKF", the import also passes the documents' URLs as
 * attachments.
 */
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.Common.Business.Interfaces.Services;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;
using Lorvomex.PL.Common.eArchive.Infrastructure.Tools;
using Lorvomex.PL.Common.eArchive.DrasaBex.Enums;
using Lorvomex.PL.Common.eArchive.DrasaBex.Interfaces;
using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Operation = PrilaDex.App.Interfaces.BasUpdate.OperationType;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer
{
    public class LorvomexSodInvoiceImportService : ILorvomexSodInvoiceImportService
    {
        private readonly ISodCloudService _sodCloudService;
        private readonly IInvoiceFileRepository _invoiceFileRepository;
        private readonly ISodInvoiceImportService _sodInvoiceImportService;
        private readonly IBasUpdateHelper _basUpdateHelper;
        private readonly ISodCloudEventService _sodCloudEventService;
        private readonly ISerializer _serializer;
        private readonly ISodCloudDocumentPreviewsService _sodCloudDocumentPreviewsService;
        private readonly IApplicationInfo _applicationInfo;
        private readonly ILoggerFacade _loggerFacade;
        private readonly IClientConfig _clientConfig;

        public LorvomexSodInvoiceImportService(
            ISodCloudService sodCloudService,
            IInvoiceFileRepository invoiceFileRepository,
            ISodInvoiceImportService sodInvoiceImportService,
            IBasUpdateHelper basUpdateHelper,
            ISodCloudEventService sodCloudEventService,
            ISodCloudDocumentPreviewsService sodCloudDocumentPreviewsService,
            IApplicationInfo applicationInfo,
            ILoggerFacade loggerFacade,
            IClientConfig clientConfig)
        {
            _sodCloudService = sodCloudService;
            _invoiceFileRepository = invoiceFileRepository;
            _sodInvoiceImportService = sodInvoiceImportService;
            _basUpdateHelper = basUpdateHelper;
            _sodCloudEventService = sodCloudEventService;
            // The serializer is not injected; it is always the Newtonsoft JSON one, and it parses
            // each downloaded document into a SodCloudEventDto.
            _serializer = SerializerFactory.GetSerializer(SerializerType.NewtonsoftJson);
            _sodCloudDocumentPreviewsService = sodCloudDocumentPreviewsService;
            _applicationInfo = applicationInfo;
            _loggerFacade = loggerFacade;
            _clientConfig = clientConfig;
        }

        /// <summary>
        /// Metoda importuje faktury z chmury
        /// </summary>
        /// <exception cref="LorvomexSodInvoiceImportException"/>
        public async Task ImportInvoicesAsync(IEnumerable<Guid> documentGuids)
        {
            // A null or empty list is only logged; the method returns normally and throws nothing,
            // so callers cannot tell this case from a successful import.
            if (documentGuids == null || !documentGuids.Any())
            {
                _loggerFacade.Log($"Nie można zaimportować faktur — przekazana lista identyfikatorów dokumentów jest pusta", Category.Exception, Priority.Low);
                return;
            }

            List<string> documentFiles = new List<string>();
            List<SodDocumentAttachment> documentAttachments = new List<SodDocumentAttachment>();

            try
            {
                var invoicesUri = await _sodCloudService.GetDocumentsUriAsync(documentGuids);
                var documents = await _sodCloudService.GetDocumentAsync(invoicesUri);

                List<SodCloudEventDto> sodEventsList = new List<SodCloudEventDto>();

                foreach (var document in documents)
                {
                    // Null or empty downloads are skipped without error, but each one leaves
                    // sodEventsList shorter than the GUID list, which the count check below turns
                    // into a failure.
                    if (!string.IsNullOrEmpty(document))
                    {
                        var sodEvent = _serializer.Deserialize<SodCloudEventDto>(document);
                        // A document whose target lacks this module's code stops the whole batch;
                        // nothing is imported, because the import runs only after this loop.
                        if (!sodEvent.DocumentCommand.Target.Contains(_applicationInfo.ModuleCode))
                        {
                            throw new InvoiceFileImportException("Importowany plik jest niezgodny z modułem aplikacji.");
                        }
                        // The event is recorded before sorting and importing, so it stays recorded
                        // even if a later step throws.
                        _sodCloudEventService.AddSodCloudEvent(sodEvent.DocumentCommand.DocumentId, document);
                        sodEventsList.Add(sodEvent);
                    }
                }
                // Sorts ascending by issue date, so the aggregated file lists invoices oldest
                // first; for example, events dated the 5th, 2nd and 9th are written in the order
                // 2nd, 5th, 9th.
                sodEventsList.Sort((a, b) => a.DocumentCommand.ViewData.DataWystawienia.CompareTo(b.DocumentCommand.ViewData.DataWystawienia));
                foreach (var sodEvent in sodEventsList)
                {
                    documentFiles.Add(sodEvent.DocumentCommand.DecodedContent());

                    if (_applicationInfo.ModuleCode == "FKF")
                    {
                        // Only the cloud URL is given as the attachment; AttachmentPath stays
                        // null.
                        documentAttachments.Add(new SodDocumentAttachment { DocumentId = sodEvent.DocumentCommand.DocumentId.ToString(), AttachmentPath = null, AttachmentUrl = sodEvent.DocumentCommand.DocumentUrl });
                    }
                }

                // A null result from aggregation is turned into an import exception, which the
                // catch below wraps.
                string invoices = FileImportBuilder.AggregateFiles(documentFiles) ?? throw new InvoiceFileImportException("Nie udało się załadować danych do importu.");

                string filePath = _invoiceFileRepository.SaveAsTxt(invoices);

                if (_applicationInfo.ModuleCode == "FKF")
                {
                    _sodInvoiceImportService.Import(filePath, documentAttachments);
                }
                else
                {
                    _sodInvoiceImportService.Import(filePath);
                }

                // Example: 3 GUIDs are requested and one download is empty, so 2 events are
                // imported, then 2 != 3 raises the exception. This check runs after Import has
                // already been called.
                if (sodEventsList.Count != documentGuids.Count())
                {
                    throw new InvoiceFileImportException("Nie udało się zaimportować wszystkich faktur.");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the validation errors above, is logged and rethrown
                // wrapped in LorvomexSodInvoiceImportException, which is the only exception callers
                // see.
                _loggerFacade.Log(e.ToString(), Category.Exception, Priority.Low);
                throw new LorvomexSodInvoiceImportException(e);
            }
        }

        public bool SetDocumentStatus(
            Guid documentGuid,
            TargetVisibilityValue targetValue,
            LorvomexEDokumentyDocumentStatus documentStatus,
            string documentNumber,
            string documentStatusMessage)
        {
            // Returns false without calling the cloud for an empty GUID or when no cloud
            // connection is configured; otherwise the result is whatever the cloud call returns.
            if (documentGuid == Guid.Empty || !_clientConfig.IsCloudConnectionConfigurationSet())
            {
                return false;
            }

            var documentsListDto = new List<DocumentsListDtoV3>()
            {
                new DocumentsListDtoV3
                {
                    DocumentId = documentGuid,
                    DocumentNumer = documentNumber,
                    DocumentStatus = documentStatus,
                    DocumentStatusMessage = documentStatusMessage
                }
            };

            var setTargetStatusForDocumentsByListDto = new SetTargetStatusForDocumentsByListDtoV3(_applicationInfo.ModuleCode,
                                                                            targetValue,
                                                                            documentsListDto);

            // Blocks the calling thread until the asynchronous cloud call finishes, with the call
            // itself started on a thread-pool thread through Task.Run.
            bool result = Task.Run(async () => await _sodCloudService.SetTargetStatusByIdListV3Async(setTargetStatusForDocumentsByListDto)).GetAwaiter().GetResult();

            // The update is published whether the cloud call returned true or false.
            _basUpdateHelper.Publish("Sod.DK", 0, Operation.BusinessData);

            // Cached previews are removed only for this target, and also when the status call
            // returned false.
            if (targetValue == TargetVisibilityValue.SodEdokumenty)
            {
                _sodCloudDocumentPreviewsService.Remove(documentGuid);
            }

            return result;
        }

        public async Task<bool> SetDocumentsStatusAsync(TargetVisibilityValue targetValue,
            IEnumerable<DocumentsListDtoV3> documentsListDto)
        {
            // Unlike SetDocumentStatus, this method does not check for empty IDs or cloud
            // configuration. The caller's sequence is enumerated here and again for preview
            // removal, so it must yield the same items twice.
            var setTargetStatusForDocumentsByListDto = new SetTargetStatusForDocumentsByListDtoV3(_applicationInfo.ModuleCode,
                                                                                targetValue,
                                                                                documentsListDto.ToList());
            bool result = await _sodCloudService.SetTargetStatusByIdListV3Async(setTargetStatusForDocumentsByListDto);

            _basUpdateHelper.Publish("Sod.DK", 0, Operation.BusinessData);
            if (targetValue == TargetVisibilityValue.SodEdokumenty)
            {
                documentsListDto.ToList().ForEach(document => _sodCloudDocumentPreviewsService.Remove(document.DocumentId));

            }

            return result;
        }
    }
}
