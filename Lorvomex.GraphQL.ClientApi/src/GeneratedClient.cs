/*
 * Input objects for a GraphQL client: each class holds optional named arguments and yields,
 * through its explicit IGraphQlInputObject.GetPropertyValues, only those a setter has assigned.
 * Every public property wraps one private InputPropertyInfo field. Its setter stores the argument
 * name together with the value, and its getter casts the value back to its QueryBuilderParameter
 * type. A non-null Name is the sole marker of an assigned argument, so an argument set to null is
 * still emitted while an untouched one is dropped. The two filter classes nest through And and Or
 * lists; the other classes carry flat mutation arguments.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Rola w systemie PDP
    /// </summary>
    [System.ComponentModel.Description(@"Rola w systemie PDP")]
    public class PdpRoleFilterInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// One backing slot per argument. The setters below fill Name and Value together, and
        /// GetPropertyValues reads only Name to decide whether a slot is sent, so any new way of
        /// writing a slot must also give it a non-null Name or it will never be emitted.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _availableProfiles;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _applicationId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _application;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _key;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _name;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _permissions;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdBy;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedAt;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// Newtonsoft.Json serializes this property with the named converter instead of its default
        /// handling. The converter's type argument repeats the property's wrapped type, so keep the
        /// two in step whenever either is changed.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>> And
        {
            get
            {
                // Casts the stored object back to the typed wrapper. Only the setter below writes
                // this private field, and it stores exactly the value it receives, so the cast
                // matches the declared type.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>>)_and.Value;
            }
            set
            {
                // Replaces the whole slot rather than updating Value alone, so Name becomes
                // non-null on the first assignment even when value is null. Assigning null on
                // purpose therefore still sends "and" with a null value, which differs from never
                // assigning And. This key is lower case, unlike the capitalised keys of the other
                // properties.
                _and = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value };
            }
        }
        
        /// <summary>
        /// Or mirrors And with the same element type, so one PdpRoleFilterInput can hold a list of
        /// nested PdpRoleFilterInput objects, each keeping its own set of assigned slots.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>> Or
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.PdpRoleFilterInput>>)_or.Value;
            }
            set
            {
                // Stores the key "or" in lower case, matching "and". A later assignment overwrites
                // the earlier slot, so only the last list given to Or is kept.
                _or = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value };
            }
        }
        
        /// <summary>
        /// Profile przypisane do roli
        /// </summary>
        [System.ComponentModel.Description(@"Profile przypisane do roli")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfProfileFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfProfileFilterInput> AvailableProfiles
        {
            // Takes a list filter over profiles rather than a single profile filter, unlike the
            // singular AvailableProfile in UserTenantProfileFilterInput further down.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfProfileFilterInput>)_availableProfiles.Value;
            }
            set
            {
                // The key is spelled exactly like the property. Renaming the C# property alone
                // leaves the emitted name unchanged, and editing the string alone changes it, so
                // the two are kept apart on purpose in each setter.
                _availableProfiles = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AvailableProfiles", Value = value };
            }
        }
        
        /// <summary>
        /// ID aplikacji
        /// </summary>
        [System.ComponentModel.Description(@"ID aplikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ApplicationId
        {
            // ApplicationId and Application form an id and nested-object pair. The first filters
            // the id through UuidOperationFilterInput, the second through a full
            // ApplicationFilterInput, and both may be assigned at once, each producing its own
            // entry.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_applicationId.Value;
            }
            set
            {
                // Writes slot five of the thirteen; its enumeration position is fixed by
                // GetPropertyValues, not by when this setter runs.
                _applicationId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ApplicationId", Value = value };
            }
        }
        
        /// <summary>
        /// Aplikacja
        /// </summary>
        [System.ComponentModel.Description(@"Aplikacja")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput> Application
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>)_application.Value;
            }
            set
            {
                // Stores the nested filter under "Application"; the nested object's own assigned
                // slots are held inside it, not in this class.
                _application = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Application", Value = value };
            }
        }
        
        /// <summary>
        /// Klucz roli
        /// </summary>
        [System.ComponentModel.Description(@"Klucz roli")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Key
        {
            // Key and Name share StringOperationFilterInput as their filter type, but each writes
            // its own slot, so assigning one never touches the other.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_key.Value;
            }
            set
            {
                // The key "Key" is sent as given; assigning Key twice keeps only the second value.
                _key = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Key", Value = value };
            }
        }
        
        /// <summary>
        /// Nazwa roli
        /// </summary>
        [System.ComponentModel.Description(@"Nazwa roli")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_name.Value;
            }
            set
            {
                // Inside this object initializer, Name refers to the InputPropertyInfo member, not
                // to this class's Name property. The line therefore stores the string "Name" as
                // the argument key, and the property's own value goes into Value.
                _name = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Name", Value = value };
            }
        }
        
        /// <summary>
        /// Uprawnienia przypisane do roli
        /// </summary>
        [System.ComponentModel.Description(@"Uprawnienia przypisane do roli")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfPermissionFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfPermissionFilterInput> Permissions
        {
            // Like AvailableProfiles, Permissions takes a list filter, here over permission
            // filters. Its slot is yielded eighth in GetPropertyValues whatever order the
            // properties were assigned in.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfPermissionFilterInput>)_permissions.Value;
            }
            set
            {
                // Replacing this slot discards any earlier list filter; nothing merges successive
                // assignments.
                _permissions = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Permissions", Value = value };
            }
        }
        
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            // Id shares UuidOperationFilterInput with ApplicationId, but the two slots stay
            // independent, so setting one leaves the other unassigned.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                // The key "Id" is written on assignment; an Id never assigned is left out of the
                // output rather than sent as null.
                _id = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value };
            }
        }
        
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            // CreatedAt and ModifiedAt take DateTimeOperationFilterInput, while CreatedBy and
            // ModifiedBy take StringOperationFilterInput, the same filter type as Key and Name.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value;
            }
            set
            {
                // From here on, the four record-audit slots are yielded last, after every
                // role-specific slot.
                _createdAt = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }
        
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value;
            }
            set
            {
                // A string filter on the creator slot. Like every setter here it does no
                // validation of the value it receives.
                _createdBy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }
        
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value;
            }
            set
            {
                // Same shape as the CreatedAt setter; only the key and the backing field differ,
                // so a typo in either would put the value under the wrong argument.
                _modifiedAt = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }
        
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value;
            }
            set
            {
                // Last slot of the thirteen, checked last in GetPropertyValues.
                _modifiedBy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }
        
        /// <summary>
        /// Explicit interface implementation, so the method is reached through an
        /// IGraphQlInputObject reference. As an iterator it reads the fields when enumerated, not
        /// when called, so assignments made between the call and the enumeration are reflected.
        /// Example: after Id, then Key, then Or = null are assigned, enumeration yields or, Key,
        /// Id, three entries, with the first carrying a null value.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // A non-null Name is the test for an assigned slot. The setters never store a null
            // Name, so every assigned property passes whatever its value.
            if (_and.Name != null)
                yield return _and;
            // Each slot is checked once per enumeration, so a property assigned several times
            // appears once with its latest value.
            if (_or.Name != null)
                yield return _or;
            if (_availableProfiles.Name != null)
                yield return _availableProfiles;
            // Id slots and object slots are tested separately; in this class the id slot comes
            // first for the application pair.
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            if (_key.Name != null)
                yield return _key;
            if (_name.Name != null)
                yield return _name;
            if (_permissions.Name != null)
                yield return _permissions;
            // The generic record id is tested after all role-specific slots and before the audit
            // slots.
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            // No entry is yielded twice and no name is repeated, since each of the thirteen fields
            // has its own fixed key.
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
    
    /// <summary>
    /// Związek między użytkownikiem, tenantem i profilem w systemie PDP
    /// </summary>
    [System.ComponentModel.Description(@"Związek między użytkownikiem, tenantem i profilem w systemie PDP")]
    public class UserTenantProfileFilterInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Fifteen slots, two more than PdpRoleFilterInput, covering user, tenant, profile and
        /// application plus the shared id and audit slots.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _availableProfile;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _availableProfileId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _userId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _user;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _tenantId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _tenant;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _applicationId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _application;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdBy;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedAt;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// And here takes a collection of UserTenantProfileFilterInput, so nesting stays within
        /// this type. Lists of PdpRoleFilterInput have a different element type and cannot be given
        /// to it.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>> And
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>>)_and.Value;
            }
            set
            {
                // Same lower-case "and" key as in PdpRoleFilterInput; an assigned null still
                // counts as set.
                _and = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>> Or
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserTenantProfileFilterInput>>)_or.Value;
            }
            set
            {
                // Same rule as And: the slot is marked as assigned by this setter regardless of
                // the list it receives.
                _or = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value };
            }
        }
        
        /// <summary>
        /// Profil
        /// </summary>
        [System.ComponentModel.Description(@"Profil")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType> AvailableProfile
        {
            // AvailableProfile filters one related profile through
            // AvailableProfileFilterInputType, where PdpRoleFilterInput filters many through a
            // list filter. Its slot sits third in GetPropertyValues.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>)_availableProfile.Value;
            }
            set
            {
                // The key is singular, "AvailableProfile", and differs from the plural key used in
                // PdpRoleFilterInput.
                _availableProfile = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AvailableProfile", Value = value };
            }
        }
        
        /// <summary>
        /// ID profilu
        /// </summary>
        [System.ComponentModel.Description(@"ID profilu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> AvailableProfileId
        {
            // Id half of the profile pair. It and AvailableProfile can both be set, and they are
            // emitted as separate entries with the object filter first.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_availableProfileId.Value;
            }
            set
            {
                _availableProfileId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "AvailableProfileId", Value = value };
            }
        }
        
        /// <summary>
        /// ID użytkownika
        /// </summary>
        [System.ComponentModel.Description(@"ID użytkownika")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> UserId
        {
            // For users the id slot precedes the object slot in enumeration order, UserId before
            // User, the reverse of the profile pair just above.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_userId.Value;
            }
            set
            {
                // Writes the UserId slot; the User slot stays untouched, so the two can be set or
                // left out independently.
                _userId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "UserId", Value = value };
            }
        }
        
        /// <summary>
        /// Użytkownik
        /// </summary>
        [System.ComponentModel.Description(@"Użytkownik")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UserFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UserFilterInput> User
        {
            // Nests a whole UserFilterInput beneath this filter, so conditions on user fields
            // travel inside this single argument rather than as separate top-level slots.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UserFilterInput>)_user.Value;
            }
            set
            {
                // The key "User" holds the nested filter object as its value.
                _user = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "User", Value = value };
            }
        }
        
        /// <summary>
        /// ID konta
        /// </summary>
        [System.ComponentModel.Description(@"ID konta")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> TenantId
        {
            // TenantId uses UuidOperationFilterInput like the other id slots, while
            // DeleteUserInput and the other mutation inputs below take a plain nullable Guid for
            // their TenantId.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_tenantId.Value;
            }
            set
            {
                // Replaces the TenantId slot. As with the user pair, the id slot is yielded before
                // the Tenant object slot.
                _tenantId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }
        
        /// <summary>
        /// Konto
        /// </summary>
        [System.ComponentModel.Description(@"Konto")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.TenantFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantFilterInput> Tenant
        {
            // Nested TenantFilterInput, stored under the key "Tenant".
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantFilterInput>)_tenant.Value;
            }
            set
            {
                _tenant = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Tenant", Value = value };
            }
        }
        
        /// <summary>
        /// ID aplikacji
        /// </summary>
        [System.ComponentModel.Description(@"ID aplikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ApplicationId
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_applicationId.Value;
            }
            set
            {
                // Same key and filter type as ApplicationId in PdpRoleFilterInput, but held in
                // this class's own field.
                _applicationId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ApplicationId", Value = value };
            }
        }
        
        /// <summary>
        /// Aplikacja
        /// </summary>
        [System.ComponentModel.Description(@"Aplikacja")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput> Application
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>)_application.Value;
            }
            set
            {
                // Nested ApplicationFilterInput under "Application", yielded straight after
                // ApplicationId.
                _application = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Application", Value = value };
            }
        }
        
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value;
            }
            set
            {
                // Record id slot, checked eleventh of the fifteen during enumeration.
                _id = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value };
            }
        }
        
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value;
            }
            set
            {
                // The audit setters here match those of PdpRoleFilterInput key for key, so both
                // classes emit identical names for these four slots.
                _createdAt = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }
        
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value;
            }
            set
            {
                // String filter on the creator slot, key "CreatedBy".
                _createdBy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }
        
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value;
            }
            set
            {
                // Date filter on the modification slot, key "ModifiedAt".
                _modifiedAt = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }
        
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value;
            }
            set
            {
                // Final slot, yielded last when assigned.
                _modifiedBy = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }
        
        /// <summary>
        /// Yields up to fifteen entries in declaration order. Within each pair the id comes before
        /// the object, except for the profile pair. Example: assigning User, then UserId, then And
        /// yields and, UserId, User; the other twelve slots are skipped.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // Nested And and Or lists are yielded first, ahead of every field filter.
            if (_and.Name != null)
                yield return _and;
            if (_or.Name != null)
                yield return _or;
            // The profile object slot is tested before its id slot, the only pair in this method
            // ordered that way.
            if (_availableProfile.Name != null)
                yield return _availableProfile;
            if (_availableProfileId.Name != null)
                yield return _availableProfileId;
            if (_userId.Name != null)
                yield return _userId;
            if (_user.Name != null)
                yield return _user;
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_tenant.Name != null)
                yield return _tenant;
            if (_applicationId.Name != null)
                yield return _applicationId;
            if (_application.Name != null)
                yield return _application;
            // Record id and audit slots follow all relation slots, matching their placement in
            // PdpRoleFilterInput.
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            // Each slot is visited once, so a property assigned repeatedly yields one entry
            // holding its latest value.
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
    
    /// <summary>
    /// Dane do usunięcia użytkownika
    /// </summary>
    [System.ComponentModel.Description(@"Dane do usunięcia użytkownika")]
    public class DeleteUserInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Only two slots, both wrapping nullable Guids rather than filter objects, so each
        /// argument is a single value.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _tenantId;
        
        /// <summary>
        /// The converter and the property both name System.Nullable&lt;System.Guid&gt;, so they
        /// change together if the argument type does.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> Id
        {
            get
            {
                // Returns the wrapper stored by the setter, cast back to the nullable Guid
                // parameter type.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_id.Value;
            }
            set
            {
                // An Id left unassigned is omitted from the output rather than sent as null.
                _id = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> TenantId
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_tenantId.Value;
            }
            set
            {
                // Key "TenantId", the same spelling used by the filter classes above, but here the
                // value is a single Guid parameter, not a filter object.
                _tenantId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }
        
        /// <summary>
        /// Yields Id before TenantId whatever order they were assigned in. With only TenantId
        /// assigned, one entry results.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
                yield return _id;
            // TenantId is emitted once its setter has run, even if Id was never assigned.
            if (_tenantId.Name != null)
                yield return _tenantId;
        }
    }
    
    /// <summary>
    /// Dane do odpięcia użytkownika z organizacji
    /// </summary>
    [System.ComponentModel.Description(@"Dane do odpięcia użytkownika z organizacji")]
    public class DetachUserInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Same two-slot shape and keys as DeleteUserInput, but a distinct type sharing only the
        /// interface, so edits to one class do not carry over to the other.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _tenantId;
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> Id
        {
            get
            {
                // Cast back to the nullable Guid wrapper, exactly as in DeleteUserInput.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_id.Value;
            }
            set
            {
                _id = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> TenantId
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_tenantId.Value;
            }
            set
            {
                // Setting TenantId marks only this slot; Id remains unassigned until its own
                // setter runs.
                _tenantId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }
        
        /// <summary>
        /// Order is Id, then TenantId; an object with neither assigned produces no entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_id.Name != null)
                yield return _id;
            if (_tenantId.Name != null)
                yield return _tenantId;
        }
    }
    
    /// <summary>
    /// Input dla mutacji GrantAccessToCompanies
    /// </summary>
    [System.ComponentModel.Description(@"Input dla mutacji GrantAccessToCompanies")]
    public class GrantAccessToCompaniesInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Two slots: a string email and a list of nullable Guids.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _userEmail;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _companyIds;
        
        /// <summary>
        /// Email użytkownka
        /// </summary>
        [System.ComponentModel.Description(@"Email użytkownka")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<string>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string> UserEmail
        {
            get
            {
                // Returns the string wrapper the setter stored, cast back from object.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<string>)_userEmail.Value;
            }
            set
            {
                // UserEmail is a plain string parameter with no filter wrapper. The slot counts as
                // assigned for whatever value is given, including null, because only Name is
                // tested later.
                _userEmail = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "UserEmail", Value = value };
            }
        }
        
        /// <summary>
        /// Lista Id firm
        /// </summary>
        [System.ComponentModel.Description(@"Lista Id firm")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> CompanyIds
        {
            get
            {
                // Casts back to a wrapper over a collection of nullable Guids.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)_companyIds.Value;
            }
            set
            {
                // The list's elements are nullable Guids, so individual null entries are
                // representable. An empty collection is still an assigned slot and is emitted.
                _companyIds = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CompanyIds", Value = value };
            }
        }
        
        /// <summary>
        /// Yields UserEmail before CompanyIds. For example, assigning only CompanyIds with two ids
        /// produces a single entry named CompanyIds.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_userEmail.Name != null)
                yield return _userEmail;
            if (_companyIds.Name != null)
                yield return _companyIds;
        }
    }
    
    /// <summary>
    /// Four flat arguments: a tenant id, a company id, a user id list and a role id. Unlike its
    /// neighbours it has no class-level Description attribute, while each property still has one.
    /// </summary>
    public class SetCompanyRoleAssignmentInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Four independent slots; any subset may be assigned and only that subset is yielded.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _tenantId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _companyId;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _userIds;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _roleId;
        
        /// <summary>
        /// Id konta
        /// </summary>
        [System.ComponentModel.Description(@"Id konta")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> TenantId
        {
            // TenantId and CompanyId are single nullable Guids, while UserIds is a collection. The
            // converter attribute on each property names the matching wrapped type.
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_tenantId.Value;
            }
            set
            {
                _tenantId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "TenantId", Value = value };
            }
        }
        
        /// <summary>
        /// Id firmy
        /// </summary>
        [System.ComponentModel.Description(@"Id firmy")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> CompanyId
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_companyId.Value;
            }
            set
            {
                // Key "CompanyId"; its position in the output stays second among the four
                // regardless of when it is set.
                _companyId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CompanyId", Value = value };
            }
        }
        
        /// <summary>
        /// Lista Id użytkowników
        /// </summary>
        [System.ComponentModel.Description(@"Lista Id użytkowników")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> UserIds
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)_userIds.Value;
            }
            set
            {
                // UserIds keeps one slot for the whole list. Assigning again discards the earlier
                // list entirely rather than merging the two.
                _userIds = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "UserIds", Value = value };
            }
        }
        
        /// <summary>
        /// Id roli
        /// </summary>
        [System.ComponentModel.Description(@"Id roli")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>> RoleId
        {
            get
            {
                // Returns the role id wrapper cast from the stored object.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<System.Nullable<System.Guid>>)_roleId.Value;
            }
            set
            {
                // Key "RoleId", the last slot tested in GetPropertyValues.
                _roleId = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "RoleId", Value = value };
            }
        }
        
        /// <summary>
        /// Entries come in the order TenantId, CompanyId, UserIds, RoleId. Example: with RoleId and
        /// UserIds assigned, enumeration yields UserIds, then RoleId.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_companyId.Name != null)
                yield return _companyId;
            // The user id list is yielded as one entry, never split into one entry per id.
            if (_userIds.Name != null)
                yield return _userIds;
            if (_roleId.Name != null)
                yield return _roleId;
        }
    }
    
    /// <summary>
    /// Zgody
    /// </summary>
    [System.ComponentModel.Description(@"Zgody")]
    public class UpdateMyConsentsInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Five nullable-bool consent slots, each independent. An unassigned consent is left out of
        /// the argument set.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _cloudConsent;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _marketingEndDeviceConsent;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _marketingEmailConsent;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _personalDataForPartnersConsent;
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _newsletterConsent;
        
        /// <summary>
        /// "Regulamin Serwisów internetowych"
        /// </summary>
        [System.ComponentModel.Description(@"""Regulamin Serwisów internetowych""")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> CloudConsent
        {
            get
            {
                // Returns the stored bool? wrapper, cast from object.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_cloudConsent.Value;
            }
            set
            {
                // The wrapped type is bool?, so a consent value can be true, false or null.
                // Whichever parameter is assigned, the slot is marked by its Name and sent.
                _cloudConsent = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CloudConsent", Value = value };
            }
        }
        
        /// <summary>
        /// "Wyrażenie zgody na kontakt telefoniczny"
        /// </summary>
        [System.ComponentModel.Description(@"""Wyrażenie zgody na kontakt telefoniczny""")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> MarketingEndDeviceConsent
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_marketingEndDeviceConsent.Value;
            }
            set
            {
                // Key "MarketingEndDeviceConsent"; this slot is independent of the email consent
                // below.
                _marketingEndDeviceConsent = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "MarketingEndDeviceConsent", Value = value };
            }
        }
        
        /// <summary>
        /// "Wyrażenie zgody na kontakt mailowy"
        /// </summary>
        [System.ComponentModel.Description(@"""Wyrażenie zgody na kontakt mailowy""")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> MarketingEmailConsent
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_marketingEmailConsent.Value;
            }
            set
            {
                // Key "MarketingEmailConsent", yielded third among the consents.
                _marketingEmailConsent = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "MarketingEmailConsent", Value = value };
            }
        }
        
        /// <summary>
        /// Wyrażenie zgody na udostępnienie danych kontaktowych partnerom
        /// </summary>
        [System.ComponentModel.Description(@"Wyrażenie zgody na udostępnienie danych kontaktowych partnerom")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> PersonalDataForPartnersConsent
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_personalDataForPartnersConsent.Value;
            }
            set
            {
                // Key "PersonalDataForPartnersConsent", yielded fourth.
                _personalDataForPartnersConsent = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PersonalDataForPartnersConsent", Value = value };
            }
        }
        
        /// <summary>
        /// Wyrażenie zgody na otrzymywanie przydatnych informacji i treści edukacyjnych
        /// </summary>
        [System.ComponentModel.Description(@"Wyrażenie zgody na otrzymywanie przydatnych informacji i treści edukacyjnych")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?> NewsletterConsent
        {
            get
            {
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<bool?>)_newsletterConsent.Value;
            }
            set
            {
                // Key "NewsletterConsent", yielded last.
                _newsletterConsent = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "NewsletterConsent", Value = value };
            }
        }
        
        /// <summary>
        /// Yields consents in declaration order. Example: assigning NewsletterConsent and then
        /// CloudConsent yields CloudConsent first and NewsletterConsent second; the other three
        /// slots are skipped.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // Updating a single consent means assigning only that property; the other four are
            // then absent from the output rather than sent as false.
            if (_cloudConsent.Name != null)
                yield return _cloudConsent;
            if (_marketingEndDeviceConsent.Name != null)
                yield return _marketingEndDeviceConsent;
            if (_marketingEmailConsent.Name != null)
                yield return _marketingEmailConsent;
            if (_personalDataForPartnersConsent.Name != null)
                yield return _personalDataForPartnersConsent;
            if (_newsletterConsent.Name != null)
                yield return _newsletterConsent;
        }
    }
    
    /// <summary>
    /// Zdjęcie uzytkownika
    /// </summary>
    [System.ComponentModel.Description(@"Zdjęcie uzytkownika")]
    public class UpdateProfilePhotoInput : Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Single slot for the photo. Its wrapped type is object, so the converter receives the
        /// value without a narrower static type.
        /// </summary>
        private Lorvomex.GraphQL.ClientApi.InputPropertyInfo _photoFile;
        
        /// <summary>
        /// Zdjecie uzytkownika
        /// </summary>
        [System.ComponentModel.Description(@"Zdjecie uzytkownika")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<object>))]
        public Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<object> PhotoFile
        {
            get
            {
                // Casts back to the object-typed wrapper; callers must cast the inner value
                // themselves.
                return (Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<object>)_photoFile.Value;
            }
            set
            {
                // Key "PhotoFile". The setter accepts any wrapped object, and nothing in this
                // class checks what kind of value it holds.
                _photoFile = new Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PhotoFile", Value = value };
            }
        }
        
        /// <summary>
        /// Yields at most one entry, since the class has only one slot.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // PhotoFile is yielded once its setter has run, whatever value it holds.
            if (_photoFile.Name != null)
                yield return _photoFile;
        }
    }
}
