/*
 * Builds a GraphQL filter argument for querying companies, where each of 21 optional criteria is
 * held in its own InputPropertyInfo slot. A slot whose Name is null counts as unset. A property
 * setter fills the slot with the field name the server expects and the caller's value.
 * GetPropertyValues then yields only the filled slots, in a fixed order, for whatever code turns
 * the object into a query argument. And and Or take collections of this same type, so criteria can
 * be nested into boolean trees. Properties can be set in any order, but a slot cannot be cleared
 * once it is set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Firma zarządzana przez organizację
    /// </summary>
    /// <remarks>
    /// Firma zarządzana przez organizację
    /// </remarks>
    [System.ComponentModel.Description(@"Firma zarządzana przez organizację")]
    public class CompanyFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// A null Name is the only marker for "not set". The getter then returns null, because a
        /// null Value casts to a null reference, and GetPropertyValues skips the slot.
        /// </summary>
        private InputPropertyInfo _and = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Newtonsoft.Json uses this converter when the property itself is serialized. The element
        /// type is CompanyFilterInput again, so one filter can contain a list of sub-filters that
        /// must all match.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyFilterInput>> And
        {
            // This cast only works because the setter is the one place that writes Value, and it
            // always stores this exact parameter type. Before any set, it returns null.
            get => (QueryBuilderParameter<ICollection<CompanyFilterInput>>) _and.Value;
            // The setter replaces the whole slot instead of changing it, and the wire name is
            // lowercase "and", unlike the PascalCase names of the data fields. Assigning null
            // still gives a non-null Name, so the slot is yielded with a null Value rather than
            // being left out.
            set => _and = new InputPropertyInfo { Name = "and", Value = value};
        }

        private InputPropertyInfo _or = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Same nesting as And, but the list is combined under the wire name "or".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyFilterInput>> Or
        {
            get => (QueryBuilderParameter<ICollection<CompanyFilterInput>>) _or.Value;
            // Like And, this marks the slot as present even when the value is null, and nothing in
            // this class can set it back to unset.
            set => _or = new InputPropertyInfo { Name = "or", Value = value};
        }

        private InputPropertyInfo _name = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Nazwa firmy
        /// </summary>
        /// <remarks>
        /// Nazwa firmy
        /// </remarks>
        [System.ComponentModel.Description(@"Nazwa firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _name.Value;
            // The wire name is written out by hand, so renaming the C# property leaves the name
            // sent to the server unchanged. The two must be kept in step by hand.
            set => _name = new InputPropertyInfo { Name = "Name", Value = value};
        }

        private InputPropertyInfo _identifier = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej
        /// </summary>
        /// <remarks>
        /// Numer identyfikacji ewidencyjnej/podatkowej
        /// </remarks>
        [System.ComponentModel.Description(@"Numer identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Identifier
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _identifier.Value;
            // The value is a string operation filter, not a plain string. The actual comparison
            // (equality, contains and so on) is chosen inside StringOperationFilterInput.
            set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value};
        }

        private InputPropertyInfo _identifierType = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Typ numeru identyfikacyjnego
        /// </summary>
        /// <remarks>
        /// Typ numeru identyfikacyjnego
        /// </remarks>
        [System.ComponentModel.Description(@"Typ numeru identyfikacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierTypeOperationFilterInput>))]
        public QueryBuilderParameter<IdentifierTypeOperationFilterInput> IdentifierType
        {
            get => (QueryBuilderParameter<IdentifierTypeOperationFilterInput>) _identifierType.Value;
            // IdentifierType uses its own operation filter type, not the string filter used by
            // Identifier.
            set => _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value};
        }

        private InputPropertyInfo _vatNumberUe = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Numer VAT UE
        /// </summary>
        /// <remarks>
        /// Numer VAT UE
        /// </remarks>
        [System.ComponentModel.Description(@"Numer VAT UE")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> VatNumberUe
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _vatNumberUe.Value;
            // The wire name "VatNumberUE" differs in casing from the property name VatNumberUe.
            // Serialization relies on this string, not on the C# name.
            set => _vatNumberUe = new InputPropertyInfo { Name = "VatNumberUE", Value = value};
        }

        private InputPropertyInfo _tenant = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Organizacja, do której należy firma
        /// </summary>
        /// <remarks>
        /// Organizacja, do której należy firma
        /// </remarks>
        [System.ComponentModel.Description(@"Organizacja, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
        public QueryBuilderParameter<TenantFilterInput> Tenant
        {
            get => (QueryBuilderParameter<TenantFilterInput>) _tenant.Value;
            // The value is a full TenantFilterInput, so a company can be matched through
            // conditions on its tenant's own fields. That filter is itself another
            // IGraphQlInputObject.
            set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value};
        }

        private InputPropertyInfo _tenantId = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Id organizacji, do której należy firma
        /// </summary>
        /// <remarks>
        /// Id organizacji, do której należy firma
        /// </remarks>
        [System.ComponentModel.Description(@"Id organizacji, do której należy firma")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> TenantId
        {
            get => (QueryBuilderParameter<UuidOperationFilterInput>) _tenantId.Value;
            // TenantId matches the tenant key directly with a UUID operation filter. Tenant, by
            // contrast, filters through the related object, and both may be set at once.
            set => _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value};
        }

        private InputPropertyInfo _roleAssignments = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Lista ról przypisanych do firmy
        /// </summary>
        /// <remarks>
        /// Lista ról przypisanych do firmy
        /// </remarks>
        [System.ComponentModel.Description(@"Lista ról przypisanych do firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleAssignmentFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentFilterInput> RoleAssignments
        {
            get => (QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentFilterInput>) _roleAssignments.Value;
            // This takes a list filter over role assignments, not a single role filter, so the
            // list type decides how element matches are combined.
            set => _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value};
        }

        private InputPropertyInfo _isDemo = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)
        /// </summary>
        /// <remarks>
        /// Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)
        /// </remarks>
        [System.ComponentModel.Description(@"Określa czy firma działa w trybie Demo (połączenie z https://ksef-demo.mf.gov.pl/)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDemo
        {
            get => (QueryBuilderParameter<BooleanOperationFilterInput>) _isDemo.Value;
            // A boolean operation filter, so the caller chooses the comparison instead of passing
            // a bare bool.
            set => _isDemo = new InputPropertyInfo { Name = "IsDemo", Value = value};
        }

        private InputPropertyInfo _address = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Dane adresowe firmy
        /// </summary>
        /// <remarks>
        /// Dane adresowe firmy
        /// </remarks>
        [System.ComponentModel.Description(@"Dane adresowe firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressFilterInput>))]
        public QueryBuilderParameter<AddressFilterInput> Address
        {
            get => (QueryBuilderParameter<AddressFilterInput>) _address.Value;
            // Address filtering goes through a nested AddressFilterInput, just as Tenant does.
            set => _address = new InputPropertyInfo { Name = "Address", Value = value};
        }

        private InputPropertyInfo _isMainCompany = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Czy firma główna w organizacji
        /// </summary>
        /// <remarks>
        /// Czy firma główna w organizacji
        /// </remarks>
        [System.ComponentModel.Description(@"Czy firma główna w organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsMainCompany
        {
            get => (QueryBuilderParameter<BooleanOperationFilterInput>) _isMainCompany.Value;
            // Same boolean operation filter type as IsDemo, so both are built the same way.
            set => _isMainCompany = new InputPropertyInfo { Name = "IsMainCompany", Value = value};
        }

        private InputPropertyInfo _nip = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// To pole niedługo zostanie usunięte
        /// </summary>
        /// <remarks>
        /// To pole niedługo zostanie usunięte
        /// </remarks>
        [System.ComponentModel.Description(@"To pole niedługo zostanie usunięte")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Nip
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _nip.Value;
            // The wire name is the all-caps "NIP", while the property is spelled Nip.
            set => _nip = new InputPropertyInfo { Name = "NIP", Value = value};
        }

        private InputPropertyInfo _cloudServiceAvailibilities = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Lista aktywnych modułów firmy
        /// </summary>
        /// <remarks>
        /// Lista aktywnych modułów firmy
        /// </remarks>
        [System.ComponentModel.Description(@"Lista aktywnych modułów firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCloudServiceAvailabilityCompanyFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCloudServiceAvailabilityCompanyFilterInput> CloudServiceAvailibilities
        {
            get => (QueryBuilderParameter<ListFilterInputTypeOfCloudServiceAvailabilityCompanyFilterInput>) _cloudServiceAvailibilities.Value;
            // The wire name repeats the property's spelling "Availibilities" exactly. Correcting
            // the spelling on only one side would change what is sent.
            set => _cloudServiceAvailibilities = new InputPropertyInfo { Name = "CloudServiceAvailibilities", Value = value};
        }

        private InputPropertyInfo _appStream = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// AppStream firmy
        /// </summary>
        /// <remarks>
        /// AppStream firmy
        /// </remarks>
        [System.ComponentModel.Description(@"AppStream firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamFilterInput>))]
        public QueryBuilderParameter<AppStreamFilterInput> AppStream
        {
            get => (QueryBuilderParameter<AppStreamFilterInput>) _appStream.Value;
            // AppStream filters through a single nested AppStreamFilterInput, not a list filter.
            set => _appStream = new InputPropertyInfo { Name = "AppStream", Value = value};
        }

        private InputPropertyInfo _users = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Lista użytkowników firmie
        /// </summary>
        /// <remarks>
        /// Lista użytkowników firmie
        /// </remarks>
        [System.ComponentModel.Description(@"Lista użytkowników firmie")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfUserFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfUserFilterInput> Users
        {
            get => (QueryBuilderParameter<ListFilterInputTypeOfUserFilterInput>) _users.Value;
            // A list filter over users, handled the same way as RoleAssignments and
            // CloudServiceAvailibilities.
            set => _users = new InputPropertyInfo { Name = "Users", Value = value};
        }

        private InputPropertyInfo _id = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        /// <remarks>
        /// Unikalny Id rekordu
        /// </remarks>
        [System.ComponentModel.Description(@"Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get => (QueryBuilderParameter<UuidOperationFilterInput>) _id.Value;
            // Matches the record key with a UUID operation filter, the same filter type that
            // TenantId uses.
            set => _id = new InputPropertyInfo { Name = "Id", Value = value};
        }

        private InputPropertyInfo _createdAt = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        /// <remarks>
        /// Data utworzenia rekordu
        /// </remarks>
        [System.ComponentModel.Description(@"Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>) _createdAt.Value;
            // CreatedAt and ModifiedAt both use DateTimeOperationFilterInput, so range conditions
            // are expressed inside that object.
            set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value};
        }

        private InputPropertyInfo _createdBy = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        /// <remarks>
        /// E-mail użytkownika, który utworzył rekord
        /// </remarks>
        [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _createdBy.Value;
            // CreatedBy and ModifiedBy are string operation filters, like Name.
            set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value};
        }

        private InputPropertyInfo _modifiedAt = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        /// <remarks>
        /// Data modyfikacji rekordu
        /// </remarks>
        [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>) _modifiedAt.Value;
            set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value};
        }

        private InputPropertyInfo _modifiedBy = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        /// <remarks>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </remarks>
        [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _modifiedBy.Value;
            set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value};
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IGraphQlInputObject reference. It is an iterator, so the fields are read when the result
        /// is enumerated, not when the method is called. A property set between the call and the
        /// enumeration is therefore included. With no properties set, the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The yield order follows the order the fields are declared in, not the order the
            // properties were set. For example, setting IsDemo and then Name yields "Name" first
            // and "IsDemo" second: two items.
            if (_and.Name != null)
                yield return _and;
            if (_or.Name != null)
                yield return _or;
            if (_name.Name != null)
                yield return _name;
            if (_identifier.Name != null)
                yield return _identifier;
            if (_identifierType.Name != null)
                yield return _identifierType;
            if (_vatNumberUe.Name != null)
                yield return _vatNumberUe;
            if (_tenant.Name != null)
                yield return _tenant;
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_roleAssignments.Name != null)
                yield return _roleAssignments;
            if (_isDemo.Name != null)
                yield return _isDemo;
            if (_address.Name != null)
                yield return _address;
            if (_isMainCompany.Name != null)
                yield return _isMainCompany;
            if (_nip.Name != null)
                yield return _nip;
            if (_cloudServiceAvailibilities.Name != null)
                yield return _cloudServiceAvailibilities;
            if (_appStream.Name != null)
                yield return _appStream;
            if (_users.Name != null)
                yield return _users;
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            // ModifiedBy is the last of the 21 slots. A new property must also get a check here,
            // or its value will be stored but never yielded.
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
}
