/*
 * Wraps a filter over a list of cloud service availability company records in four optional fields
 * named all, none, some and any. The first three each take one
 * CloudServiceAvailabilityCompanyFilterInput as the element filter, and any takes a nullable bool.
 * As in the other input objects, each setter stores the value with its wire name.
 * GetPropertyValues yields only the fields whose setter has run, in the fixed order all, none,
 * some, any.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ListFilterInputTypeOfCloudServiceAvailabilityCompanyFilterInput : IGraphQlInputObject
    {
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;

        /// <summary>
        /// All, None and Some share the element filter type but are stored in separate fields.
        /// Setting one does not touch the others, and any combination of them can be yielded
        /// together.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityCompanyFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput> All
        {
            get
            {
                return (QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput>)_all.Value;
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

        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityCompanyFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput> None
        {
            get
            {
                return (QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput>)_none.Value;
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

        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityCompanyFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput> Some
        {
            get
            {
                return (QueryBuilderParameter<CloudServiceAvailabilityCompanyFilterInput>)_some.Value;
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
        /// Any wraps a bool? rather than an element filter. Once set, it is yielded whatever it
        /// holds: true, false, a null bool, or even a null parameter, because presence depends on
        /// Name alone. Leaving Any untouched is the only way to keep it out of the output.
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
        /// Reads the four fields lazily on each enumeration, skipping any field whose setter never
        /// ran. If no field was set, it yields nothing.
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
