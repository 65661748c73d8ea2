/*
 * Writes KSeF invoices to XML files in a target folder, one file per invoice. Each is validated
 * first. A valid invoice is saved under a generated name, its status is set to exported, and one
 * Info history row is written. An invalid invoice is not saved, and each validation message
 * becomes its own history row. Both V3 entry points, one taking invoice objects and one taking raw
 * XML strings, pull out the invoice number, buyer NIP and issue date and then hand off to one
 * private V3 routine. The V2 overload does the same work inline with the V2 converter and
 * validator.
 */
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer
{
    public class InvoiceFileExportService : IInvoiceFileExportService
    {
        private readonly IKsefInvoiceConvertService ksefInvoiceConvertService;
        private readonly IInvoiceFileRepository invoiceFileRepository;
        private readonly IKsefSendingHistoryService ksefSendingHistoryService;
        private readonly IInvoiceStatusService invoiceStatusService;

        public InvoiceFileExportService(
            IKsefInvoiceConvertService ksefInvoiceConvertService,
            IInvoiceFileRepository invoiceFileRepository,
            IKsefSendingHistoryService ksefSendingHistoryService,
            IInvoiceStatusService invoiceStatusService)
        {
            this.ksefInvoiceConvertService = ksefInvoiceConvertService;
            this.invoiceFileRepository = invoiceFileRepository;
            this.ksefSendingHistoryService = ksefSendingHistoryService;
            this.invoiceStatusService = invoiceStatusService;
        }

        /// <summary>
        /// Obsługuje faktury V2 (stara wersja)
        /// </summary>
        public IEnumerable<DataFieldMessage> ExportInvoices(IEnumerable<(FakturaV2 invoice, int documentId)> invoices, string path)
        {
            // A null or empty batch, or a null or empty target path, gives an empty list, and
            // nothing is converted, saved or logged.
            if (invoices == null || !invoices.Any() || string.IsNullOrEmpty(path))
            {
                return new List<DataFieldMessage>();
            }

            var messages = new List<DataFieldMessage>();

            // Each invoice is handled on its own, so one that fails validation does not stop the
            // rest. An exception thrown by conversion, saving or the services does stop the whole
            // batch.
            foreach (var (invoice, documentId) in invoices)
            {
                var invoiceXml = ksefInvoiceConvertService.ConvertToXML(invoice);

                // An empty list after Distinct is the only success condition. Any message at all,
                // whatever its severity, blocks the export.
                var dataMessages = ksefInvoiceConvertService.ValidateXML(invoice.Naglowek.Numer, invoiceXml).Distinct().ToList();

                if (!dataMessages.Any())
                {
                    // For buyer NIP 1234567890 and number FV/1/2, the name starts as
                    // 1234567890_yyyyMMdd_FV/1/2_<random>.xml. The random part keeps repeated
                    // exports of the same invoice from overwriting each other.
                    var fileName = $"{invoice.Nabywca.DaneIdentyfikacyjne.NIP}_{invoice.Naglowek.DataWystawienia:yyyyMMdd}_{invoice.Naglowek.Numer}_{Path.GetRandomFileName()}.xml";
                    // Splitting on every invalid file-name character and joining with "_" turns
                    // FV/1/2 into FV_1_2. An invalid character in the NIP or the number can
                    // therefore never produce a bad path.
                    fileName = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
                    // The file is saved before the status and history are updated. If SaveXml
                    // throws, the invoice is not marked EXPORTED_TO_FILE.
                    invoiceFileRepository.SaveXml(path, fileName, invoiceXml);
                    dataMessages.Add(new DataFieldMessage($"{invoice.Naglowek.Numer}: został poprawnie wyeksportowany", "", MessageSeverity.Info));
                    invoiceStatusService.SetInvoiceStatus(documentId, KSeFInvoiceState.EXPORTED_TO_FILE);
                    ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Exported, MessageSeverity.Info, string.Empty);
                }
                else
                {
                    // On failure the status stays as it was, and each distinct message becomes its
                    // own history row under the Exported kind, keeping its own severity.
                    foreach (var m in dataMessages)
                    {
                        ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Exported, m.Severity, m.Message);
                    }
                }
                // The caller's result gets the validation errors, or the single Info success
                // message, for every invoice in order.
                messages.AddRange(dataMessages);
            }
            return messages;
        }

        /// <summary>
        /// Obsługuje faktury V3
        /// </summary>
        public IEnumerable<DataFieldMessage> ExportInvoices(IEnumerable<(FakturaV3 invoice, int documentId)> invoices, string path)
        {
            if (invoices == null || !invoices.Any() || string.IsNullOrEmpty(path))
            {
                return new List<DataFieldMessage>();
            }

            var messages = new List<DataFieldMessage>();

            foreach (var (invoice, documentId) in invoices)
            {
                // The number, NIP and date are read from the object itself, so this overload never
                // parses the XML it produced before passing it to the shared routine.
                var invoiceXml = ksefInvoiceConvertService.ConvertToXML(invoice);
                var invoiceNumber = invoice.Naglowek.Numer;
                var buyerNip = invoice.Nabywca.DaneIdentyfikacyjne.NIP;
                var issueDate = invoice.Naglowek.DataWystawienia;

                var dataMessages = ExportInvoicesV3(invoiceXml, documentId, path, invoiceNumber, buyerNip, issueDate);
                messages.AddRange(dataMessages);
            }

            return messages;
        }

        public IEnumerable<DataFieldMessage> ExportInvoicesV3(IEnumerable<(string invoiceXml, int documentId)> invoices, string path)
        {
            if (invoices == null || !invoices.Any() || string.IsNullOrEmpty(path))
            {
                return new List<DataFieldMessage>();
            }

            var messages = new List<DataFieldMessage>();

            foreach (var (invoiceXml, documentId) in invoices)
            {
                var xdoc = XDocument.Parse(invoiceXml);

                // The prefix "f" is bound to the root's default namespace. Without it, the XPath
                // steps below would not match elements that live in the invoice namespace.
                var ns = xdoc.Root.Attribute("xmlns")?.Value;
                var nsResolver = new XmlNamespaceManager(new NameTable());
                nsResolver.AddNamespace("f", ns);

                // A missing element gives null, which then appears as an empty segment in the file
                // name and as the document code in messages.
                var invoiceNumber = xdoc.XPathSelectElement("//f:Faktura/f:Fa/f:P_2", nsResolver)?.Value;

                var buyerNip = xdoc.XPathSelectElement("//f:Faktura/f:Podmiot2/f:DaneIdentyfikacyjne/f:NIP", nsResolver)?.Value;

                var issueDateTxt = xdoc.XPathSelectElement("//f:Faktura/f:Fa/f:P_1", nsResolver)?.Value;
                // P_1 is read as yyyy-MM-dd; a missing or differently formatted date leaves the
                // default date and the document still goes through validation.
                DateTime.TryParseExact(issueDateTxt, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var issueDate);

                var dataMessages = ExportInvoicesV3(invoiceXml, documentId, path, invoiceNumber, buyerNip, issueDate);
                messages.AddRange(dataMessages);
            }

            return messages;
        }

        private IEnumerable<DataFieldMessage> ExportInvoicesV3(
            string invoiceXml,
            int documentId,
            string path,
            string invoiceNumber,
            string buyerNip,
            DateTime issueDate)
        {
            var xdoc = XDocument.Parse(invoiceXml);

            // The same rules as the V2 path apply: the V13775 schema validator is used, and an
            // empty list after Distinct means the file is written.
            var dataMessages = ksefInvoiceConvertService.ValidateXMLV3(invoiceNumber, invoiceXml).Distinct().ToList();

            if (!dataMessages.Any())
            {
                // If P_1 could not be parsed, issueDate is DateTime's default value and this
                // segment reads 00010101.
                var fileName = $"{buyerNip}_{issueDate:yyyyMMdd}_{invoiceNumber}_{Path.GetRandomFileName()}.xml";
                fileName = string.Join("_", fileName.Split(Path.GetInvalidFileNameChars()));
                invoiceFileRepository.SaveXml(path, fileName, invoiceXml);
                dataMessages.Add(new DataFieldMessage($"{invoiceNumber}: został poprawnie wyeksportowany", "", MessageSeverity.Info));
                invoiceStatusService.SetInvoiceStatus(documentId, KSeFInvoiceState.EXPORTED_TO_FILE);
                ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Exported, MessageSeverity.Info, string.Empty);
            }
            else
            {
                foreach (var m in dataMessages)
                {
                    ksefSendingHistoryService.InsertIntoSendingHistory(DateTime.Now, documentId, KSeFSendingHistoryType.KsefDocument, KSeFSendingHistoryKind.Exported, m.Severity, m.Message);
                }
            }

            // Returns either the validation messages or a list holding only the success Info
            // message.
            return dataMessages;
        }
    }
}
