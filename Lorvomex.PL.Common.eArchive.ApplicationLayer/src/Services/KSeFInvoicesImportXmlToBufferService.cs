using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

using PrilaDex.Common.Application.Extensions;

using Microsoft.Practices.Prism.Logging;

using System;
using System.Xml;
using System.Xml.Serialization;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    /// <summary>
    /// Imports the invoices file written by IKSeFInvoicesXmlRepository (FormatXML) to the buffer: the
    /// invoices it holds are handed to the buffer import service, as the import by DTO does.
    /// </summary>
    public class KSeFInvoicesImportXmlToBufferService : IKSeFInvoicesImportXmlToBufferService
    {
        private readonly IKSeFInvoicesImportToBufferService _kSefInvoicesImportToBufferService;
        private readonly ILoggerFacade _logger;

        public KSeFInvoicesImportXmlToBufferService(IKSeFInvoicesImportToBufferService ksefInvoicesImportToBufferService,
            ILoggerFacade logger)
        {
            _kSefInvoicesImportToBufferService = ksefInvoicesImportToBufferService;
            _logger = logger;
        }

        /// <summary>
        /// False when the file cannot be read or the buffer refuses its invoices. The import runs
        /// here, on the caller's thread: the callers queue it on the dispatcher themselves.
        /// </summary>
        public bool ImportInvoicesFromXMLFile(string xmlPath)
        {
            try
            {
                KsefInvoices ksefInvoices;
                using (var reader = XmlReader.Create(xmlPath))
                {
                    ksefInvoices = (KsefInvoices)new XmlSerializer(typeof(KsefInvoices)).Deserialize(reader);
                }

                _kSefInvoicesImportToBufferService.ImportKSeFInvoicesToBuffer(ksefInvoices,
                    new KSeFInvoicesImportArgs { ImportByXML = true, UseDispatcher = false });
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, ex.Message);
                return false;
            }
        }
    }
}
