/*
 * Asks for document-type settings of one kind, for one document type. Each setter records its
 * value under its own name. GetPropertyValues yields the recorded entries in the order settings
 * type, document type, and skips any value that was never assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DocumentTypesSettingsRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _settingsType;
        private InputPropertyInfo _documentTypeId;

        /// <summary>
        /// The settings kind is a nullable enum, handled during Json.NET serialization by
        /// QueryBuilderParameterConverter&lt;DocumentTypeSettingTypeEnum?&gt;.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DocumentTypeSettingTypeEnum?>))]
        public QueryBuilderParameter<DocumentTypeSettingTypeEnum?> SettingsType
        {
            get
            {
                return (QueryBuilderParameter<DocumentTypeSettingTypeEnum?>)_settingsType.Value;
            }
            set
            {
                _settingsType = new InputPropertyInfo { Name = "SettingsType", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> DocumentTypeId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_documentTypeId.Value;
            }
            set
            {
                _documentTypeId = new InputPropertyInfo { Name = "DocumentTypeId", Value = value };
            }
        }

        /// <summary>
        /// The checks test Name, which only a setter fills. A property left untouched is skipped
        /// even when its counterpart is set.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_settingsType.Name != null)
                yield return _settingsType;
            if (_documentTypeId.Name != null)
                yield return _documentTypeId;
        }
    }
}
