/*
 * Wraps one nullable Guid, Id, as a GraphQL input object. GetPropertyValues yields the field only
 * once Id has been set, and a second assignment replaces the first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InputRequest : IGraphQlInputObject
    {
        private InputPropertyInfo _id;
    
        [Description(@"Unikalny identyfikator")]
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
