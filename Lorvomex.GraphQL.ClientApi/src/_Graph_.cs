/*
 * Defines three GraphQL input objects for the client: UserInput carries user data to send, while
 * ApplicationSortInput and CompanySortInput carry one sort setting per field. Each public property
 * is backed by a private InputPropertyInfo field. The setter records a literal name together with
 * the assigned QueryBuilderParameter, and the getter casts the stored Value back. The explicit
 * IGraphQlInputObject.GetPropertyValues implementation walks those fields in a fixed order and
 * yields only those whose Name is non-null, so a consumer of the interface sees just the assigned
 * properties. Json.NET serializes each property through the QueryBuilderParameterConverter<T>
 * named in its JsonConverter attribute.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Input object for a user record: contact fields, MFA settings, nested tenant, company and
    /// role-assignment collections, plus the Id and audit fields. No property here validates,
    /// requires or clears another, so any subset may be assigned, and only that subset is reported
    /// by GetPropertyValues.
    /// </summary>
    [Description("Użytkownik organizacji")]
    public class UserInput : IGraphQlInputObject
    {
        /// <summary>
        /// Every property in these classes has the same shape. The JsonConverter attribute makes
        /// Json.NET read and write it through QueryBuilderParameterConverter&lt;string&gt;. The
        /// value sits in the _email field rather than an auto-property, which lets
        /// GetPropertyValues tell an assigned property from an unassigned one.
        /// </summary>
        [Description("Adres email użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Email
        {
            // Returns whatever the last setter stored, cast back from the untyped Value; the
            // getter builds no default parameter of its own.
            get { return (QueryBuilderParameter<string>)_email.Value; }
            // Assigning replaces the whole field, so repeated assignment keeps only the last value
            // and never produces a second entry. Assigning null still stores the literal name
            // "Email", so the property counts as set and is yielded with a null Value.
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }

        [Description("Imię użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FirstName
        {
            get { return (QueryBuilderParameter<string>)_firstName.Value; }
            set { _firstName = new InputPropertyInfo { Name = "FirstName", Value = value }; }
        }

        [Description("Nazwisko użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> LastName
        {
            get { return (QueryBuilderParameter<string>)_lastName.Value; }
            set { _lastName = new InputPropertyInfo { Name = "LastName", Value = value }; }
        }

        [Description("Numer telefonu użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PhoneNumber
        {
            get { return (QueryBuilderParameter<string>)_phoneNumber.Value; }
            set { _phoneNumber = new InputPropertyInfo { Name = "PhoneNumber", Value = value }; }
        }

        /// <summary>
        /// This date is a DateTime? rather than a DateTimeOffset?, so no offset is carried with it.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> CheckedUserDataDate
        {
            get { return (QueryBuilderParameter<DateTime?>)_checkedUserDataDate.Value; }
            set { _checkedUserDataDate = new InputPropertyInfo { Name = "CheckedUserDataDate", Value = value }; }
        }

        /// <summary>
        /// Tenants, Companies and RoleAssignments each wrap a whole collection of further input
        /// objects in a single parameter; the field holds one InputPropertyInfo for the collection,
        /// not one per element.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantInput>>))]
        public QueryBuilderParameter<ICollection<TenantInput>> Tenants
        {
            get { return (QueryBuilderParameter<ICollection<TenantInput>>)_tenants.Value; }
            set { _tenants = new InputPropertyInfo { Name = "Tenants", Value = value }; }
        }

        /// <summary>
        /// The element type here is CreateCompanyRequest rather than an ...Input type like its
        /// neighbours, and the converter's type argument repeats the same ICollection type as the
        /// property.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CreateCompanyRequest>>))]
        public QueryBuilderParameter<ICollection<CreateCompanyRequest>> Companies
        {
            get { return (QueryBuilderParameter<ICollection<CreateCompanyRequest>>)_companies.Value; }
            set { _companies = new InputPropertyInfo { Name = "Companies", Value = value }; }
        }

        [Description("Przypisane role")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleAssignmentInput>>))]
        public QueryBuilderParameter<ICollection<RoleAssignmentInput>> RoleAssignments
        {
            get { return (QueryBuilderParameter<ICollection<RoleAssignmentInput>>)_roleAssignments.Value; }
            set { _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value }; }
        }

        /// <summary>
        /// The property shares its name with the MfaMethod enum. Inside the generic arguments,
        /// MfaMethod? is in a type context, so C# resolves it to the enum type and not to this
        /// property.
        /// </summary>
        [Description("Metoda MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<MfaMethod?>))]
        public QueryBuilderParameter<MfaMethod?> MfaMethod
        {
            get { return (QueryBuilderParameter<MfaMethod?>)_mfaMethod.Value; }
            set { _mfaMethod = new InputPropertyInfo { Name = "MfaMethod", Value = value }; }
        }

        /// <summary>
        /// Stored and reported independently of MfaMethod; changing the method does not touch this
        /// field.
        /// </summary>
        [Description("Numer telefonu dla typu Sms MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> MfaPhoneNumber
        {
            get { return (QueryBuilderParameter<string>)_mfaPhoneNumber.Value; }
            set { _mfaPhoneNumber = new InputPropertyInfo { Name = "MfaPhoneNumber", Value = value }; }
        }

        /// <summary>
        /// Id and the four audit properties below follow the same pattern as the user fields. Like
        /// every other property, they are reported only once they have been assigned.
        /// </summary>
        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
        public QueryBuilderParameter<Guid?> Id
        {
            get { return (QueryBuilderParameter<Guid?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> CreatedAt
        {
            get { return (QueryBuilderParameter<DateTime?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> CreatedBy
        {
            get { return (QueryBuilderParameter<string>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
        public QueryBuilderParameter<DateTime?> ModifiedAt
        {
            get { return (QueryBuilderParameter<DateTime?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ModifiedBy
        {
            get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. It is an iterator, so the fields are read while the
        /// sequence is enumerated, not when the method is called, and assignments made in between
        /// are reflected. Output order is fixed by this if chain, not by assignment order: setting
        /// Id and then Email yields two entries, Email first and Id second.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Every setter writes a non-null literal Name, so any property that has been assigned
            // passes this check, whatever its Value.
            if (_email.Name != null)
            {
                yield return _email;
            }
            if (_firstName.Name != null)
            {
                yield return _firstName;
            }
            if (_lastName.Name != null)
            {
                yield return _lastName;
            }
            if (_phoneNumber.Name != null)
            {
                yield return _phoneNumber;
            }
            if (_checkedUserDataDate.Name != null)
            {
                yield return _checkedUserDataDate;
            }
            // A collection property is yielded as one entry whose Value is the whole parameter;
            // its elements are not expanded here.
            if (_tenants.Name != null)
            {
                yield return _tenants;
            }
            if (_companies.Name != null)
            {
                yield return _companies;
            }
            if (_roleAssignments.Name != null)
            {
                yield return _roleAssignments;
            }
            if (_mfaMethod.Name != null)
            {
                yield return _mfaMethod;
            }
            if (_mfaPhoneNumber.Name != null)
            {
                yield return _mfaPhoneNumber;
            }
            if (_id.Name != null)
            {
                yield return _id;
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
            if (_modifiedBy.Name != null)
            {
                // This is the last check. Adding a property means adding its field, its setter and
                // a check in this chain, or the new property will never be reported.
                yield return _modifiedBy;
            }
        }

        /// <summary>
        /// Backing fields, one per public property. Each is written only by its setter and read by
        /// its getter and by GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _email;
        private InputPropertyInfo _firstName;
        private InputPropertyInfo _lastName;
        private InputPropertyInfo _phoneNumber;
        private InputPropertyInfo _checkedUserDataDate;
        private InputPropertyInfo _tenants;
        private InputPropertyInfo _companies;
        private InputPropertyInfo _roleAssignments;
        private InputPropertyInfo _mfaMethod;
        private InputPropertyInfo _mfaPhoneNumber;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
    }

    /// <summary>
    /// Sort input for applications. Every property is a SortEnumType? parameter, and
    /// GetPropertyValues reports the assigned ones in the fixed order Key, Name, Id, CreatedAt,
    /// CreatedBy, ModifiedAt, ModifiedBy.
    /// </summary>
    [Description("Aplikacja w systemie PDP")]
    public class ApplicationSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// The literal names stored by this class's setters match the property names exactly, so
        /// the reported names equal the C# names.
        /// </summary>
        [Description("Klucz aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Key
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_key.Value; }
            set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
        }

        [Description("Nazwa aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Name
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_name.Value; }
            // Name in the object initializer is InputPropertyInfo.Name, not this class's Name
            // property; the literal "Name" is the field name that gets reported.
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Same filtering as in UserInput. Every property here has the same parameter type, so a
        /// consumer can tell the entries apart only by their stored Name.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_key.Name != null)
            {
                yield return _key;
            }
            if (_name.Name != null)
            {
                yield return _name;
            }
            if (_id.Name != null)
            {
                yield return _id;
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
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }

        /// <summary>
        /// Seven backing fields, matching the seven properties and the seven checks above.
        /// </summary>
        private InputPropertyInfo _key;
        private InputPropertyInfo _name;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
    }

    /// <summary>
    /// Sort input for companies. Most properties are SortEnumType? parameters, but Tenant, Address
    /// and AppStream take nested sort input objects instead. Each nested object is stored as a
    /// single parameter value, like any other property.
    /// </summary>
    [Description("Firma zarządzana przez organizację")]
    public class CompanySortInput : IGraphQlInputObject
    {
        [Description("Nazwa firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Name
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_name.Value; }
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        [Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Identifier
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_identifier.Value; }
            set { _identifier = new InputPropertyInfo { Name = "Identifier", Value = value }; }
        }

        [Description("Typ numeru identyfikacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IdentifierType
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_identifierType.Value; }
            set { _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value }; }
        }

        [Description("Numer VAT UE")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> VatNumberUe
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_vatNumberUe.Value; }
            // The stored name is "VatNumberUE", which differs in case from the property name
            // VatNumberUe; GetPropertyValues reports that literal, not the C# name.
            set { _vatNumberUe = new InputPropertyInfo { Name = "VatNumberUE", Value = value }; }
        }

        /// <summary>
        /// The nested TenantSortInput is stored whole. This class never calls its
        /// GetPropertyValues, so reading its own assigned fields is left to whoever consumes the
        /// reported value.
        /// </summary>
        [Description("Organizacja, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantSortInput>))]
        public QueryBuilderParameter<TenantSortInput> Tenant
        {
            get { return (QueryBuilderParameter<TenantSortInput>)_tenant.Value; }
            set { _tenant = new InputPropertyInfo { Name = "Tenant", Value = value }; }
        }

        /// <summary>
        /// TenantId and Tenant are separate entries, so assigning both reports both, with Tenant
        /// first.
        /// </summary>
        [Description("Id organizacji, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> TenantId
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_tenantId.Value; }
            set { _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value }; }
        }

        [Description("Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IsDemo
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_isDemo.Value; }
            set { _isDemo = new InputPropertyInfo { Name = "IsDemo", Value = value }; }
        }

        [Description("Dane adresowe firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressSortInput>))]
        public QueryBuilderParameter<AddressSortInput> Address
        {
            get { return (QueryBuilderParameter<AddressSortInput>)_address.Value; }
            set { _address = new InputPropertyInfo { Name = "Address", Value = value }; }
        }

        [Description("Czy firma główna w organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IsMainCompany
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_isMainCompany.Value; }
            set { _isMainCompany = new InputPropertyInfo { Name = "IsMainCompany", Value = value }; }
        }

        [Description("To pole niedługo zostanie usunięte")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Nip
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_nip.Value; }
            // The stored name is "NIP", all capitals, while the property is Nip. As with
            // VatNumberUE, the literal is what gets reported.
            set { _nip = new InputPropertyInfo { Name = "NIP", Value = value }; }
        }

        /// <summary>
        /// AppStream is the third nested sort input and is checked right after Nip in
        /// GetPropertyValues.
        /// </summary>
        [Description("AppStream firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamSortInput>))]
        public QueryBuilderParameter<AppStreamSortInput> AppStream
        {
            get { return (QueryBuilderParameter<AppStreamSortInput>)_appStream.Value; }
            set { _appStream = new InputPropertyInfo { Name = "AppStream", Value = value }; }
        }

        [Description("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        [Description("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CreatedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }

        [Description("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }

        [Description("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedBy
        {
            get { return (QueryBuilderParameter<SortEnumType?>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }

        /// <summary>
        /// Sixteen checks in declaration order. For example, assigning ModifiedBy, then Nip, then
        /// Name yields Name, Nip, ModifiedBy.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_name.Name != null)
            {
                yield return _name;
            }
            if (_identifier.Name != null)
            {
                yield return _identifier;
            }
            if (_identifierType.Name != null)
            {
                yield return _identifierType;
            }
            if (_vatNumberUe.Name != null)
            {
                yield return _vatNumberUe;
            }
            // Nested sort objects pass through the same Name check; an assigned Tenant is yielded
            // as one entry whose Value is the TenantSortInput parameter.
            if (_tenant.Name != null)
            {
                yield return _tenant;
            }
            if (_tenantId.Name != null)
            {
                yield return _tenantId;
            }
            if (_isDemo.Name != null)
            {
                yield return _isDemo;
            }
            if (_address.Name != null)
            {
                yield return _address;
            }
            if (_isMainCompany.Name != null)
            {
                yield return _isMainCompany;
            }
            if (_nip.Name != null)
            {
                yield return _nip;
            }
            if (_appStream.Name != null)
            {
                yield return _appStream;
            }
            if (_id.Name != null)
            {
                yield return _id;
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
            if (_modifiedBy.Name != null)
            {
                yield return _modifiedBy;
            }
        }

        /// <summary>
        /// Sixteen backing fields. Their order here has no effect on output, which follows the if
        /// chain in GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _name;
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _identifierType;
        private InputPropertyInfo _vatNumberUe;
        private InputPropertyInfo _tenant;
        private InputPropertyInfo _tenantId;
        private InputPropertyInfo _isDemo;
        private InputPropertyInfo _address;
        private InputPropertyInfo _isMainCompany;
        private InputPropertyInfo _nip;
        private InputPropertyInfo _appStream;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
    }
}
