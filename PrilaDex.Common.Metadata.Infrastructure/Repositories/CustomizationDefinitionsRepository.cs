using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.Infrastructure.Tools;
using PrilaDex.Common.Tools;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The customizations installed: one serialized CustomizationDefinition per XML file in the
    /// "Customizations" folder of the resources directory. A file that cannot be read or parsed is
    /// skipped, so one bad file does not hide the others.
    /// </summary>
    public class CustomizationDefinitionsRepository : ICustomizationDefinitionsRepository
    {
        public const string DirectoryName = "Customizations";

        public IEnumerable<CustomizationDefinition> GetCustomizationDefinitions(string dataXPath, bool activeOnly)
        {
            var directory = ResourcesDirectoryFinder.GetResourcesDirectoryPath(DirectoryName);
            if (!Directory.Exists(directory))
                return Enumerable.Empty<CustomizationDefinition>();

            var result = new List<CustomizationDefinition>();
            foreach (var file in Directory.GetFiles(directory, "*.xml").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                CustomizationDefinition definition;
                try
                {
                    definition = File.ReadAllText(file).FromXml<CustomizationDefinition>();
                }
                catch (Exception)
                {
                    continue;
                }

                if (definition == null || !string.Equals(definition.DataXPath, dataXPath, StringComparison.Ordinal))
                    continue;

                if (activeOnly && definition.Disabled)
                    continue;

                result.Add(definition);
            }

            return result;
        }
    }
}
