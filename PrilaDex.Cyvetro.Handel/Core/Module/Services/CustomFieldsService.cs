using PrilaDex.Common.Metadata.API.DTO;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class CustomFieldsService : ICustomFieldsService
    {
        bool ICustomFieldsService.CheckIfDataHaveCustomFields(string customFieldsDefinitionId)
        {
            throw new NotSupportedException();
        }

        IEnumerable<CustomFieldValue> ICustomFieldsService.GetCustomFields(string customFieldsDefinitionId, int dataId)
        {
            throw new NotSupportedException();
        }

        IEnumerable<CustomFieldDefinition> ICustomFieldsService.GetCustomFieldsDefinitions(string customFieldsDefinitionId)
        {
            throw new NotSupportedException();
        }

        void ICustomFieldsService.SetCustomField(string customFieldsDefinitionId, int dataId, IDictionary<string, object> customFieldValues)
        {
            throw new NotSupportedException();
        }
    }
}
