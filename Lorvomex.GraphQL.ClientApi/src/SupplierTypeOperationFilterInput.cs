/*
 * Builds a comparison against SupplierType values and exposes the assigned operators through
 * IGraphQlInputObject.GetPropertyValues. Eq and Neq each take one nullable SupplierType. In and
 * Nin take collections of non-nullable SupplierType values. The set operators are yielded in that
 * order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    public class SupplierTypeOperationFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Set only when Eq is assigned. A null value, possible because the parameter type is
        /// nullable, still counts as assigned.
        /// </summary>
        private InputPropertyInfo _eq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.SupplierType?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierType?> Eq
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierType?>)_eq.Value; }
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }

        private InputPropertyInfo _neq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.SupplierType?>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierType?> Neq
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.SupplierType?>)_neq.Value; }
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }

        /// <summary>
        /// In and Nin collections hold non-nullable SupplierType values, so a null element cannot
        /// be placed in them.
        /// </summary>
        private InputPropertyInfo _in;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>> In
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>>)_in.Value; }
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }

        private InputPropertyInfo _nin;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>>))]
        public QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>> Nin
        {
            get { return (QueryBuilderParameter<ICollection<global::Lorvomex.GraphQL.ClientApi.SupplierType>>)_nin.Value; }
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }

        /// <summary>
        /// Lazily yields the named slots in declaration order. For example, setting Nin and then Eq
        /// yields eq first, then nin.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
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
