/*
 * Requests a new account type for one invoice position. The position is identified by a string
 * rather than a Guid. The two setters store name/value pairs, and GetPropertyValues yields the
 * assigned ones in the order position, account type.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PositionAccountChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _invoicePositionId;
        private InputPropertyInfo _newAccountType;

        /// <summary>
        /// The position id is passed through as a string, and its format is not checked here.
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

        [JsonConverter(typeof(QueryBuilderParameterConverter<AccountTypeEnum?>))]
        public QueryBuilderParameter<AccountTypeEnum?> NewAccountType
        {
            get
            {
                return (QueryBuilderParameter<AccountTypeEnum?>)_newAccountType.Value;
            }
            set
            {
                _newAccountType = new InputPropertyInfo { Name = "NewAccountType", Value = value };
            }
        }

        /// <summary>
        /// Worked example: with NewAccountType set and InvoicePositionId not set, this yields only
        /// "NewAccountType". Setting InvoicePositionId to null would add it with a null Value.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_invoicePositionId.Name != null)
                yield return _invoicePositionId;
            if (_newAccountType.Name != null)
                yield return _newAccountType;
        }
    }
}
