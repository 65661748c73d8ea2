/*
 * Builds a condition over a list of contractor email settings and exposes the assigned parts
 * through IGraphQlInputObject.GetPropertyValues. All, None and Some each take one
 * ContractorSettingsEmailFilterInput applied to list elements. Any takes a nullable Boolean, and
 * the set slots are yielded in declaration order.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    public class ListFilterInputTypeOfContractorSettingsEmailFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Named only when All is assigned, which lets GetPropertyValues skip it otherwise.
        /// </summary>
        private InputPropertyInfo _all;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorSettingsEmailFilterInput>))]
        public QueryBuilderParameter<ContractorSettingsEmailFilterInput> All
        {
            get { return (QueryBuilderParameter<ContractorSettingsEmailFilterInput>)_all.Value; }
            set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
        }

        private InputPropertyInfo _none;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorSettingsEmailFilterInput>))]
        public QueryBuilderParameter<ContractorSettingsEmailFilterInput> None
        {
            get { return (QueryBuilderParameter<ContractorSettingsEmailFilterInput>)_none.Value; }
            set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
        }

        private InputPropertyInfo _some;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ContractorSettingsEmailFilterInput>))]
        public QueryBuilderParameter<ContractorSettingsEmailFilterInput> Some
        {
            get { return (QueryBuilderParameter<ContractorSettingsEmailFilterInput>)_some.Value; }
            set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
        }

        /// <summary>
        /// Any takes a nullable Boolean rather than an element filter. Assigning null still stores
        /// the name "any" and gets reported.
        /// </summary>
        private InputPropertyInfo _any;
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Boolean?>))]
        public QueryBuilderParameter<global::System.Boolean?> Any
        {
            get { return (QueryBuilderParameter<global::System.Boolean?>)_any.Value; }
            set { _any = new InputPropertyInfo { Name = "any", Value = value }; }
        }

        /// <summary>
        /// Runs lazily and is reachable only through an IGraphQlInputObject reference. Assigning
        /// All and Any, for example, yields two entries, all first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null)
            {
                yield return _all;
            }

            if (_none.Name != null)
            {
                yield return _none;
            }

            if (_some.Name != null)
            {
                yield return _some;
            }

            if (_any.Name != null)
            {
                yield return _any;
            }

        }
    }
}
