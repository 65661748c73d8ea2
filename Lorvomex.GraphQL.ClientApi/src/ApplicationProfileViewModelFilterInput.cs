/*
 * Collects optional filter conditions on application-profile fields and exposes the assigned ones
 * through IGraphQlInputObject.GetPropertyValues. Every public property writes a private
 * InputPropertyInfo slot holding a fixed field name and the value. The getter casts that value
 * back, and GetPropertyValues yields the slots whose name is set, in declaration order. And and Or
 * accept collections of this same class for nested conditions.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// An instance with no property assigned yields an empty sequence from GetPropertyValues.
    /// </summary>
    public class ApplicationProfileViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Stays without a Name until And is assigned. GetPropertyValues relies on that Name to
        /// decide whether to report the slot.
        /// </summary>
        private InputPropertyInfo _and;
        /// <summary>
        /// Json.NET uses the converter named here when serializing And. Each property below names a
        /// converter for its own parameter type in the same way.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ApplicationProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<ApplicationProfileViewModelFilterInput>> And
        {
            get { return (QueryBuilderParameter<ICollection<ApplicationProfileViewModelFilterInput>>)_and.Value; }
            // Assigning null still stores the name "and", so the slot is reported with a null
            // value rather than skipped.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        private InputPropertyInfo _or;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ApplicationProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<ApplicationProfileViewModelFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<ApplicationProfileViewModelFilterInput>>)_or.Value; }
            // Or also carries a lower-case name, unlike the capitalised field names that follow.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        private InputPropertyInfo _availableProfileId;
        /// <summary>
        /// AvailableProfileId and ApplicationId take UUID operation filters. The name, key and user
        /// fields take string operation filters.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> AvailableProfileId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_availableProfileId.Value; }
            set { _availableProfileId = new InputPropertyInfo { Name = "AvailableProfileId", Value = value }; }
        }

        private InputPropertyInfo _availableProfileName;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> AvailableProfileName
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_availableProfileName.Value; }
            set { _availableProfileName = new InputPropertyInfo { Name = "AvailableProfileName", Value = value }; }
        }

        private InputPropertyInfo _availableProfileKey;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> AvailableProfileKey
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_availableProfileKey.Value; }
            set { _availableProfileKey = new InputPropertyInfo { Name = "AvailableProfileKey", Value = value }; }
        }

        private InputPropertyInfo _applicationId;
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> ApplicationId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_applicationId.Value; }
            set { _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value }; }
        }

        private InputPropertyInfo _applicationKey;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ApplicationKey
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_applicationKey.Value; }
            set { _applicationKey = new InputPropertyInfo { Name = "ApplicationKey", Value = value }; }
        }

        private InputPropertyInfo _applicationName;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ApplicationName
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_applicationName.Value; }
            set { _applicationName = new InputPropertyInfo { Name = "ApplicationName", Value = value }; }
        }

        /// <summary>
        /// CreatedAt and ModifiedAt take a date-time operation filter. CreatedBy and ModifiedBy
        /// pair with them as string filters.
        /// </summary>
        private InputPropertyInfo _createdAt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value; }
            // Reassigning CreatedAt replaces the slot entirely, so only the latest value is
            // reported.
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        private InputPropertyInfo _createdBy;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        private InputPropertyInfo _modifiedAt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        private InputPropertyInfo _modifiedBy;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// The body is an iterator, so the slots are read only when the result is enumerated, not
        /// when this method is called. It is reachable only through an IGraphQlInputObject
        /// reference.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each check tests the slot's Name, not its Value, so a property explicitly assigned
            // null is still yielded.
            if (_and.Name != null)
            {
                yield return _and;
            }

            if (_or.Name != null)
            {
                yield return _or;
            }

            if (_availableProfileId.Name != null)
            {
                yield return _availableProfileId;
            }

            if (_availableProfileName.Name != null)
            {
                yield return _availableProfileName;
            }

            if (_availableProfileKey.Name != null)
            {
                yield return _availableProfileKey;
            }

            if (_applicationId.Name != null)
            {
                yield return _applicationId;
            }

            if (_applicationKey.Name != null)
            {
                yield return _applicationKey;
            }

            if (_applicationName.Name != null)
            {
                yield return _applicationName;
            }

            if (_createdAt.Name != null)
            {
                yield return _createdAt;
            }

            if (_createdBy.Name != null)
            {
                yield return _createdBy;
            }

            if (_modifiedAt.Name != null)
            {
                yield return _modifiedAt;
            }

            // ModifiedBy comes last, so for example setting ModifiedBy before AvailableProfileId
            // still yields AvailableProfileId first.
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }

        }
    }
}
