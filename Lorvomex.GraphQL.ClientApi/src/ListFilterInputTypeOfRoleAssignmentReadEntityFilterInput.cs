/*
 * Wraps a filter over a list of role assignment records in four optional fields: all, none and
 * some each take a RoleAssignmentReadEntityFilterInput, and any takes a nullable bool. Each setter
 * records the value under its lowercase wire name. GetPropertyValues hands back only the assigned
 * fields, in that order. UserReadEntityFilterInput uses this type for its RoleAssignments
 * property.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;

        /// <summary>
        /// All, None and Some take the same element filter type, each kept in its own field.
        /// Assigning to one leaves the other three as they were.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleAssignmentReadEntityFilterInput> All
        {
            get
            {
                return (QueryBuilderParameter<RoleAssignmentReadEntityFilterInput>)_all.Value;
            }
            set
            {
                _all = new InputPropertyInfo
                    {
                        Name = "all",
                        Value = value
                    };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleAssignmentReadEntityFilterInput> None
        {
            get
            {
                return (QueryBuilderParameter<RoleAssignmentReadEntityFilterInput>)_none.Value;
            }
            set
            {
                _none = new InputPropertyInfo
                    {
                        Name = "none",
                        Value = value
                    };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleAssignmentReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleAssignmentReadEntityFilterInput> Some
        {
            get
            {
                return (QueryBuilderParameter<RoleAssignmentReadEntityFilterInput>)_some.Value;
            }
            set
            {
                _some = new InputPropertyInfo
                    {
                        Name = "some",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// The any field holds a nullable bool inside its parameter. It counts as set as soon as
        /// the setter runs, even when the value is null, since GetPropertyValues looks only at
        /// Name.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Any
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_any.Value;
            }
            set
            {
                _any = new InputPropertyInfo
                    {
                        Name = "any",
                        Value = value
                    };
            }
        }

    
        /// <summary>
        /// An iterator over the four fields in the order all, none, some, any. Fields never
        /// assigned are skipped, so an untouched instance yields no entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if(_all.Name != null)
            {
                yield return _all;
            }
            if(_none.Name != null)
            {
                yield return _none;
            }
            if(_some.Name != null)
            {
                yield return _some;
            }
            if(_any.Name != null)
            {
                yield return _any;
            }
        }
    }
}
