/*
 * Holds the fields of a permission input object for GraphQL, with a key, an owning application
 * given by id or as a nested object, the linked roles, and record metadata. Each property keeps
 * its value inside an InputPropertyInfo named after the field. Only fields whose setter ran are
 * later yielded by GetPropertyValues, in declaration order. Roles holds RoleInput objects, which
 * in turn hold PermissionInput collections, so these input types can nest within one another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Uprawnienie w systemie PDP")]
    public class PermissionInput : IGraphQlInputObject
    {
        /// <summary>
        /// Nine slots, one per property. An unassigned slot is what marks a field as omitted from
        /// GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _key;
        private InputPropertyInfo _applicationId;
        private InputPropertyInfo _application;
        private InputPropertyInfo _roles;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// The converter attribute makes Newtonsoft.Json write this property through
        /// QueryBuilderParameterConverter, not through default object serialization.
        /// </summary>
        [Description(@"Klucz uprawnienia")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Key
        {
            get { return (QueryBuilderParameter<string>)_key.Value; }
            // The setter replaces the stored InputPropertyInfo outright. Even a null value leaves
            // Name set, so the field is still reported, with a null Value.
            set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        }

        [Description(@"ID aplikacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> ApplicationId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_applicationId.Value; }
            // ApplicationId and Application are independent slots. Setting one does not set or
            // clear the other.
            set { _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value }; }
        }

        [Description(@"Aplikacja")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationInput>))]
        public QueryBuilderParameter<ApplicationInput> Application
        {
            get { return (QueryBuilderParameter<ApplicationInput>)_application.Value; }
            // ApplicationInput is passed through as given. Its own fields are governed by its own
            // property list.
            set { _application = new InputPropertyInfo { Name = "Application", Value = value }; }
        }

        [Description(@"Role przypisane do uprawnienia")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleInput>> Roles
        {
            // The getter casts the stored Value back to the collection-typed wrapper, so it
            // returns exactly what the last setter stored.
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleInput>>)_roles.Value; }
            // An empty collection still counts as set and is yielded; only a never-assigned Roles
            // is left out.
            set { _roles = new InputPropertyInfo { Name = "Roles", Value = value }; }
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
        /// This is an explicit interface member, visible only through IGraphQlInputObject. As a
        /// yield iterator it inspects the fields lazily, during enumeration.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each test passes only once the matching setter has run, because only the setter
            // writes a non-null Name. Example: setting Key, Roles and Id yields those three in
            // that order. Setting nothing gives an empty sequence.
            if (_key.Name != null)
                yield return _key;
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            if (_roles.Name != null)
                yield return _roles;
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
