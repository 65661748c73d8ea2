/*
 * Holds one nullable Guid Id for a GraphQL input. GetPropertyValues returns either nothing or that
 * single field, depending on whether the Id setter was called.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteCloudServiceAvailabilityRequest : IGraphQlInputObject
    {
        private InputPropertyInfo _id;
    
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> Id
        {
            get { return (QueryBuilderParameter<System.Guid?>)_id.Value; }
            set
            {
                _id = new InputPropertyInfo()
                    {Name = "Id", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
            {
                yield return _id;
            }
        }
    }
}
