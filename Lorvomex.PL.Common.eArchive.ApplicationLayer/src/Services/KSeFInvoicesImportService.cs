/*
 * Fetches KSeF invoices from the cloud service through _drasaBex, wraps each one in a KsefInvoice
 * and hands the batch to a buffer import, either as a saved XML file or as DTOs, directly or on
 * the dispatcher. The IDs of fetched invoices are queued in ImportedInvoicesQueue, which
 * IsInvoicesImportInProgress reports on. ProcessKseFInvoicesImportedToBufferAsync later drains
 * that queue, publishes an event and marks the invoices as downloaded in the cloud for this
 * module. The delete path publishes its own event and clears this module's bit in the cloud's
 * downloaded-by flags. Cloud failures surface as LorvomexCloudResponseException.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Events;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Extensions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.ApplicationLayer.Resources;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using Lorvomex.PL.Common.eArchive.DTO.Helpers;

using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application.Extensions;

using Microsoft.Practices.Prism.Logging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    public class KSeFInvoicesImportService : IKSeFInvoicesImportService
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IKSeFInvoicesImportXmlToBufferService _kSeFInvoicesImportXmlToBufferService;
        private readonly IKSeFInvoicesImportToBufferService _kSefInvoicesImportToBufferService;
        private readonly IKSeFInvoicesXmlRepository _kSeFInvoicesXmlRepository;
        private readonly IInvoiceStatusService _invoiceStatusService;
        private readonly IApplicationInfo _applicationInfo;
        private readonly IEventsDispatcher _eventsDispatcher;
        private readonly IClientConfig _clientConfig;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Holds IDs fetched by ImportInvoicesAsync until ProcessKseFInvoicesImportedToBufferAsync
        /// takes them; every access locks on the queue itself, so imports and processing may run on
        /// different threads.
        /// </summary>
        private readonly Queue<Guid> ImportedInvoicesQueue = new Queue<Guid>();

        public KSeFInvoicesImportService(IDrasaBex drasaBex,
            IKSeFInvoicesImportXmlToBufferService importService,
            IKSeFInvoicesImportToBufferService ksefInvoicesImportToBufferService,
            IKSeFInvoicesXmlRepository invoicesXmlRepository,
            IInvoiceStatusService invoiceStatusService,
            IApplicationInfo applicationInfo,
            IEventsDispatcher eventsDispatcher,
            IClientConfig clientConfig,
            ILoggerFacade logger)
        {
            _drasaBex = drasaBex;
            _kSeFInvoicesImportXmlToBufferService = importService;
            _kSefInvoicesImportToBufferService = ksefInvoicesImportToBufferService;
            _kSeFInvoicesXmlRepository = invoicesXmlRepository;
            _invoiceStatusService = invoiceStatusService;
            _applicationInfo = applicationInfo;
            _eventsDispatcher = eventsDispatcher;
            _clientConfig = clientConfig;
            _logger = logger;
        }

        public async Task ImportInvoicesAsync(IEnumerable<InvoiceToGet> invoicesToImport, KSeFInvoicesImportArgs invoicesImportArgs)
        {
            // Materialising once means the source is enumerated a single time for both the
            // emptiness check and the loop; a null or empty input returns before
            // invoicesImportArgs is checked, so a null args object is accepted in that case.
            invoicesToImport = invoicesToImport?.ToList();
            if (invoicesToImport == null || !invoicesToImport.Any())
            {
                return;
            }
            if (invoicesImportArgs == null)
            {
                throw new ArgumentNullException(nameof(invoicesImportArgs));
            }

            try
            {
                KsefInvoices ksefInvoicesToImport = new KsefInvoices();

                // Invoices are fetched one after another; if any fetch throws, the whole batch is
                // abandoned before any ID is queued or anything is imported.
                foreach (var invoiceToGet in invoicesToImport)
                {
                    var ksefInvoice = await GetKsefInvoiceFromLorvomexCloudAsync(invoiceToGet);

                    // Newline stripping is applied to the V2 and V3 DTOs only; a version 1 invoice
                    // is passed on unchanged.
                    if (ksefInvoice.invoiceV2 != null) 
                    {
                        KsefInvoiceDTOHelper.RemoveNewLineCharacters(ksefInvoice.invoiceV2);
                    }
                    if (ksefInvoice.invoiceV3 != null)
                    {
                        KsefInvoiceDTOHelper.RemoveNewLineCharacters(ksefInvoice.invoiceV3);
                    }
                    ksefInvoicesToImport.ksefInvoices.Add(ksefInvoice);
                }

                // IDs are queued before the buffer import runs, so IsInvoicesImportInProgress is
                // already true during the import and stays true if the import then fails.
                StoreImportedInvoicesIds(ksefInvoicesToImport.ksefInvoices.Select(x => x.eArchiveId).ToList());

                if (invoicesImportArgs.ImportByXML)
                {
                    await ImportInvoicesByXmlAsync(ksefInvoicesToImport, invoicesImportArgs);
                    return;
                }

                await ImportInvoicesByDtoAsync(ksefInvoicesToImport, invoicesImportArgs);
            }
            catch(Exception ex)
            {
                // The exception is logged here and rethrown with its original stack, so callers
                // still see the specific exception type.
                _logger.LogError(ex, ex.Message);
                throw;
            }
        }

        private async Task ImportInvoicesByXmlAsync(KsefInvoices ksefInvoicesToImport, KSeFInvoicesImportArgs invoicesImportArgs)
        {
            // The whole batch goes into one file, whose path is then passed to the XML buffer
            // import.
            var importFilePath = _kSeFInvoicesXmlRepository.SaveInvoicesToXmlFile(ksefInvoicesToImport);

            _logger?.LogInformation($"Zapisano dokumenty XML do pliku: {importFilePath}, liczba dokumentów: {ksefInvoicesToImport.ksefInvoices.Count}");

            // With UseDispatcher the import is queued at Background priority on the dispatcher of
            // the calling thread, and the await completes once the delegate has run; only the
            // direct call below turns a false result into LorvomexCloudInvoiceImportException.
            if (invoicesImportArgs.UseDispatcher)
            {
                await Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    _ = _kSeFInvoicesImportXmlToBufferService.ImportInvoicesFromXMLFile(importFilePath);
                }, DispatcherPriority.Background);
                return;
            }

            var isSuccessful = _kSeFInvoicesImportXmlToBufferService.ImportInvoicesFromXMLFile(importFilePath);
            if (!isSuccessful)
            {
                throw new LorvomexCloudInvoiceImportException("Błąd zapisu dokumentu do bufora.", null);
            }
        }

        private async Task ImportInvoicesByDtoAsync(KsefInvoices ksefInvoicesToImport, KSeFInvoicesImportArgs invoicesImportArgs)
        {
            // The local function lets both branches run exactly the same DTO import, once through
            // the dispatcher and once inline.
            void function()
            {
                _kSefInvoicesImportToBufferService.ImportKSeFInvoicesToBuffer(ksefInvoicesToImport, invoicesImportArgs);
            }

            if (invoicesImportArgs.UseDispatcher)
            {
                await Dispatcher.CurrentDispatcher.InvokeAsync(function, DispatcherPriority.Background);
                return;
            }
            function();
        }

        /// <summary>
        /// A null DTO from the cloud becomes an ArgumentException with the resource message
        /// formatted with the invoice ID.
        /// </summary>
        private async Task<KsefInvoice> GetKsefInvoiceFromLorvomexCloudAsync(InvoiceToGet invoiceToGet)
        {
            Guid invoiceIdGuid = invoiceToGet.Id;
            var invoiceDTO = await GetInvoiceFromLorvomexCloudAsync(invoiceIdGuid, invoiceToGet.SchemaVersionEnum);
            if (invoiceDTO == null)
            {
                throw new ArgumentException(string.Format(ResourceMessages.ERROR_NOT_FOUND_DOC_IN_EARCHIVE, invoiceIdGuid));
            }

            // For EXTERNAL invoices the KSeF date, number and status come from a second cloud
            // call; for other bound types they are taken from invoiceToGet as supplied.
            if (invoiceToGet.InvoiceBoundEnum == InvoiceBoundEnumType.EXTERNAL)
            {
                var invoiceStatus = await GetInvoiceStatusFromLorvomexCloudAsync(invoiceIdGuid);
                return ConstructKsefInvoiceDTO(invoiceIdGuid, invoiceStatus.KsefDate, invoiceStatus.KsefNumber,
                    invoiceStatus.KSeFStatus.ToString(), invoiceToGet.InvoiceBoundEnum, invoiceDTO);
            }
            {
                // This block runs only when the EXTERNAL branch did not return, so it acts as the
                // else case.
                return ConstructKsefInvoiceDTO(invoiceIdGuid, invoiceToGet.KsefDate, invoiceToGet.KsefNumber, invoiceToGet.KsefStatus,
                    invoiceToGet.InvoiceBoundEnum, invoiceDTO);
            }
        }

        /// <summary>
        /// An error result is turned into LorvomexCloudResponseException carrying the cloud
        /// message; any other exception is wrapped with a null message and the original as inner
        /// exception, while an existing LorvomexCloudResponseException is rethrown as is so it is
        /// not wrapped twice.
        /// </summary>
        private async Task<IFakturaDTO> GetInvoiceFromLorvomexCloudAsync(Guid invoiceId, KSeFInvoiceSchemaVersion schemaVersion)
        {
            try
            {
                var invoices = await _drasaBex.GetInvoiceDTOAsync(invoiceId, schemaVersion);
                if (invoices.IsError())
                {
                    throw new LorvomexCloudResponseException(invoices.GetMessage());
                }
                return invoices.Result();
            }
            catch (LorvomexCloudResponseException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LorvomexCloudResponseException(null, e);
            }
        }

        /// <summary>
        /// Same error handling as GetInvoiceFromLorvomexCloudAsync, applied to the status call.
        /// </summary>
        private async Task<InvoiceStatusTypeBaseDTO> GetInvoiceStatusFromLorvomexCloudAsync(Guid invoiceId)
        {
            try
            {
                var invoiceStatus = await _drasaBex.GetInvoiceStatusAsync(invoiceId);
                if (invoiceStatus.IsError())
                {
                    throw new LorvomexCloudResponseException(invoiceStatus.GetMessage());
                }
                return invoiceStatus.Result();
            }
            catch (LorvomexCloudResponseException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LorvomexCloudResponseException(null, e);
            }
        }

        /// <summary>
        /// Exactly one of invoiceV3, invoiceV2 or invoice is filled, by the first type test that
        /// matches in the order V3, V2, V1; an object of none of these types leaves InvoiceType
        /// unset and attaches no invoice.
        /// </summary>
        private KsefInvoice ConstructKsefInvoiceDTO(Guid eArchiveId, DateTime? ksefDate, string ksefNumber, string ksefStatus,
            InvoiceBoundEnumType invoiceBound, IFakturaDTO invoice)
        {
            var ksefInvoice = new KsefInvoice()
            {
                eArchiveId = eArchiveId,
                KSeFDate = ksefDate,
                KsefNumber = ksefNumber,
                KSeFStatus = ksefStatus,
                invoiceBound = invoiceBound,
            };
            if (invoice is FakturaV3 invoiceV3)
            {
                ksefInvoice.InvoiceType = invoiceV3.Naglowek?.RodzajFaktury;
                ksefInvoice.invoiceV3 = invoiceV3;
            }
            else if (invoice is FakturaV2 invoiceV2)
            {
                ksefInvoice.InvoiceType = invoiceV2.Naglowek?.RodzajFaktury;
                ksefInvoice.invoiceV2 = invoiceV2;
            }
            else if (invoice is Faktura invoiceV1)
            {
                ksefInvoice.InvoiceType = invoiceV1.Naglowek?.RodzajFaktury;
                ksefInvoice.invoice = invoiceV1;
            }

            return ksefInvoice;
        }

        /// <summary>
        /// True from the moment StoreImportedInvoicesIds queues an ID until
        /// ProcessKseFInvoicesImportedToBufferAsync takes the queue's contents.
        /// </summary>
        public bool IsInvoicesImportInProgress
        {
            get
            {
                lock (ImportedInvoicesQueue)
                {
                    return ImportedInvoicesQueue.Count > 0;
                }
            }
        }

        private void StoreImportedInvoicesIds(IList<Guid> invoiceIds)
        {
            // The null check sits inside the lock, so a null list throws without having added
            // anything.
            lock (ImportedInvoicesQueue)
            {
                if (invoiceIds == null)
                {
                    throw new ArgumentNullException(nameof(invoiceIds));
                }
                foreach (var id in invoiceIds)
                {
                    // Empty GUIDs are skipped, and Contains keeps each ID once even when the same
                    // invoice arrives in several batches.
                    if (id == Guid.Empty)
                    {
                        continue;
                    }
                    if (!ImportedInvoicesQueue.Contains(id))
                    {
                        ImportedInvoicesQueue.Enqueue(id);
                    }
                }
            }
        }

        public async Task ProcessKseFInvoicesImportedToBufferAsync()
        {
            // The work runs on the thread pool, so the lock and the cloud calls do not block the
            // caller's thread.
            await Task.Run(async () =>
            {
                try
                {
                    List<Guid> ImportedInvoicesIds;
                    // Taking a copy and clearing it under one lock means IDs queued after this
                    // point stay for the next call; from here on IsInvoicesImportInProgress
                    // reports false, even while the cloud calls are still running.
                    lock (ImportedInvoicesQueue)
                    {
                        ImportedInvoicesIds = ImportedInvoicesQueue.ToList();
                        ImportedInvoicesQueue.Clear();
                    }
                    if (!ImportedInvoicesIds.Any())
                    {
                        return;
                    }

                    // The queued IDs are looked up in the program's database; a null result is
                    // treated as a read failure rather than as "nothing found".
                    var newImportedInvoices = _invoiceStatusService.GetInvoicesStatusById(ImportedInvoicesIds)?.ToList();
                    if (newImportedInvoices == null)
                    {
                        throw new LorvomexCloudInvoiceImportException("Błąd odczytu statusów faktur KSeF z bazy programu.", null);
                    }

                    // The module code becomes the system flag used both in the event and when
                    // marking the invoices as downloaded.
                    var lorvomexSystem = _applicationInfo.ModuleCode.ConvertAppModuleCodeToLorvomexSystemEnumType();

                    // The IDs are replaced by the LorvomexKsefId values of the rows actually
                    // found, so queued IDs with no local record are left out of the event and the
                    // cloud update.
                    ImportedInvoicesIds = newImportedInvoices.Select(dto => dto.LorvomexKsefId).ToList();
                    _eventsDispatcher.Publish(new KSeFInvoicesImportedToBufferEvent(ImportedInvoicesIds, lorvomexSystem));

                    // The event is published before the cloud update, so subscribers are notified
                    // even if marking the invoices fails.
                    await SetKSeFInvoiceDownloadedAsync(ImportedInvoicesIds, lorvomexSystem);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                    throw;
                }
            });
        }

        public async Task ProcessKseFInvoiceDeletedFromBufferAsync(Guid invoiceId)
        {
            await Task.Run(async () =>
            {
                try
                {
                    Guid[] invoiceIds = new Guid[] { invoiceId };
                    // A null result means the local read failed; an empty one means the invoice is
                    // not in the buffer, and then nothing is published or changed.
                    var deletedFaktura = _invoiceStatusService.GetInvoicesStatusById(invoiceIds);
                    if (deletedFaktura == null)
                    {
                        throw new LorvomexCloudInvoiceDeleteFromBufferException("Błąd odczytu statusu faktury KSeF z bazy programu.", null);
                    }
                    if (!deletedFaktura.Any())
                    {
                        return;
                    }

                    var deletedFakturaLorvomexSystem = _applicationInfo.ModuleCode.ConvertAppModuleCodeToLorvomexSystemEnumType();
                    // The deletion event goes out before the cloud configuration check, so it is
                    // published even when the cloud flag cannot be cleared.
                    _eventsDispatcher.Publish(new KSeFInvoicesDeletedFromBufferEvent(invoiceIds, deletedFakturaLorvomexSystem));

                    if (!_clientConfig.IsCloudConnectionConfigurationSet())
                    {
                        throw new LorvomexCloudInvoiceDeleteFromBufferException("Brak konfiguracji połączenia z Chmurą Symfonii. Nie można usunąć znacznika 'Pobrano do modułu' w Lorvomex KSeF.", null);
                    }
                    var faktura = await GetInvoicesByIdsAsync(invoiceIds);
                    // The stored bits are read as system flags and this module's flag is cleared;
                    // for example, if the invoice was downloaded by this module and one other,
                    // only the other module's flag remains.
                    var downloadedBy = (LorvomexSystemEnumType)faktura.DownloadedByModulesBits;
                    downloadedBy &= ~deletedFakturaLorvomexSystem;

                    // overwrite: true is passed here, whereas the import path leaves it null, so
                    // the computed flags are sent as the new value.
                    await SetKSeFInvoiceDownloadedAsync(invoiceIds, downloadedBy, overwrite: true);
                }
                catch (LorvomexCloudInvoiceDeleteFromBufferException exception)
                {
                    _logger.LogError(exception, exception.Message);
                    throw new LorvomexCloudInvoiceDeleteFromBufferException("Błąd usuwania znacznika 'Pobrano do modułu' w Lorvomex KSeF.", exception);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                    throw;
                }
            });
        }

        private async Task SetKSeFInvoiceDownloadedAsync(IEnumerable<Guid> invoiceIds, LorvomexSystemEnumType lorvomexSystem, bool? overwrite = null)
        {
            try
            {
                // Only failed results are collected; a null result counts as success, and every ID
                // is attempted before anything is thrown.
                var cloudResults = new List<ILorvomexCloudResult<bool>>();
                foreach (var invoiceId in invoiceIds)
                {
                    var setKSeFInvoiceDownloadedResult = await _drasaBex.SetKSeFInvoiceDownloadedAsync(invoiceId, lorvomexSystem, overwrite);
                    if (setKSeFInvoiceDownloadedResult != null && setKSeFInvoiceDownloadedResult.IsError()) 
                    {
                        cloudResults.Add(setKSeFInvoiceDownloadedResult);
                    }
                }
                if (cloudResults.Any())
                {
                    // Distinct messages are joined with newlines, so when, say, three invoices
                    // fail with the same message, the exception carries that message once.
                    throw new LorvomexCloudResponseException(string.Join(Environment.NewLine, cloudResults.Select(r => r.GetMessage()).Distinct()));
                }
            }
            catch (LorvomexCloudResponseException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LorvomexCloudResponseException(null, e);
            }
        }

        /// <summary>
        /// Only the first returned invoice is used, which fits the single-ID array built by
        /// ProcessKseFInvoiceDeletedFromBufferAsync; an empty result raises
        /// LorvomexCloudResponseException.
        /// </summary>
        private async Task<CardIndexInvoiceDTO> GetInvoicesByIdsAsync(Guid[] invoiceIds)
        {
            try
            {
                var invoices = await _drasaBex.GetInvoicesByIdsAsync(invoiceIds);
                if (invoices.IsError())
                {
                    throw new LorvomexCloudResponseException(invoices.GetMessage());
                }
                var invoice = invoices.Result().FirstOrDefault();
                if (invoice == null)
                {
                    throw new LorvomexCloudResponseException("Błąd odczytu aktualnych faktur z Lorvomex KSeF.");
                }
                return invoice;
            }
            catch (LorvomexCloudResponseException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new LorvomexCloudResponseException(null, e);
            }
        }
    }
}
