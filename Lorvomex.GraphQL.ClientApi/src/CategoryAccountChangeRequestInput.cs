/*
 * Describes a change to the account assigned on a decree line, using four values: a line type, a
 * category id, an account id and an account type. The setters record name/value pairs in private
 * fields. GetPropertyValues emits the filled pairs in declaration order, so an unassigned value
 * never reaches the built input. Two of the values are nullable enums and two are nullable Guids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryAccountChangeRequestInput : IGraphQlInputObject
    {
        private InputPropertyInfo _decreeLineType;
        private InputPropertyInfo _categoryId;
        private InputPropertyInfo _accountId;
        private InputPropertyInfo _decreeLineAccountType;

        /// <summary>
        /// The attribute makes Json.NET route this property through
        /// QueryBuilderParameterConverter&lt;DecreeLineTypeEnum?&gt; in place of its built-in enum
        /// handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DecreeLineTypeEnum?>))]
        public QueryBuilderParameter<DecreeLineTypeEnum?> DecreeLineType
        {
            get
            {
                return (QueryBuilderParameter<DecreeLineTypeEnum?>)_decreeLineType.Value;
            }
            set
            {
                _decreeLineType = new InputPropertyInfo { Name = "DecreeLineType", Value = value };
            }
        }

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
        /// This property uses AccountTypeEnum, a different enum from DecreeLineType's, even though
        /// both describe the same decree line.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AccountTypeEnum?>))]
        public QueryBuilderParameter<AccountTypeEnum?> DecreeLineAccountType
        {
            get
            {
                return (QueryBuilderParameter<AccountTypeEnum?>)_decreeLineAccountType.Value;
            }
            set
            {
                _decreeLineAccountType = new InputPropertyInfo { Name = "DecreeLineAccountType", Value = value };
            }
        }

        /// <summary>
        /// Worked example: a caller sets CategoryId and then DecreeLineType. The method yields
        /// DecreeLineType first and CategoryId second, and skips AccountId and
        /// DecreeLineAccountType because their Name is still null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_decreeLineType.Name != null)
                yield return _decreeLineType;
            if (_categoryId.Name != null)
                yield return _categoryId;
            if (_accountId.Name != null)
                yield return _accountId;
            if (_decreeLineAccountType.Name != null)
                yield return _decreeLineAccountType;
        }
    }
}
