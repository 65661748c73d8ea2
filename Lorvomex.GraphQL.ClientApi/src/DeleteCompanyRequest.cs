/*
 * Wraps the single Guid of a company to delete. GetPropertyValues yields an "Id" entry once Id has
 * been assigned, even to null, and yields nothing otherwise.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteCompanyRequest : IGraphQlInputObject
    {
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<System.Guid?> Id { get => (QueryBuilderParameter<System.Guid?>)_id.Value; set => _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        private InputPropertyInfo _id;

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
            {
                yield return _id;
            }

        }
    }
}
