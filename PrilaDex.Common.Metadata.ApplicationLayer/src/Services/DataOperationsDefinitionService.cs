/*
 * Loads the data-operations XML for a data XPath and merges user RI metadata of kind
 * "DataOperations" into it. The result is then turned into a DataOperationsDefinition. The
 * repository is queried with the raw XPath, while the RI metadata lookup uses the normalised data
 * name.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Tools;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class DataOperationsDefinitionService : IDataOperationsDefinitionService
    {
        private readonly IDataOperationsRepository dataOperationsRepository;
        private readonly IRIMetadataRepository riMetadataRepository;

        public DataOperationsDefinitionService(
            IDataOperationsRepository dataOperationsRepository,
            IRIMetadataRepository riMetadataRepository)
        {
            this.dataOperationsRepository = dataOperationsRepository;
            this.riMetadataRepository = riMetadataRepository;
        }

        public DataOperationsDefinition GetDataOperationsDefinition(string dataXPath)
        {
            string dataOperationsXml = dataOperationsRepository.GetOperations(dataXPath);
            // When no XML is stored, an empty definition carrying only the XPath is returned, and
            // user metadata is not merged.
            if (string.IsNullOrEmpty(dataOperationsXml))
                return new DataOperationsDefinition { DataXPath = dataXPath };

            string dataName = DataNameHelper.GetValidDataName(dataXPath);
            XDocument sourceDoc = XDocument.Parse(dataOperationsXml);
            var userMetadataList = riMetadataRepository.ReadRIMetadata("DataOperations", dataName);
            // The merged document is turned back into text so FromXml can deserialise it into the
            // DTO.
            dataOperationsXml = RIMetadataHelper.MergeRIMetadata(sourceDoc, userMetadataList, "DataOperations").ToString();
            var definition = dataOperationsXml.FromXml<DataOperationsDefinition>();
            return definition;
        }
    }
}
