/*
 * Carries a list of nullable Guids named Ids as GraphQL input. The field is yielded only after the
 * setter runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DeleteRoleAssignmentsInput : IGraphQlInputObject
    {
        /// <summary>
        /// Once assigned, the list is reported as given, even when it is empty or null. Nothing
        /// here removes duplicate ids or null entries.
        /// </summary>
        private InputPropertyInfo _ids;
    
        [Description(@"Lista id przypisanych ról do usunięcia.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<System.Guid?>>))]
        public QueryBuilderParameter<ICollection<System.Guid?>> Ids
        {
            get { return (QueryBuilderParameter<ICollection<System.Guid?>>)_ids.Value; }
            set
            {
                _ids = new InputPropertyInfo()
                    {Name = "Ids", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_ids.Name != null)
            {
                yield return _ids;
            }
        }
    }
}
