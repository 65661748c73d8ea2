/*
 * Holds a user filter as optional fields that are passed on as a GraphQL input object. Each
 * property setter pairs its value with a wire name in a private InputPropertyInfo, and the getter
 * casts the value back. GetPropertyValues yields only the assigned fields, in declaration order.
 * And and Or nest further user filters. Tenants and RoleAssignments hand filtering of related
 * lists to list-filter objects, which in turn enumerate their own all, none, some and any fields.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// A new instance has no field assigned. Presence is decided per field by whether its setter
    /// has run, not by whether the value is null.
    /// </summary>
    public class UserReadEntityFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Fourteen fields, one per property, each written only by its own setter. That keeps the
        /// getter's cast matched to the stored type and makes a non-null Name a reliable "was set"
        /// flag for GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _email;
        private InputPropertyInfo _firstName;
        private InputPropertyInfo _lastName;
        private InputPropertyInfo _phoneNumber;
        private InputPropertyInfo _checkedUserDataDate;
        private InputPropertyInfo _tenants;
        private InputPropertyInfo _roleAssignments;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Nested user filters of this same type. The JsonConverter attribute makes Newtonsoft.Json
        /// serialize the property through QueryBuilderParameterConverter for the collection type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<UserReadEntityFilterInput>>))]
        public QueryBuilderParameter<ICollection<UserReadEntityFilterInput>> And
        {
            get
            {
                return (QueryBuilderParameter<ICollection<UserReadEntityFilterInput>>)_and.Value;
            }
            set
            {
                // The setter replaces the field on each assignment, so the name "and" is written
                // even when value is null. For example, And = null is yielded as ("and", null),
                // whereas an And that was never assigned produces no entry.
                _and = new InputPropertyInfo
                    {
                        Name = "and",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Same as And, stored in _or under the name "or".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<UserReadEntityFilterInput>>))]
        public QueryBuilderParameter<ICollection<UserReadEntityFilterInput>> Or
        {
            get
            {
                return (QueryBuilderParameter<ICollection<UserReadEntityFilterInput>>)_or.Value;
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
        /// Email, FirstName, LastName and PhoneNumber each wrap a StringOperationFilterInput. Each
        /// is stored under a wire name identical to its property name.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Email
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_email.Value;
            }
            set
            {
                _email = new InputPropertyInfo
                    {
                        Name = "Email",
                        Value = value
                    };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> FirstName
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_firstName.Value;
            }
            set
            {
                _firstName = new InputPropertyInfo
                    {
                        Name = "FirstName",
                        Value = value
                    };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> LastName
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_lastName.Value;
            }
            set
            {
                _lastName = new InputPropertyInfo
                    {
                        Name = "LastName",
                        Value = value
                    };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> PhoneNumber
        {
            get
            {
                return (QueryBuilderParameter<StringOperationFilterInput>)_phoneNumber.Value;
            }
            set
            {
                _phoneNumber = new InputPropertyInfo
                    {
                        Name = "PhoneNumber",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// The date comparison is carried inside DateTimeOperationFilterInput. Here it is only
        /// named "CheckedUserDataDate" and stored.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CheckedUserDataDate
        {
            get
            {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_checkedUserDataDate.Value;
            }
            set
            {
                _checkedUserDataDate = new InputPropertyInfo
                    {
                        Name = "CheckedUserDataDate",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Filters on the related tenants through a list-filter object. That object's own assigned
        /// fields decide how its element filter is applied across the list.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfTenantReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfTenantReadEntityFilterInput> Tenants
        {
            get
            {
                return (QueryBuilderParameter<ListFilterInputTypeOfTenantReadEntityFilterInput>)_tenants.Value;
            }
            set
            {
                _tenants = new InputPropertyInfo
                    {
                        Name = "Tenants",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Takes the role assignment list filter defined in this document. For example, assigning a
        /// parameter that wraps a list filter with only Some set gives one entry named
        /// "RoleAssignments" here, and that list filter's own GetPropertyValues yields one entry
        /// named "some".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput> RoleAssignments
        {
            get
            {
                return (QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput>)_roleAssignments.Value;
            }
            set
            {
                _roleAssignments = new InputPropertyInfo
                    {
                        Name = "RoleAssignments",
                        Value = value
                    };
            }
        }

        /// <summary>
        /// Id and the audit properties below follow the same store-and-name pattern, using UUID,
        /// date-time and string operation filters.
        /// </summary>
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
        /// This is an explicit interface implementation, reachable through an IGraphQlInputObject
        /// reference. The iterator runs only when enumerated and rereads the fields each time, so
        /// setters called between enumerations are reflected. Entries come out in the fixed order
        /// of the checks below.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Presence is tested on Name rather than Value. A property assigned null is still
            // yielded, while one never assigned is skipped.
            if(_and.Name != null)
            {
                yield return _and;
            }
            if(_or.Name != null)
            {
                yield return _or;
            }
            if(_email.Name != null)
            {
                yield return _email;
            }
            if(_firstName.Name != null)
            {
                yield return _firstName;
            }
            if(_lastName.Name != null)
            {
                yield return _lastName;
            }
            if(_phoneNumber.Name != null)
            {
                yield return _phoneNumber;
            }
            if(_checkedUserDataDate.Name != null)
            {
                yield return _checkedUserDataDate;
            }
            if(_tenants.Name != null)
            {
                yield return _tenants;
            }
            if(_roleAssignments.Name != null)
            {
                yield return _roleAssignments;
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
            // This is the last of fourteen checks, one per field. Any new property needs a field,
            // a setter and a check here, or its value would be stored but never yielded.
            if(_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }
    }
}
