/*
 * Declares reading custom field definitions by definition id, reading and writing one record's
 * custom field values by that id and the data id, and checking whether a data has them.
 */
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface ICustomFieldsService
    {
        IEnumerable<CustomFieldDefinition> GetCustomFieldsDefinitions(string customFieldsDefinitionId);
        IEnumerable<CustomFieldValue> GetCustomFields(string customFieldsDefinitionId, int dataId);
        void SetCustomField(string customFieldsDefinitionId, int dataId, IDictionary<string, object> customFieldValues);
        bool CheckIfDataHaveCustomFields(string customFieldsDefinitionId);
    }
}
