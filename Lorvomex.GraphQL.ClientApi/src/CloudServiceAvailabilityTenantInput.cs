/*
 * Describes which cloud module a tenant has, as tenant input with a module type string, a trial
 * flag and the record's identity and audit fields. Every property setter records a name/value pair
 * in its own field. GetPropertyValues yields the filled pairs, checking the nine fields in
 * declaration order. A property that was never assigned is not sent at all, which is different
 * from assigning it null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CloudServiceAvailabilityTenantInput : IGraphQlInputObject
    {
        /// <summary>
        /// This field holds a nested TenantInput object rather than a scalar. It sits alongside
        /// _tenantId, and nothing in this class requires that only one of the two is filled.
        /// </summary>
        private InputPropertyInfo _tenant;
        private InputPropertyInfo _tenantId;
        private InputPropertyInfo _cloudModuleType;
        private InputPropertyInfo _isTrial;
        private InputPropertyInfo _id;
        /// <summary>
        /// The four audit fields follow the same pattern as the others. They are sent only if a
        /// setter has run on them.
        /// </summary>
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// The value is itself an input object. Json.NET handles it through
        /// QueryBuilderParameterConverter&lt;TenantInput&gt;, the same converter type used for the
        /// scalar properties.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantInput>))]
        public QueryBuilderParameter<TenantInput> Tenant
        {
            get
            {
                return (QueryBuilderParameter<TenantInput>)_tenant.Value;
            }
            set
            {
                _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> TenantId
        {
            get
            {
                return (QueryBuilderParameter<Guid?>)_tenantId.Value;
            }
            set
            {
                _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }

        /// <summary>
        /// The module type is a plain string, so this class does not check it against any fixed set
        /// of values.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> CloudModuleType
        {
            get
            {
                return (QueryBuilderParameter<string>)_cloudModuleType.Value;
            }
            set
            {
                _cloudModuleType = new InputPropertyInfo { Name = "CloudModuleType", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsTrial
        {
            get
            {
                return (QueryBuilderParameter<bool?>)_isTrial.Value;
            }
            set
            {
                _isTrial = new InputPropertyInfo { Name = "IsTrial", Value = value };
            }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> Id
        {
            // The Description attribute repeats the summary text so that the description can be
            // read at runtime through System.ComponentModel reflection APIs. The getter only casts
            // back what the setter stored.
            get
            {
                return (QueryBuilderParameter<Guid?>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> CreatedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTime?>)_createdAt.Value;
            }
            set
            {
                // The setter stores the DateTime? unchanged. Any time-zone or format handling is
                // left to the converter named in the attribute.
                _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<string>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTime?>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<string>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// The nine checks run in declaration order. Worked example: setting TenantId, IsTrial and
        /// ModifiedBy yields three entries, in the order TenantId, IsTrial, ModifiedBy. The other
        /// six fields have a null Name and are skipped.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_tenant.Name != null)
                yield return _tenant;
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_cloudModuleType.Name != null)
                yield return _cloudModuleType;
            if (_isTrial.Name != null)
                yield return _isTrial;
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
}
