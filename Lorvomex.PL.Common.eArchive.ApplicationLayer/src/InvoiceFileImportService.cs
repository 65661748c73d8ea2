/*
 * Reads invoice XML files chosen by path, detects each file's schema version, and converts each to
 * a V2 or V3 invoice object wrapped as an externally bound entry marked imported from file. Every
 * file that converts is gathered into one batch, saved as a single XML file, and that file is then
 * queued for import into the buffer on the current thread's dispatcher. A file that fails with
 * InvoiceFileImportException adds one error message naming the file, and the rest continue. Any
 * other exception ends the whole call.
 */
using Lorvomex.PL.Common.eArchive.API.DTO;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.PL.Common.eArchive.API.Exceptions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.PL.Common.eArchive.ApplicationLayer.Helpers;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System.Windows.Threading;
using System;
using System.IO;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer
{
    public class InvoiceFileImportService : IInvoiceFileImportService
    {
        private readonly IKSeFInvoicesXmlRepository invoicesToImportRepository;
        private readonly IKSeFInvoicesImportXmlToBufferService importService;
        private readonly IInvoiceFileRepository invoiceFileRepository;
        private readonly IKsefInvoiceConvertService ksefInvoiceConvertService;

        public InvoiceFileImportService(
            IKSeFInvoicesXmlRepository invoicesToImportRepository,
            IKSeFInvoicesImportXmlToBufferService importService,
            IInvoiceFileRepository invoiceFileRepository,
            IKsefInvoiceConvertService ksefInvoiceConvertService)
        {
            this.invoicesToImportRepository = invoicesToImportRepository;
            this.importService = importService;
            this.invoiceFileRepository = invoiceFileRepository;
            this.ksefInvoiceConvertService = ksefInvoiceConvertService;
        }

        public IEnumerable<DataFieldMessage> ImportInvoices(IEnumerable<string> paths)
        {
            if (paths == null || !paths.Any())
            {
                return new List<DataFieldMessage>();
            }

            var messages = new List<DataFieldMessage>();
            // A single container collects every converted invoice, so a batch of files leads to
            // exactly one saved import file.
            var ksefInvoices = new KsefInvoices();

            foreach (var path in paths)
            {
                try
                {
                    var invoiceXml = invoiceFileRepository.OpenXml(path);

                    // Only a version equal to V3 takes the V3 converter. Any other detected
                    // version is converted as V2.
                    var version = FakturaXmlSerializer.GetInvoiceVersion(invoiceXml);

                    if (version == KSeFInvoiceSchemaVersion.V3)
                    {
                        var invoiceV3 = ksefInvoiceConvertService.ConvertFromXMLV3(invoiceXml);
                        ksefInvoices.ksefInvoices.Add(ConstructKsefInvoiceDTOV3(invoiceV3));
                    }
                    else
                    {
                        var invoice = ksefInvoiceConvertService.ConvertFromXML(invoiceXml);
                        ksefInvoices.ksefInvoices.Add(ConstructKsefInvoiceDTO(invoice));
                    }
                }
                catch (InvoiceFileImportException ex)
                {
                    // Only the file name, not the full path, goes into the message. The converters
                    // raise this exception with a fixed text for any parse or mapping failure.
                    messages.Add(new DataFieldMessage($"Plik {Path.GetFileName(path)}: {ex.Message}", "", MessageSeverity.Error));
                }
            }

            // If no file converted, nothing is saved or queued, and only error messages come back.
            if (ksefInvoices.ksefInvoices.Any())
            {
                var importFilePath = invoicesToImportRepository.SaveInvoicesToXmlFile(ksefInvoices);
                // The buffer import is queued at Background priority and runs after this method
                // returns, once the calling thread's dispatcher works its queue. Its outcome is
                // not part of the returned messages.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    importService.ImportInvoicesFromXMLFile(importFilePath);
                }));
            }

            return messages;
        }

        private KsefInvoice ConstructKsefInvoiceDTO(FakturaV2 invoice)
        {
            // The invoice type uses a null-conditional, so a missing header gives a null type
            // instead of an exception.
            return new KsefInvoice
            {
                KSeFStatus = KSeFStatusEnumType.ImportedFromFile.ToString(),
                invoiceBound = InvoiceBoundEnumType.EXTERNAL,
                InvoiceType = invoice.Naglowek?.RodzajFaktury,
                invoiceV2 = invoice
            };
        }

        private KsefInvoice ConstructKsefInvoiceDTOV3(FakturaV3 invoice)
        {
            return new KsefInvoice
            {
                KSeFStatus = KSeFStatusEnumType.ImportedFromFile.ToString(),
                invoiceBound = InvoiceBoundEnumType.EXTERNAL,
                InvoiceType = invoice.Naglowek?.RodzajFaktury,
                invoiceV3 = invoice
            };
        }
    }
}
