/*
 * Moves one invoice position to a category. The category is given as a Guid and the position as a
 * string. Each setter records the value under its property name, and GetPropertyValues yields the
 * recorded entries with the category first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PositionCategoryChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _categoryId;
        private InputPropertyInfo _invoicePositionId;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> CategoryId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_categoryId.Value;
            }
            set
            {
                _categoryId = new InputPropertyInfo { Name = "CategoryId", Value = value };
            }
        }

        /// <summary>
        /// This id is typed as a string, whereas the category id here is a Guid. Callers pass it as
        /// text.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> InvoicePositionId
        {
            get
            {
                return (QueryBuilderParameter<string>)_invoicePositionId.Value;
            }
            set
            {
                _invoicePositionId = new InputPropertyInfo { Name = "InvoicePositionId", Value = value };
            }
        }

        /// <summary>
        /// The order follows these checks: CategoryId, then InvoicePositionId. It does not depend
        /// on which property the caller assigned first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_categoryId.Name != null)
                yield return _categoryId;
            if (_invoicePositionId.Name != null)
                yield return _invoicePositionId;
        }
    }
}
