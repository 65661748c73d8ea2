/*
 * Builds a string filter: equality, substring, prefix, suffix and set tests, each with an
 * n-prefixed negation, plus And and Or lists of further filters of this same class. Every operator
 * is stored with its wire name in an InputPropertyInfo. GetPropertyValues reports only the
 * assigned operators, starting with And and Or. Because And and Or contain instances of this
 * class, filters can nest to any depth.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class StringOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Elements of And are StringOperationFilterInput objects that may carry their own And or
        /// Or. For example, And = [{StartsWith = "a"}, {Or = [{Eq = "x"}, {Eq = "y"}]}] nests three
        /// levels.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>> And { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>>)_and.Value; set => _and = new InputPropertyInfo { Name = "and", Value = value }; }
        private InputPropertyInfo _and;

        /// <summary>
        /// Or has the same shape as And. Both can be set on one object, and each then yields its
        /// own entry.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>> Or { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>>)_or.Value; set => _or = new InputPropertyInfo { Name = "or", Value = value }; }
        private InputPropertyInfo _or;

        /// <summary>
        /// Since string is a reference type, the plain string parameter already allows null.
        /// Assigning null is still recorded as a set operator.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Eq { get => (QueryBuilderParameter<string>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        private InputPropertyInfo _eq;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Neq { get => (QueryBuilderParameter<string>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        private InputPropertyInfo _neq;

        /// <summary>
        /// Contains and Ncontains are separate entries, so both can be set at once and both are
        /// reported.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Contains { get => (QueryBuilderParameter<string>)_contains.Value; set => _contains = new InputPropertyInfo { Name = "contains", Value = value }; }
        private InputPropertyInfo _contains;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Ncontains { get => (QueryBuilderParameter<string>)_ncontains.Value; set => _ncontains = new InputPropertyInfo { Name = "ncontains", Value = value }; }
        private InputPropertyInfo _ncontains;

        /// <summary>
        /// In and Nin hold ICollection&lt;string&gt;. The whole collection is one entry's value,
        /// and assigning again replaces it.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<string>> In { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<string>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        private InputPropertyInfo _in;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<string>> Nin { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<string>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        private InputPropertyInfo _nin;

        /// <summary>
        /// StartsWith through NendsWith follow the same setter pattern, each fixing its own
        /// camel-case wire name, such as "nstartsWith".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> StartsWith { get => (QueryBuilderParameter<string>)_startsWith.Value; set => _startsWith = new InputPropertyInfo { Name = "startsWith", Value = value }; }
        private InputPropertyInfo _startsWith;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NstartsWith { get => (QueryBuilderParameter<string>)_nstartsWith.Value; set => _nstartsWith = new InputPropertyInfo { Name = "nstartsWith", Value = value }; }
        private InputPropertyInfo _nstartsWith;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> EndsWith { get => (QueryBuilderParameter<string>)_endsWith.Value; set => _endsWith = new InputPropertyInfo { Name = "endsWith", Value = value }; }
        private InputPropertyInfo _endsWith;

        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NendsWith { get => (QueryBuilderParameter<string>)_nendsWith.Value; set => _nendsWith = new InputPropertyInfo { Name = "nendsWith", Value = value }; }
        private InputPropertyInfo _nendsWith;

        /// <summary>
        /// Lazy iterator over twelve checks in field order. For example, with StartsWith and then
        /// Or assigned, it yields "or" before "startsWith".
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name means the setter never ran, so the operator is left out.
            if (_and.Name != null)
            {
                yield return _and;
            }

            if (_or.Name != null)
            {
                yield return _or;
            }

            if (_eq.Name != null)
            {
                yield return _eq;
            }

            if (_neq.Name != null)
            {
                yield return _neq;
            }

            if (_contains.Name != null)
            {
                yield return _contains;
            }

            if (_ncontains.Name != null)
            {
                yield return _ncontains;
            }

            if (_in.Name != null)
            {
                yield return _in;
            }

            if (_nin.Name != null)
            {
                yield return _nin;
            }

            if (_startsWith.Name != null)
            {
                yield return _startsWith;
            }

            if (_nstartsWith.Name != null)
            {
                yield return _nstartsWith;
            }

            if (_endsWith.Name != null)
            {
                yield return _endsWith;
            }

            if (_nendsWith.Name != null)
            {
                yield return _nendsWith;
            }

        }
    }
}
