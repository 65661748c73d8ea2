/*
 * Gives the customization definitions of a data path, all of them or the active ones only.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface ICustomizationDefinitionsRepository
    {
        IEnumerable<CustomizationDefinition> GetCustomizationDefinitions(string dataXPath, bool activeOnly);
    }
}
