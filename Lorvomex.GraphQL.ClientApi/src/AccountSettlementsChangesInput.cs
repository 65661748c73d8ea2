/*
 * Holds a settlement identifier and an account identifier for an account-settlements change and
 * passes them on as named input values. Each setter stores a name/value pair in its private field.
 * GetPropertyValues then yields only the pairs whose Name is non-null, which are the ones a setter
 * has filled, in the order the fields are declared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AccountSettlementsChangesInput : IGraphQlInputObject
    {
        private InputPropertyInfo _settlementId;
        private InputPropertyInfo _accountId;

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> SettlementId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_settlementId.Value;
            }
            set
            {
                // The setter always writes the literal name. Assigning null therefore still yields
                // an entry with a null Value, while a property that was never assigned is left
                // out.
                _settlementId = new InputPropertyInfo { Name = "SettlementId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> AccountId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_accountId.Value;
            }
            set
            {
                _accountId = new InputPropertyInfo { Name = "AccountId", Value = value };
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through an
        /// IGraphQlInputObject reference. With only AccountId assigned, it yields a single entry
        /// named "AccountId".
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_settlementId.Name != null)
                yield return _settlementId;
            if (_accountId.Name != null)
                yield return _accountId;
        }
    }
}
