/*
 * Carries a deletion request for a cloud service as GraphQL input: a free-text reason, company and
 * tenant Guids, and a module type. Each setter stores its value with its field name.
 * GetPropertyValues yields the assigned fields in the order Reason, CompanyId, TenantId,
 * CloudModuleType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Parametry wejściowe dla mutacji RequestCloudServiceDelete")]
    public class RequestCloudServiceDeleteInputType : IGraphQlInputObject
    {
        private InputPropertyInfo _reason;
    
        private InputPropertyInfo _companyId;
    
        private InputPropertyInfo _tenantId;
    
        /// <summary>
        /// Nothing in this class fills CloudModuleType; if it is left unassigned, it is absent from
        /// GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _cloudModuleType;
    
        [Description(@"przyczyna usunięcia")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Reason
        {
            get { return (QueryBuilderParameter<string>)_reason.Value; }
            set
            {
                _reason = new InputPropertyInfo()
                    {Name = "Reason", Value = value};
            }
        }

        /// <summary>
        /// CompanyId and TenantId are independent nullable Guids, and setting one neither sets nor
        /// checks the other.
        /// </summary>
        [Description(@"Identyfikator firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> CompanyId
        {
            get { return (QueryBuilderParameter<System.Guid?>)_companyId.Value; }
            set
            {
                _companyId = new InputPropertyInfo()
                    {Name = "CompanyId", Value = value};
            }
        }

        [Description(@"Identyfikator tenanta")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
        public QueryBuilderParameter<System.Guid?> TenantId
        {
            get { return (QueryBuilderParameter<System.Guid?>)_tenantId.Value; }
            set
            {
                _tenantId = new InputPropertyInfo()
                    {Name = "TenantId", Value = value};
            }
        }

        [Description(@"Identyfikator moduły który usuwamy, domyśnie ustawiony na N2P")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudModuleType?>))]
        public QueryBuilderParameter<CloudModuleType?> CloudModuleType
        {
            get { return (QueryBuilderParameter<CloudModuleType?>)_cloudModuleType.Value; }
            set
            {
                _cloudModuleType = new InputPropertyInfo()
                    {Name = "CloudModuleType", Value = value};
            }
        }

        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Fields are checked lazily in declaration order. A field set to null is still
            // yielded, while one never set is not; for example, setting only Reason = null yields
            // a single "Reason" entry.
            if (_reason.Name != null)
            {
                yield return _reason;
            }
    
            if (_companyId.Name != null)
            {
                yield return _companyId;
            }
    
            if (_tenantId.Name != null)
            {
                yield return _tenantId;
            }
    
            if (_cloudModuleType.Name != null)
            {
                yield return _cloudModuleType;
            }
        }
    }
}
