/*
 * Names a category, an account and an account type for a category-account request. Each setter
 * stores the value together with its literal property name. GetPropertyValues later lists only the
 * stored entries, in the fixed order category, account, type, so omitted properties do not appear
 * in the input object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryAccountRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _categoryId;
        private InputPropertyInfo _accountId;
        private InputPropertyInfo _accountType;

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
        /// The nullable enum is serialized through
        /// QueryBuilderParameterConverter&lt;AccountTypeEnum?&gt;. Assigning null still produces an
        /// entry, because the setter sets Name regardless of the value.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AccountTypeEnum?>))]
        public QueryBuilderParameter<AccountTypeEnum?> AccountType
        {
            get
            {
                return (QueryBuilderParameter<AccountTypeEnum?>)_accountType.Value;
            }
            set
            {
                _accountType = new InputPropertyInfo { Name = "AccountType", Value = value };
            }
        }

        /// <summary>
        /// Each check tests Name rather than Value, so an explicitly assigned null is yielded. For
        /// example, with AccountType = null and nothing else set, the method yields one entry named
        /// "AccountType" with a null Value.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_categoryId.Name != null)
                yield return _categoryId;
            if (_accountId.Name != null)
                yield return _accountId;
            if (_accountType.Name != null)
                yield return _accountType;
        }
    }
}
