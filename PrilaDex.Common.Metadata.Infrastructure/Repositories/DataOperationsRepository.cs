using System.IO;
using System.Text.RegularExpressions;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.Infrastructure.Tools;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The operations defined for a data path, read from its file in the "DataOperations" folder of the resources
    /// directory: the path without its root and indexes, its parts joined by dots ("/Invoice" in Invoice.xml,
    /// "/Invoice/Items[2]" in Invoice.Items.xml). Most paths define none: then there is no file and the result
    /// is null (DataOperationsDefinitionService makes an empty definition of it).
    /// </summary>
    public class DataOperationsRepository : IDataOperationsRepository
    {
        public string GetOperations(string dataXPath)
        {
            if (string.IsNullOrEmpty(dataXPath))
                return null;

            var fileName = Regex.Replace(dataXPath, @"\[\d+\]", string.Empty).Trim('/').Replace('/', '.');
            if (string.IsNullOrEmpty(fileName))
                return null;

            var path = Path.Combine(ResourcesDirectoryFinder.GetResourcesDirectoryPath(nameof(DataMetadataDefinitionRep.DataOperations)), fileName + ".xml");
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}
