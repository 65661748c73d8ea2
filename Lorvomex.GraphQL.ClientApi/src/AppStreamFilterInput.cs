/*
 * Holds an app stream filter as a set of optional fields that are passed on as a GraphQL input
 * object. Each public property wraps one private InputPropertyInfo. Its setter stores the value
 * together with the field name to emit, and its getter casts the stored value back to the
 * property's type. GetPropertyValues then walks those private fields in declaration order and
 * hands out only the ones whose setter has run, so untouched properties are left out. And and Or
 * take collections of this same type, so filters can nest inside filters.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Nothing is set when an instance is created. The Name checks in GetPropertyValues treat any
    /// field whose Name was never assigned as absent, so a fresh filter contributes no fields until
    /// a setter runs.
    /// </summary>
    public class AppStreamFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Each field holds the wire name and the value of exactly one property. Only that
        /// property's setter writes it, which is what lets the getter cast Value to a fixed type
        /// and lets GetPropertyValues use a non-null Name as the "was set" flag.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _company;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _provisioningStatus;
        private InputPropertyInfo _appStreamSubscriptions;
        private InputPropertyInfo _appStreamDbBackups;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Holds nested filters of this same type. The JsonConverter attribute makes
        /// Newtonsoft.Json serialize the property through QueryBuilderParameterConverter for the
        /// collection type instead of using its default handling.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamFilterInput>>))]
        public QueryBuilderParameter<ICollection<AppStreamFilterInput>> And
        {
            get
            {
                return (QueryBuilderParameter<ICollection<AppStreamFilterInput>>)_and.Value;
            }
            set
            {
                // The setter replaces the whole field instead of updating Value, so Name is
                // written on every assignment. Assigning null therefore still marks "and" as
                // present. For example, And = null makes GetPropertyValues yield an entry with
                // Name "and" and Value null, while never touching And yields nothing for it.
                _and = new InputPropertyInfo
                    {
                        Name = "and",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Same shape and converter as And, but stored in _or and emitted under the name "or".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamFilterInput>>))]
        public QueryBuilderParameter<ICollection<AppStreamFilterInput>> Or
        {
            get
            {
                return (QueryBuilderParameter<ICollection<AppStreamFilterInput>>)_or.Value;
            }
            set
            {
                _or = new InputPropertyInfo
                    {
                        Name = "or",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Nests a whole CompanyFilterInput. Unlike "and" and "or", the emitted name here is
        /// capitalised "Company", which shows that the string in the setter, not the property name,
        /// decides the key.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
        public QueryBuilderParameter<CompanyFilterInput> Company
        {
            get
            {
                return (QueryBuilderParameter<CompanyFilterInput>)_company.Value;
            }
            set
            {
                _company = new InputPropertyInfo
                    {
                        Name = "Company",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Filters on the company identifier through the UUID operation filter. It is independent
        /// of the nested Company filter above: both can be set at once, and both are then yielded.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
        {
            get
            {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value;
            }
            set
            {
                _companyId = new InputPropertyInfo
                    {
                        Name = "CompanyId",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Takes an operation filter made for the provisioning status type rather than a plain
        /// string filter. This class only stores and names it.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamProvisioningStatusOperationFilterInput>))]
        public QueryBuilderParameter<AppStreamProvisioningStatusOperationFilterInput> ProvisioningStatus
        {
            get
            {
                return (QueryBuilderParameter<AppStreamProvisioningStatusOperationFilterInput>)_provisioningStatus.Value;
            }
            set
            {
                _provisioningStatus = new InputPropertyInfo
                    {
                        Name = "ProvisioningStatus",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Filters on related subscriptions through a list-filter object, like the
        /// ListFilterInputTypeOf classes with all, none, some and any fields. That object's own
        /// fields decide how its element filter applies across the list.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAppStreamSubscriptionFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAppStreamSubscriptionFilterInput> AppStreamSubscriptions
        {
            get
            {
                return (QueryBuilderParameter<ListFilterInputTypeOfAppStreamSubscriptionFilterInput>)_appStreamSubscriptions.Value;
            }
            set
            {
                _appStreamSubscriptions = new InputPropertyInfo
                    {
                        Name = "AppStreamSubscriptions",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Same list-filter pattern as AppStreamSubscriptions, applied to the related database
        /// backups.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAppStreamDbBackupFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAppStreamDbBackupFilterInput> AppStreamDbBackups
        {
            get
            {
                return (QueryBuilderParameter<ListFilterInputTypeOfAppStreamDbBackupFilterInput>)_appStreamDbBackups.Value;
            }
            set
            {
                _appStreamDbBackups = new InputPropertyInfo
                    {
                        Name = "AppStreamDbBackups",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Id and the audit properties below follow the same store-and-name pattern. Their
        /// Description attributes annotate the property only and change neither the name nor the
        /// value that GetPropertyValues yields.
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get
            {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo
                    {
                        Name = "Id",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// The date comparison lives inside DateTimeOperationFilterInput. Here it is only stored
        /// under "CreatedAt"; ModifiedAt works the same way under its own name.
        /// </summary>
        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
            }
            set
            {
                _createdAt = new InputPropertyInfo
                    {
                        Name = "CreatedAt",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// CreatedBy and ModifiedBy both use the string operation filter, each kept in its own
        /// field.
        /// </summary>
        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo
                    {
                        Name = "CreatedBy",
                        Value = value
                    };
            }
        }

        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new InputPropertyInfo
                    {
                        Name = "ModifiedAt",
                        Value = value
                    };
            }
        }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo
                    {
                        Name = "ModifiedBy",
                        Value = value
                    };
            }
        }

    
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IGraphQlInputObject reference. It is an iterator: nothing runs until enumeration starts,
        /// and each enumeration reads the fields afresh. A setter called between two enumerations
        /// therefore shows up in the second one. Entries come out in the fixed order of the checks
        /// below, each field at most once.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The presence test is on Name, not Value. A property set to null still carries its
            // name and is yielded, while a property never assigned is skipped.
            if(_and.Name != null)
            {
                yield return _and;
            }
            if(_or.Name != null)
            {
                yield return _or;
            }
            if(_company.Name != null)
            {
                yield return _company;
            }
            if(_companyId.Name != null)
            {
                yield return _companyId;
            }
            if(_provisioningStatus.Name != null)
            {
                yield return _provisioningStatus;
            }
            if(_appStreamSubscriptions.Name != null)
            {
                yield return _appStreamSubscriptions;
            }
            if(_appStreamDbBackups.Name != null)
            {
                yield return _appStreamDbBackups;
            }
            if(_id.Name != null)
            {
                yield return _id;
            }
            if(_createdAt.Name != null)
            {
                yield return _createdAt;
            }
            if(_createdBy.Name != null)
            {
                yield return _createdBy;
            }
            if(_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }
            // This is the last of twelve checks, one per field. A new property needs both its own
            // field and a matching check here; otherwise its value would be stored but never
            // yielded.
            if(_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }
    }
}
