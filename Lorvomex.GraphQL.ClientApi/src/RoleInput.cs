/*
 * Builds the fields of a role input object for GraphQL: an application by id or nested object, a
 * key, a name, the permissions and profiles linked to the role, and record metadata. Setting a
 * property stores its QueryBuilderParameter under a field name in a private InputPropertyInfo, and
 * the getter casts that Value back. GetPropertyValues yields the assigned fields in declaration
 * order and skips untouched ones. Permissions and Profiles hold PermissionInput and ProfileInput
 * objects, each of which holds RoleInput collections, so these types can nest in both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Rola w systemie PDP")]
    public class RoleInput : IGraphQlInputObject
    {
        /// <summary>
        /// Eleven slots, one per property. A slot no setter has written is left out by
        /// GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _applicationId;
        private InputPropertyInfo _application;
        private InputPropertyInfo _key;
        private InputPropertyInfo _name;
        private InputPropertyInfo _permissions;
        private InputPropertyInfo _profiles;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// The converter attribute tells Newtonsoft.Json to serialize this wrapper through
        /// QueryBuilderParameterConverter.
        /// </summary>
        [Description(@"ID aplikacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> ApplicationId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_applicationId.Value; }
            // Each set builds a fresh InputPropertyInfo. A null value still leaves Name set, so
            // the field is yielded with a null Value instead of being omitted.
            set { _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value }; }
        }

        [Description(@"Aplikacja")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationInput>))]
        public QueryBuilderParameter<ApplicationInput> Application
        {
            get { return (QueryBuilderParameter<ApplicationInput>)_application.Value; }
            // Application and ApplicationId are separate slots. Assigning one has no effect on the
            // other.
            set { _application = new InputPropertyInfo { Name = "Application", Value = value }; }
        }

        [Description(@"Klucz roli")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Key
        {
            get { return (QueryBuilderParameter<string>)_key.Value; }
            // The Name literal must stay equal to the property name, since GetPropertyValues
            // reports this string.
            set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        }

        [Description(@"Nazwa roli")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            get { return (QueryBuilderParameter<string>)_name.Value; }
            // The InputPropertyInfo member called Name receives the literal "Name". This property
            // shares that word but is not what GetPropertyValues tests.
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        [Description(@"Uprawnienia przypisane do roli")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<PermissionInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionInput>> Permissions
        {
            // The getter casts the stored Value back to the collection wrapper, returning exactly
            // what the last setter stored.
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<PermissionInput>>)_permissions.Value; }
            // An empty PermissionInput collection is still a set field and is yielded. Only a
            // never-assigned Permissions is skipped.
            set { _permissions = new InputPropertyInfo { Name = "Permissions", Value = value }; }
        }

        [Description(@"Profile przypisane do roli")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ProfileInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ProfileInput>> Profiles
        {
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<ProfileInput>>)_profiles.Value; }
            // ProfileInput itself holds a Roles collection, so a role can contain profiles that
            // contain roles again.
            set { _profiles = new InputPropertyInfo { Name = "Profiles", Value = value }; }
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
        /// This is reachable only through IGraphQlInputObject. As a yield iterator it checks the
        /// fields during enumeration, so assignments made before enumeration starts are included.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A non-null Name is written only by a setter, so each test passes just for assigned
            // fields. Example: setting Key, Permissions and ModifiedBy yields those three in that
            // order. With nothing set, the sequence is empty.
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            if (_key.Name != null)
                yield return _key;
            // This tests the Name member of the InputPropertyInfo in _name, not the Name property
            // of the role.
            if (_name.Name != null)
                yield return _name;
            if (_permissions.Name != null)
                yield return _permissions;
            if (_profiles.Name != null)
                yield return _profiles;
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
