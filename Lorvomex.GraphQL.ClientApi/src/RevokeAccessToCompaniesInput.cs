/*
 * Carries a user email and a collection of company ids for a GraphQL input object, each an
 * optional QueryBuilderParameter kept in a named InputPropertyInfo. GetPropertyValues reports the
 * email before the ids, and only those that were assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class RevokeAccessToCompaniesInput : IGraphQlInputObject
    {
        private InputPropertyInfo _userEmail;

        /// <summary>Email użytkownka</summary>
        [Description("Email użytkownka")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> UserEmail
        {
            get
            {
                return (QueryBuilderParameter<string>)_userEmail.Value;
            }
            set
            {
                _userEmail = new InputPropertyInfo { Name = "UserEmail", Value = value };
            }
        }

        /// <summary>
        /// Elements are Guid?, so single entries may be null. An empty collection still counts as
        /// set, since only the setter call decides whether the entry is reported.
        /// </summary>
        private InputPropertyInfo _companyIds;

        /// <summary>Lista Id firm</summary>
        [Description("Lista Id firm")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<Guid?>>))]
        public QueryBuilderParameter<ICollection<Guid?>> CompanyIds
        {
            get
            {
                return (QueryBuilderParameter<ICollection<Guid?>>)_companyIds.Value;
            }
            set
            {
                _companyIds = new InputPropertyInfo { Name = "CompanyIds", Value = value };
            }
        }

        /// <summary>
        /// Yields the two entries lazily in fixed order, email first.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_userEmail.Name != null)
            {
                yield return _userEmail;
            }

            if (_companyIds.Name != null)
            {
                yield return _companyIds;
            }
        }
    }
}
