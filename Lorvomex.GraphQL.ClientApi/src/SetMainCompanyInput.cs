/*
 * Pairs a tenant id with a company id, both optional Guid? parameters, for a GraphQL input object.
 * Each setter records a named InputPropertyInfo, and GetPropertyValues yields the tenant entry
 * before the company entry, leaving out any that was never assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SetMainCompanyInput : IGraphQlInputObject
    {
        private InputPropertyInfo _tenantId;

        /// <summary>Id konta</summary>
        [Description("Id konta")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> TenantId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_tenantId.Value;
            }
            set
            {
                // Guid? lets the parameter carry null. Assigning null still names the entry, so
                // the null is reported rather than dropped.
                _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }

        private InputPropertyInfo _companyId;

        /// <summary>Id firmy</summary>
        [Description("Id firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> CompanyId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_companyId.Value;
            }
            set
            {
                _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
            }
        }

        /// <summary>
        /// With only CompanyId set, the sequence holds just one entry, CompanyId.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_tenantId.Name != null)
            {
                yield return _tenantId;
            }

            if (_companyId.Name != null)
            {
                yield return _companyId;
            }
        }
    }
}
