/*
 * Gathers the fields of a GraphQL input object that ties an application type and serial number to
 * a subscription, noting which fields the caller actually assigned. Setting a property stores the
 * QueryBuilderParameter with its field name in a private InputPropertyInfo, and reading it casts
 * that stored Value back. GetPropertyValues then yields the assigned fields in declaration order
 * and skips the rest. Newtonsoft.Json serializes each property through the
 * QueryBuilderParameterConverter named on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AppStreamSubscriptionApplicationInput : IGraphQlInputObject
    {
        /// <summary>
        /// These nine fields start unassigned. Only a property setter gives one a Name, and that
        /// Name is what GetPropertyValues tests.
        /// </summary>
        private InputPropertyInfo _appStreamSubscription;
        private InputPropertyInfo _appStreamSubscriptionId;
        private InputPropertyInfo _applicationType;
        private InputPropertyInfo _serialNumber;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// The nested AppStreamSubscriptionInput is itself an IGraphQlInputObject, so the same
        /// set-fields-only rule applies inside it.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamSubscriptionInput>))]
        public QueryBuilderParameter<AppStreamSubscriptionInput> AppStreamSubscription
        {
            get { return (QueryBuilderParameter<AppStreamSubscriptionInput>)_appStreamSubscription.Value; }
            // Both AppStreamSubscription and AppStreamSubscriptionId can be set on the same
            // instance. Each is stored and yielded on its own, with no check between them.
            set { _appStreamSubscription = new InputPropertyInfo { Name = "AppStreamSubscription", Value = value }; }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> AppStreamSubscriptionId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_appStreamSubscriptionId.Value; }
            // The Name literal has to stay identical to the property name, because
            // GetPropertyValues reports this string and not the property's name.
            set { _appStreamSubscriptionId = new InputPropertyInfo { Name = "AppStreamSubscriptionId", Value = value }; }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ApplicationType
        {
            get { return (QueryBuilderParameter<string>)_applicationType.Value; }
            // Assigning null or an empty string here still records the field as set, since Name
            // becomes non-null whatever the value.
            set { _applicationType = new InputPropertyInfo { Name = "ApplicationType", Value = value }; }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> SerialNumber
        {
            // The getter only casts the stored Value, so it always reflects the most recent
            // assignment.
            get { return (QueryBuilderParameter<string>)_serialNumber.Value; }
            set { _serialNumber = new InputPropertyInfo { Name = "SerialNumber", Value = value }; }
        }

        [Description(@"Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> Id
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description(@"Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> CreatedAt
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> CreatedBy
        {
            get { return (QueryBuilderParameter<string>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description(@"Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> ModifiedAt
        {
            get { return (QueryBuilderParameter<System.Nullable<System.DateTime>>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ModifiedBy
        {
            get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }


        /// <summary>
        /// This is reachable only through the IGraphQlInputObject interface. Being a lazy iterator,
        /// it reads the fields when enumerated, so a setter called before enumeration is included.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The check relies on a never-assigned field reporting a null Name. Example: setting
            // SerialNumber and Id yields SerialNumber first, then Id, following field order rather
            // than assignment order.
            if (_appStreamSubscription.Name != null)
                yield return _appStreamSubscription;
            if (_appStreamSubscriptionId.Name != null)
                yield return _appStreamSubscriptionId;
            if (_applicationType.Name != null)
                yield return _applicationType;
            if (_serialNumber.Name != null)
                yield return _serialNumber;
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
