/*
 * Links a tenant to an application, carrying each side both as an id and as a nested input object,
 * together with the record's identity and audit fields. Every setter stores a name/value pair in
 * its own private field. GetPropertyValues later walks all nine fields in declaration order and
 * yields only those that were assigned. This lets a caller send any subset of the link's fields,
 * and it keeps "never assigned" apart from "assigned null".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Związek między tenantem i aplikacją w systemie PDP
    /// </summary>
    [Description("Związek między tenantem i aplikacją w systemie PDP")]
    public class TenantApplicationInput : IGraphQlInputObject
    {
        /// <summary>
        /// Each side of the link has two fields, an id and a nested object. Both members of a pair
        /// can be filled at the same time, and each is then sent.
        /// </summary>
        private InputPropertyInfo _applicationId;
        private InputPropertyInfo _application;
        private InputPropertyInfo _tenantId;
        private InputPropertyInfo _tenant;
        private InputPropertyInfo _id;
        /// <summary>
        /// The audit fields work like the rest. They reach the input only after a setter has run on
        /// them.
        /// </summary>
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// ID aplikacji
        /// </summary>
        [Description("ID aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> ApplicationId
        {
            get
            {
                // The getter casts the stored object back to QueryBuilderParameter<Guid?>,
                // returning whatever the setter last stored.
                return (QueryBuilderParameter<Guid?>)_applicationId.Value;
            }
            set
            {
                _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value };
            }
        }

        /// <summary>
        /// Aplikacja
        /// </summary>
        [Description("Aplikacja")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationInput>))]
        public QueryBuilderParameter<ApplicationInput> Application
        {
            // The value is a nested ApplicationInput object, serialized by Json.NET through
            // QueryBuilderParameterConverter<ApplicationInput>.
            get
            {
                return (QueryBuilderParameter<ApplicationInput>)_application.Value;
            }
            set
            {
                _application = new InputPropertyInfo { Name = "Application", Value = value };
            }
        }

        /// <summary>
        /// ID konta
        /// </summary>
        [Description("ID konta")]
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
        /// Konto
        /// </summary>
        [Description("Konto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantInput>))]
        public QueryBuilderParameter<TenantInput> Tenant
        {
            // Tenant carries a nested TenantInput, the same nested type that the
            // cloud-availability input uses for its tenant.
            get
            {
                return (QueryBuilderParameter<TenantInput>)_tenant.Value;
            }
            set
            {
                _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
            }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> Id
        {
            // The Description attribute duplicates the summary so the text can be read through
            // System.ComponentModel at runtime.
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
                // The setter stores the DateTime? unchanged. Null still marks the field as set.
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
                // A second assignment replaces the stored entry completely, so the last write
                // wins.
                _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// Worked example: assigning ApplicationId and TenantId but neither nested object yields
        /// two entries, ApplicationId then TenantId. The Application and Tenant checks fail because
        /// their Name is null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_tenant.Name != null)
                yield return _tenant;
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
