/*
 * Describes a filter on BannerType values: equality and inequality against one value, and
 * membership or non-membership in a set. Each public property keeps its value next to a fixed wire
 * name in its own InputPropertyInfo field. GetPropertyValues later reports only the fields whose
 * setters have run, in declaration order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class BannerTypeOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// The getter casts the stored Value back to the parameter type. The setter replaces the
        /// whole record and always writes the name "eq", so assigning null still marks this
        /// operator as set, and the last assignment wins.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BannerType?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerType?> Eq { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerType?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        private InputPropertyInfo _eq;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BannerType?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerType?> Neq { get => (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerType?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        private InputPropertyInfo _neq;

        /// <summary>
        /// In and Nin take a collection of non-nullable BannerType, while Eq and Neq take a
        /// nullable one. So null can be a single comparison value but not a set member.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>> In { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        private InputPropertyInfo _in;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>> Nin { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerType>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        private InputPropertyInfo _nin;

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IGraphQlInputObject
        /// reference. As an iterator it runs lazily: the fields are read during enumeration, so a
        /// property set after the call but before iterating is still reported.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A Name is written only by a setter, so a null Name marks a field that was never
            // assigned. An assigned null value still passes this test.
            if (_eq.Name != null)
            {
                yield return _eq;
            }

            if (_neq.Name != null)
            {
                yield return _neq;
            }

            if (_in.Name != null)
            {
                yield return _in;
            }

            if (_nin.Name != null)
            {
                yield return _nin;
            }

        }
    }
}
