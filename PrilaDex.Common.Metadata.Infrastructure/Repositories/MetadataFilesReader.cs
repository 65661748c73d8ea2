using System.IO;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.Infrastructure.Tools;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The metadata definitions shipped with the program: one XML file per data name
    /// ("Invoice.xml"), in a folder of the resources directory named after the kind of definition
    /// ("DataMetadata", "UIMetadata", "DataOperations", "ImageMappings": the kinds under which the
    /// RI metadata overlays them too).
    /// </summary>
    internal static class MetadataFilesReader
    {
        public static string GetFilePath(string kind, string name)
        {
            return Path.Combine(ResourcesDirectoryFinder.GetResourcesDirectoryPath(kind), DataNameHelper.GetValidDataName(name) + ".xml");
        }

        /// <summary>
        /// The text of the definition; a missing file (or folder) throws FileNotFoundException, which
        /// the services take as "not shipped" and look in the RI metadata instead.
        /// </summary>
        public static string Read(string kind, string name)
        {
            var path = GetFilePath(kind, name);
            if (!File.Exists(path))
                throw new FileNotFoundException("Brak definicji " + kind + " o nazwie " + name + ".", path);

            return File.ReadAllText(path);
        }
    }
}
