/*
 * Requests a change to a decree's document type and posting status. Each setter saves its value
 * together with its property name. GetPropertyValues yields only the saved entries, document type
 * before status, so the caller can send either value alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DecreeDetailsChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _documentTypeId;
        private InputPropertyInfo _postingStatus;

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
        /// The posting status is a nullable enum and is serialized through
        /// QueryBuilderParameterConverter&lt;PostingStatusEnum?&gt;.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<PostingStatusEnum?>))]
        public QueryBuilderParameter<PostingStatusEnum?> PostingStatus
        {
            get
            {
                return (QueryBuilderParameter<PostingStatusEnum?>)_postingStatus.Value;
            }
            set
            {
                _postingStatus = new InputPropertyInfo { Name = "PostingStatus", Value = value };
            }
        }

        /// <summary>
        /// If only PostingStatus was assigned, this yields a single "PostingStatus" entry.
        /// DocumentTypeId is skipped because its Name is still null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_documentTypeId.Name != null)
                yield return _documentTypeId;
            if (_postingStatus.Name != null)
                yield return _postingStatus;
        }
    }
}
