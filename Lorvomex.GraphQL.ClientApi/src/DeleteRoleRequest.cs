/*
 * Wraps the single Guid of a role to delete. An unassigned Id produces no entry from
 * GetPropertyValues, while an assigned null produces one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteRoleRequest : IGraphQlInputObject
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
