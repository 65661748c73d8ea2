/*
 * Represents a profile input object for GraphQL, covering an application (by id or as a nested
 * object), a key, a name, the roles attached to the profile, and record metadata. Each setter
 * stores the QueryBuilderParameter and its field name in an InputPropertyInfo, and each getter
 * casts that stored Value back. GetPropertyValues walks the ten fields in declaration order and
 * yields only those a setter has touched, so unassigned fields never appear in its output.
 * Newtonsoft.Json uses the converter named on each property to serialize its wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    [Description(@"Profil w systemie PDP")]
    public class ProfileInput : IGraphQlInputObject
    {
        /// <summary>
        /// Ten slots, each unassigned until its setter runs. GetPropertyValues uses that unassigned
        /// state to leave a field out.
        /// </summary>
        private InputPropertyInfo _applicationId;
        private InputPropertyInfo _application;
        private InputPropertyInfo _key;
        private InputPropertyInfo _name;
        private InputPropertyInfo _roles;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// Newtonsoft.Json routes this property through QueryBuilderParameterConverter for the
        /// nullable Guid wrapper.
        /// </summary>
        [Description(@"ID aplikacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> ApplicationId
        {
            get { return (QueryBuilderParameter<System.Nullable<System.Guid>>)_applicationId.Value; }
            // Replacing the whole InputPropertyInfo on each set means the latest assignment wins.
            // A null value still marks the field as set.
            set { _applicationId = new InputPropertyInfo { Name = "ApplicationId", Value = value }; }
        }

        [Description(@"Aplikacja")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationInput>))]
        public QueryBuilderParameter<ApplicationInput> Application
        {
            get { return (QueryBuilderParameter<ApplicationInput>)_application.Value; }
            // Application and ApplicationId are stored separately. Both are yielded if both were
            // set.
            set { _application = new InputPropertyInfo { Name = "Application", Value = value }; }
        }

        [Description(@"Klucz profilu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Key
        {
            get { return (QueryBuilderParameter<string>)_key.Value; }
            // The string given as Name must match the property name, because GetPropertyValues
            // reports this string.
            set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        }

        [Description(@"Nazwa profilu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name
        {
            // The getter returns the stored Value cast back to the string wrapper, with nothing
            // cached elsewhere.
            get { return (QueryBuilderParameter<string>)_name.Value; }
            // The property called Name and the Name member of InputPropertyInfo are different
            // things. The setter puts the literal "Name" into the info's Name, and
            // GetPropertyValues tests _name.Name, which is that info member, not this property.
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        [Description(@"Role przypisane do profilu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleInput>> Roles
        {
            get { return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleInput>>)_roles.Value; }
            // Roles holds RoleInput objects, and RoleInput has a Profiles collection of
            // ProfileInput, so profiles and roles can nest inside each other.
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
        /// This is accessible only through IGraphQlInputObject. Because it uses yield, the fields
        /// are read when the caller enumerates, not when it calls.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Only a setter gives a field a non-null Name, so each test separates assigned fields
            // from untouched ones. Example: setting Name and then ApplicationId yields
            // ApplicationId first, then Name, because the order follows the fields and not the
            // calls. If nothing is set, the sequence is empty.
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            if (_key.Name != null)
                yield return _key;
            // _name.Name reads the InputPropertyInfo member, never the Name property of this
            // class.
            if (_name.Name != null)
                yield return _name;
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
