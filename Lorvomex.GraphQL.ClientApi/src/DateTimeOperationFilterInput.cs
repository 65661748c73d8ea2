/*
 * Describes a comparison filter on DateTime values: equality, set membership and the four ordered
 * comparisons, each paired with a negation prefixed by n. Each operator has its own
 * InputPropertyInfo field, holding the wire name written by its setter. GetPropertyValues checks
 * all twelve in declaration order and yields the assigned ones. Several operators can be set on
 * one object, and each is reported as its own entry.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DateTimeOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Eq and every other scalar operator here take DateTime?, so null is an accepted value
        /// and, once assigned, is still reported.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Eq { get => (QueryBuilderParameter<global::System.DateTime?>)_eq.Value; set => _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        private InputPropertyInfo _eq;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Neq { get => (QueryBuilderParameter<global::System.DateTime?>)_neq.Value; set => _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        private InputPropertyInfo _neq;

        /// <summary>
        /// Unlike the enum filters, In and Nin here hold nullable DateTime elements, so a
        /// collection may contain null entries.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.DateTime?>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.DateTime?>> In { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.DateTime?>>)_in.Value; set => _in = new InputPropertyInfo { Name = "in", Value = value }; }
        private InputPropertyInfo _in;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::System.DateTime?>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.DateTime?>> Nin { get => (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::System.DateTime?>>)_nin.Value; set => _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        private InputPropertyInfo _nin;

        /// <summary>
        /// Gt through Nlte share one pattern. Each negated form, such as "ngt", is a separate entry
        /// with its own field, not a flag on the positive operator.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Gt { get => (QueryBuilderParameter<global::System.DateTime?>)_gt.Value; set => _gt = new InputPropertyInfo { Name = "gt", Value = value }; }
        private InputPropertyInfo _gt;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Ngt { get => (QueryBuilderParameter<global::System.DateTime?>)_ngt.Value; set => _ngt = new InputPropertyInfo { Name = "ngt", Value = value }; }
        private InputPropertyInfo _ngt;

        /// <summary>
        /// Setting Gte and Lt on one object yields two entries, named "gte" and "lt".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Gte { get => (QueryBuilderParameter<global::System.DateTime?>)_gte.Value; set => _gte = new InputPropertyInfo { Name = "gte", Value = value }; }
        private InputPropertyInfo _gte;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Ngte { get => (QueryBuilderParameter<global::System.DateTime?>)_ngte.Value; set => _ngte = new InputPropertyInfo { Name = "ngte", Value = value }; }
        private InputPropertyInfo _ngte;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Lt { get => (QueryBuilderParameter<global::System.DateTime?>)_lt.Value; set => _lt = new InputPropertyInfo { Name = "lt", Value = value }; }
        private InputPropertyInfo _lt;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Nlt { get => (QueryBuilderParameter<global::System.DateTime?>)_nlt.Value; set => _nlt = new InputPropertyInfo { Name = "nlt", Value = value }; }
        private InputPropertyInfo _nlt;

        /// <summary>
        /// Assigning Lte twice keeps only the second value, because the setter replaces the whole
        /// InputPropertyInfo.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Lte { get => (QueryBuilderParameter<global::System.DateTime?>)_lte.Value; set => _lte = new InputPropertyInfo { Name = "lte", Value = value }; }
        private InputPropertyInfo _lte;

        [JsonConverter(typeof(QueryBuilderParameterConverter<global::System.DateTime?>))]
        public QueryBuilderParameter<global::System.DateTime?> Nlte { get => (QueryBuilderParameter<global::System.DateTime?>)_nlte.Value; set => _nlte = new InputPropertyInfo { Name = "nlte", Value = value }; }
        private InputPropertyInfo _nlte;

        /// <summary>
        /// Evaluated lazily on enumeration. With only Lt assigned first and Gte second, it yields
        /// "gte" then "lt", because the order comes from the checks below and not from the order of
        /// assignment.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name marks an operator that was never assigned. An operator assigned null has
            // a Name and is yielded.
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

            if (_gt.Name != null)
            {
                yield return _gt;
            }

            if (_ngt.Name != null)
            {
                yield return _ngt;
            }

            if (_gte.Name != null)
            {
                yield return _gte;
            }

            if (_ngte.Name != null)
            {
                yield return _ngte;
            }

            if (_lt.Name != null)
            {
                yield return _lt;
            }

            if (_nlt.Name != null)
            {
                yield return _nlt;
            }

            if (_lte.Name != null)
            {
                yield return _lte;
            }

            if (_nlte.Name != null)
            {
                yield return _nlte;
            }

        }
    }
}
