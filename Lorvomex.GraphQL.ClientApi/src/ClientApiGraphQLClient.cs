/*
 * Defines GraphQL input objects for key/value pairs, tenants, role assignments and app-stream
 * records, and each one sends only the fields a caller has assigned. Every property setter wraps
 * the value and its wire name in an InputPropertyInfo and stores it in a private backing field.
 * The getter casts that stored object back to the property's parameter type. The explicit
 * IGraphQlInputObject.GetPropertyValues implementation walks the backing fields in declaration
 * order and yields only those whose Name was set, so unassigned fields are left out. The types can
 * nest inside each other: TenantInput holds a collection of RoleAssignmentInput, and
 * RoleAssignmentInput can hold a TenantInput.
 */
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
/// <summary>
/// Obiekt kluczy-wartości
/// </summary>
public class KeyValuePairOfStringAndStringInput : IGraphQlInputObject
{
    /// <summary>
    /// Backing slot for Key. It keeps its default until the setter runs, and GetPropertyValues
    /// reads a null Name here as "never assigned".
    /// </summary>
    private InputPropertyInfo _key;
    /// <summary>
    /// Works like _key but is independent of it, so a key can be sent without a value and a value
    /// without a key.
    /// </summary>
    private InputPropertyInfo _value;
    
    /// <summary>
    /// The Key
    /// </summary>
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> Key
    {
        // Casts the stored object back. The setter below is the only writer of this slot and
        // always stores a QueryBuilderParameter<string>, so the cast matches whenever Key was
        // assigned through this property.
        get => (QueryBuilderParameter<System.String>)_key.Value;
        // Each assignment replaces the whole slot, so the last write wins. Assigning null still
        // sets Name to "Key", which marks the field as present, so it is sent with a null value
        // instead of being left out.
        set => _key = new InputPropertyInfo { Name = "Key", Value = value };
    }
    
    /// <summary>
    /// The Value
    /// </summary>
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> Value
    {
        // Works like the Key getter: the cast relies on the setter below being the only writer of
        // _value.
        get => (QueryBuilderParameter<System.String>)_value.Value;
        // The wire name "Value" is the string literal written here and is not taken from the
        // property. Renaming the C# property therefore does not change what is sent.
        set => _value = new InputPropertyInfo { Name = "Value", Value = value };
    }
    
    /// <summary>
    /// Yields the assigned fields lazily, key before value. A new instance with nothing set yields
    /// an empty sequence. Because this is an explicit interface implementation, callers can reach
    /// it only through an IGraphQlInputObject reference.
    /// </summary>
    IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // A null Name is the only sign of an unset field. The stored Value is never inspected, so
        // a field explicitly set to null is still yielded.
        if (_key.Name != null)
            yield return _key;
        // The check is independent of the one above. Setting only Value yields one entry named
        // "Value".
        if (_value.Name != null)
            yield return _value;
    }
}
}
namespace Lorvomex.GraphQL.ClientApi
{
/// <summary>
/// Organizacja
/// </summary>
[Description(@"Organizacja")]
public class TenantInput : IGraphQlInputObject
{
    /// <summary>
    /// Each slot below backs exactly one public property and starts unset. No slot is shared, so
    /// assigning one property never changes whether another is sent.
    /// </summary>
    private InputPropertyInfo _name;
    private InputPropertyInfo _subscriptionNumber;
    /// <summary>
    /// Holds a nullable enum parameter. Assigning null marks the status as present with no value,
    /// which differs from never assigning it.
    /// </summary>
    private InputPropertyInfo _status;
    private InputPropertyInfo _identifier;
    private InputPropertyInfo _identifierType;
    private InputPropertyInfo _vatNumberUe;
    /// <summary>
    /// Collection slots such as this one hold a single parameter for the whole list.
    /// GetPropertyValues yields the list as one entry, not one entry per item.
    /// </summary>
    private InputPropertyInfo _companys;
    private InputPropertyInfo _users;
    private InputPropertyInfo _decisionReason;
    private InputPropertyInfo _decisionDate;
    private InputPropertyInfo _sourceService;
    private InputPropertyInfo _desktopStatus;
    /// <summary>
    /// Holds a nested input object instead of a scalar. It is still yielded as one entry, like the
    /// collection slots.
    /// </summary>
    private InputPropertyInfo _address;
    private InputPropertyInfo _accountOffice;
    private InputPropertyInfo _cloudServiceAvailibilities;
    /// <summary>
    /// Role assignments can themselves carry a TenantInput, so tenants and assignments can be
    /// nested in either direction.
    /// </summary>
    private InputPropertyInfo _roleAssignments;
    private InputPropertyInfo _tenantApplications;
    /// <summary>
    /// The record-metadata slots from here to _modifiedBy follow the same rule as the rest: they
    /// are sent only when the caller assigns them.
    /// </summary>
    private InputPropertyInfo _id;
    private InputPropertyInfo _createdAt;
    private InputPropertyInfo _createdBy;
    private InputPropertyInfo _modifiedAt;
    private InputPropertyInfo _modifiedBy;
    
    /// <summary>
    /// Nazwa organizacji
    /// </summary>
    [Description(@"Nazwa organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> Name
    {
        // Example: after new TenantInput { Name = x }, reading Name returns x, and
        // GetPropertyValues yields exactly one entry, named "Name". Reading a property that was
        // never set returns whatever the default slot's Value holds, after the cast.
        get => (QueryBuilderParameter<System.String>)_name.Value;
        // Only this setter writes _name, and it always pairs it with the literal "Name", which is
        // what the unset check tests.
        set => _name = new InputPropertyInfo { Name = "Name", Value = value };
    }
    
    /// <summary>
    /// Numer subskrypcji
    /// </summary>
    [Description(@"Numer subskrypcji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> SubscriptionNumber
    {
        get => (QueryBuilderParameter<System.String>)_subscriptionNumber.Value;
        // A second assignment overwrites the first; no history of earlier values is kept.
        set => _subscriptionNumber = new InputPropertyInfo { Name = "SubscriptionNumber", Value = value };
    }
    
    /// <summary>
    /// Status organizacji
    /// </summary>
    [Description(@"Status organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<TenantStatus?>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantStatus?> Status
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantStatus?>)_status.Value;
        // Status is sent under the name "Status", and its value is kept as the nullable enum
        // parameter passed in.
        set => _status = new InputPropertyInfo { Name = "Status", Value = value };
    }
    
    /// <summary>
    /// Numer identyfikacji ewidencyjnej/podatkowej
    /// </summary>
    [Description(@"Numer identyfikacji ewidencyjnej/podatkowej")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> Identifier
    {
        get => (QueryBuilderParameter<System.String>)_identifier.Value;
        // Identifier and IdentifierType are separate slots. Either can be sent without the other,
        // and this class does not check that they agree.
        set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
    }
    
    /// <summary>
    /// Typ numeru identyfikacyjnego
    /// </summary>
    [Description(@"Typ numeru identyfikacyjnego")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierType?>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.IdentifierType?> IdentifierType
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.IdentifierType?>)_identifierType.Value;
        set => _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value };
    }
    
    /// <summary>
    /// Numer VAT UE
    /// </summary>
    [Description(@"Numer VAT UE")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> VatNumberUe
    {
        get => (QueryBuilderParameter<System.String>)_vatNumberUe.Value;
        // The wire name is "VatNumberUE", which differs in letter case from the property name
        // VatNumberUe. Any code that matches fields by name must use this string.
        set => _vatNumberUe = new InputPropertyInfo { Name = "VatNumberUE", Value = value };
    }
    
    /// <summary>
    /// Lista firm organizacji
    /// </summary>
    [Description(@"Lista firm organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CreateCompanyRequest>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest>> Companys
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest>>)_companys.Value;
        // Sent under the name "Companys", spelled exactly as written here.
        set => _companys = new InputPropertyInfo { Name = "Companys", Value = value };
    }
    
    /// <summary>
    /// Lista użytkowników organizacji
    /// </summary>
    [Description(@"Lista użytkowników organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<UserInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserInput>> Users
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.UserInput>>)_users.Value;
        // The users collection is stored as one parameter and yielded as a single entry.
        set => _users = new InputPropertyInfo { Name = "Users", Value = value };
    }
    
    /// <summary>
    /// Powód odrzucenia akceptacji organizacji
    /// </summary>
    [Description(@"Powód odrzucenia akceptacji organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> DecisionReason
    {
        get => (QueryBuilderParameter<System.String>)_decisionReason.Value;
        // DecisionReason and DecisionDate are independent slots, so either can be sent alone.
        set => _decisionReason = new InputPropertyInfo { Name = "DecisionReason", Value = value };
    }
    
    /// <summary>
    /// Data odrzucenia akceptacji organizacji
    /// </summary>
    [Description(@"Data odrzucenia akceptacji organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> DecisionDate
    {
        get => (QueryBuilderParameter<System.DateTime?>)_decisionDate.Value;
        // The nullable DateTime parameter lets a null date be sent as an explicit value.
        set => _decisionDate = new InputPropertyInfo { Name = "DecisionDate", Value = value };
    }
    
    /// <summary>
    /// Serwis tworzący organizację
    /// </summary>
    [Description(@"Serwis tworzący organizację")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<SourceServiceEnum?>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.SourceServiceEnum?> SourceService
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.SourceServiceEnum?>)_sourceService.Value;
        // Stored and sent like the other enum fields: present once assigned, even when null.
        set => _sourceService = new InputPropertyInfo { Name = "SourceService", Value = value };
    }
    
    /// <summary>
    /// Status połączenia między aplikacjami
    /// </summary>
    [Description(@"Status połączenia między aplikacjami")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DesktopStatus?>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DesktopStatus?> DesktopStatus
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DesktopStatus?>)_desktopStatus.Value;
        set => _desktopStatus = new InputPropertyInfo { Name = "DesktopStatus", Value = value };
    }
    
    /// <summary>
    /// Dane adresowe organizacji
    /// </summary>
    [Description(@"Dane adresowe organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<AddressInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AddressInput> Address
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AddressInput>)_address.Value;
        // The address parameter is stored as given. Whether its inner fields are expanded depends
        // on whatever consumes this object's sequence.
        set => _address = new InputPropertyInfo { Name = "Address", Value = value };
    }
    
    /// <summary>
    /// Organizacja jest biurem rachunkowym
    /// </summary>
    [Description(@"Organizacja jest biurem rachunkowym")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Boolean?>))]
    public QueryBuilderParameter<System.Boolean?> AccountOffice
    {
        get => (QueryBuilderParameter<System.Boolean?>)_accountOffice.Value;
        // The nullable Boolean gives three states once assigned (true, false or null), and a
        // fourth state, unsent, when never assigned.
        set => _accountOffice = new InputPropertyInfo { Name = "AccountOffice", Value = value };
    }
    
    /// <summary>
    /// Lista aktywnych modułów organizacji
    /// </summary>
    [Description(@"Lista aktywnych modułów organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CloudServiceAvailabilityTenantInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.CloudServiceAvailabilityTenantInput>> CloudServiceAvailibilities
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.CloudServiceAvailabilityTenantInput>>)_cloudServiceAvailibilities.Value;
        // Sent under the name "CloudServiceAvailibilities", spelled exactly as written here, so
        // the server-side field must match this spelling.
        set => _cloudServiceAvailibilities = new InputPropertyInfo { Name = "CloudServiceAvailibilities", Value = value };
    }
    
    /// <summary>
    /// Lista ról przypisanych do firmy
    /// </summary>
    [Description(@"Lista ról przypisanych do firmy")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleAssignmentInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.RoleAssignmentInput>> RoleAssignments
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.RoleAssignmentInput>>)_roleAssignments.Value;
        // This collection may contain RoleAssignmentInput objects that carry their own Tenant.
        set => _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value };
    }
    
    /// <summary>
    /// Aplikacje przypisane do konta
    /// </summary>
    [Description(@"Aplikacje przypisane do konta")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantApplicationInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantApplicationInput>> TenantApplications
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantApplicationInput>>)_tenantApplications.Value;
        // The applications collection is yielded as a single entry when assigned.
        set => _tenantApplications = new InputPropertyInfo { Name = "TenantApplications", Value = value };
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [Description(@"Unikalny Id rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> Id
    {
        get => (QueryBuilderParameter<System.Guid?>)_id.Value;
        // Id is just another optional field. Leaving it unset omits it, while assigning a null
        // Guid? sends it with a null value.
        set => _id = new InputPropertyInfo { Name = "Id", Value = value };
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [Description(@"Data utworzenia rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> CreatedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_createdAt.Value;
        // CreatedAt through ModifiedBy are only stored and sent here; this class never fills them
        // in.
        set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który utworzył rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> CreatedBy
    {
        get => (QueryBuilderParameter<System.String>)_createdBy.Value;
        set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [Description(@"Data modyfikacji rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> ModifiedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_modifiedAt.Value;
        set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> ModifiedBy
    {
        get => (QueryBuilderParameter<System.String>)_modifiedBy.Value;
        set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
    }
    
    /// <summary>
    /// Yields the assigned fields in slot declaration order, from _name through _modifiedBy. With
    /// all 22 slots assigned it yields 22 entries; with none assigned it yields nothing.
    /// </summary>
    IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // Each check is independent. A new property needs its own field, its own setter and its
        // own check here, or it is never sent even after it is assigned.
        if (_name.Name != null)
            yield return _name;
        if (_subscriptionNumber.Name != null)
            yield return _subscriptionNumber;
        if (_status.Name != null)
            yield return _status;
        if (_identifier.Name != null)
            yield return _identifier;
        if (_identifierType.Name != null)
            yield return _identifierType;
        if (_vatNumberUe.Name != null)
            yield return _vatNumberUe;
        // Collections are checked only for assignment, not for emptiness, so an assigned empty
        // list is still yielded.
        if (_companys.Name != null)
            yield return _companys;
        if (_users.Name != null)
            yield return _users;
        if (_decisionReason.Name != null)
            yield return _decisionReason;
        if (_decisionDate.Name != null)
            yield return _decisionDate;
        if (_sourceService.Name != null)
            yield return _sourceService;
        if (_desktopStatus.Name != null)
            yield return _desktopStatus;
        // The nested address is yielded as one entry, like any other slot.
        if (_address.Name != null)
            yield return _address;
        if (_accountOffice.Name != null)
            yield return _accountOffice;
        if (_cloudServiceAvailibilities.Name != null)
            yield return _cloudServiceAvailibilities;
        if (_roleAssignments.Name != null)
            yield return _roleAssignments;
        if (_tenantApplications.Name != null)
            yield return _tenantApplications;
        // The metadata slots come last, so Id is always yielded after every business field that
        // was set.
        if (_id.Name != null)
            yield return _id;
        if (_createdAt.Name != null)
            yield return _createdAt;
        if (_createdBy.Name != null)
            yield return _createdBy;
        if (_modifiedAt.Name != null)
            yield return _modifiedAt;
        // Last check. Once it runs, the iterator ends without yielding anything further.
        if (_modifiedBy.Name != null)
            yield return _modifiedBy;
    }
}
}
namespace Lorvomex.GraphQL.ClientApi
{
/// <summary>
/// Przypisanie roli
/// </summary>
[Description(@"Przypisanie roli")]
public class RoleAssignmentInput : IGraphQlInputObject
{
    /// <summary>
    /// User, tenant and company each have an object slot and an id slot, and role has an id slot
    /// and an object slot. The class sets and sends each slot on its own and never checks that an
    /// object and its id agree.
    /// </summary>
    private InputPropertyInfo _user;
    private InputPropertyInfo _userId;
    private InputPropertyInfo _tenant;
    private InputPropertyInfo _tenantId;
    /// <summary>
    /// The role id slot is declared before the role object slot. As a result, GetPropertyValues
    /// yields RoleId before Role, which is the reverse of the user, tenant and company pairs.
    /// </summary>
    private InputPropertyInfo _roleId;
    private InputPropertyInfo _role;
    /// <summary>
    /// Holds a nested company request parameter, stored and yielded as one entry.
    /// </summary>
    private InputPropertyInfo _company;
    private InputPropertyInfo _companyId;
    private InputPropertyInfo _id;
    private InputPropertyInfo _createdAt;
    private InputPropertyInfo _createdBy;
    private InputPropertyInfo _modifiedAt;
    private InputPropertyInfo _modifiedBy;
    
    /// <summary>
    /// Użytkownik
    /// </summary>
    [Description(@"Użytkownik")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<UserInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UserInput> User
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UserInput>)_user.Value;
        // Assigning User does not touch UserId, so a caller can send the nested user, its id,
        // both, or neither.
        set => _user = new InputPropertyInfo { Name = "User", Value = value };
    }
    
    /// <summary>
    /// Id Użytkownika
    /// </summary>
    [Description(@"Id Użytkownika")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> UserId
    {
        get => (QueryBuilderParameter<System.Guid?>)_userId.Value;
        // Stores the nullable Guid parameter under the wire name "UserId".
        set => _userId = new InputPropertyInfo { Name = "UserId", Value = value };
    }
    
    /// <summary>
    /// Organizacja
    /// </summary>
    [Description(@"Organizacja")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<TenantInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantInput> Tenant
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantInput>)_tenant.Value;
        // Tenant nests a full TenantInput, the reverse of TenantInput.RoleAssignments. Both
        // directions are stored as ordinary parameters.
        set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
    }
    
    /// <summary>
    /// Id organizacji
    /// </summary>
    [Description(@"Id organizacji")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> TenantId
    {
        get => (QueryBuilderParameter<System.Guid?>)_tenantId.Value;
        // Independent of Tenant, so the tenant can be referenced by id alone.
        set => _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
    }
    
    /// <summary>
    /// Id Roli
    /// </summary>
    [Description(@"Id Roli")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> RoleId
    {
        get => (QueryBuilderParameter<System.Guid?>)_roleId.Value;
        // Sent under the name "RoleId". Because its slot comes first, it is yielded before Role.
        set => _roleId = new InputPropertyInfo { Name = "RoleId", Value = value };
    }
    
    /// <summary>
    /// Rola
    /// </summary>
    [Description(@"Rola")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<CreateRoleRequest>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateRoleRequest> Role
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateRoleRequest>)_role.Value;
        // The role object is a CreateRoleRequest parameter, stored and yielded as one entry.
        set => _role = new InputPropertyInfo { Name = "Role", Value = value };
    }
    
    /// <summary>
    /// Obiekt Company
    /// </summary>
    [Description(@"Obiekt Company")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<CreateCompanyRequest>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest> Company
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest>)_company.Value;
        // Company holds a CreateCompanyRequest, the same type used by TenantInput.Companys and
        // AppStreamInput.Company.
        set => _company = new InputPropertyInfo { Name = "Company", Value = value };
    }
    
    /// <summary>
    /// Id firmy
    /// </summary>
    [Description(@"Id firmy")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> CompanyId
    {
        get => (QueryBuilderParameter<System.Guid?>)_companyId.Value;
        // Independent of Company, so either one can be sent alone.
        set => _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [Description(@"Unikalny Id rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> Id
    {
        get => (QueryBuilderParameter<System.Guid?>)_id.Value;
        // Same optional-Id rule as in TenantInput: leaving it unset omits it, and assigning null
        // sends it.
        set => _id = new InputPropertyInfo { Name = "Id", Value = value };
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [Description(@"Data utworzenia rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> CreatedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_createdAt.Value;
        set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który utworzył rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> CreatedBy
    {
        get => (QueryBuilderParameter<System.String>)_createdBy.Value;
        set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [Description(@"Data modyfikacji rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> ModifiedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_modifiedAt.Value;
        set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> ModifiedBy
    {
        get => (QueryBuilderParameter<System.String>)_modifiedBy.Value;
        set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
    }
    
    /// <summary>
    /// Yields up to 13 entries in slot declaration order, from _user through _modifiedBy. A new
    /// instance yields none.
    /// </summary>
    IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // Only a never-assigned slot is skipped; a slot assigned null is still yielded.
        if (_user.Name != null)
            yield return _user;
        if (_userId.Name != null)
            yield return _userId;
        if (_tenant.Name != null)
            yield return _tenant;
        if (_tenantId.Name != null)
            yield return _tenantId;
        if (_roleId.Name != null)
            yield return _roleId;
        // The role object follows its id here because of the order in which the slots are
        // declared.
        if (_role.Name != null)
            yield return _role;
        if (_company.Name != null)
            yield return _company;
        if (_companyId.Name != null)
            yield return _companyId;
        // The metadata checks follow all the relation fields, so metadata is always yielded last.
        if (_id.Name != null)
            yield return _id;
        if (_createdAt.Name != null)
            yield return _createdAt;
        if (_createdBy.Name != null)
            yield return _createdBy;
        if (_modifiedAt.Name != null)
            yield return _modifiedAt;
        // The last check closes the sequence.
        if (_modifiedBy.Name != null)
            yield return _modifiedBy;
    }
}
}
namespace Lorvomex.GraphQL.ClientApi
{
/// <summary>
/// Input for an app-stream record tied to a company. It carries a provisioning status, lists of
/// subscriptions and database backups, and record metadata, and follows the same rule as the other
/// inputs: a field is sent only once it has been assigned.
/// </summary>
public class AppStreamInput : IGraphQlInputObject
{
    /// <summary>
    /// Ten independent slots, each written only by its own setter.
    /// </summary>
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
    /// Unlike the metadata properties further down, the first five properties have no Description
    /// attribute, so reflection over DescriptionAttribute finds nothing for them.
    /// </summary>
    [JsonConverter(typeof(QueryBuilderParameterConverter<CreateCompanyRequest>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest> Company
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.CreateCompanyRequest>)_company.Value;
        // The company object and CompanyId are stored separately, and nothing here keeps them
        // consistent.
        set => _company = new InputPropertyInfo { Name = "Company", Value = value };
    }
    
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> CompanyId
    {
        get => (QueryBuilderParameter<System.Guid?>)_companyId.Value;
        // Sent under the name "CompanyId" whenever it has been assigned, null included.
        set => _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
    }
    
    [JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamProvisioningStatus?>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AppStreamProvisioningStatus?> ProvisioningStatus
    {
        get => (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AppStreamProvisioningStatus?>)_provisioningStatus.Value;
        // Holds a nullable enum parameter. An assigned null is still sent.
        set => _provisioningStatus = new InputPropertyInfo { Name = "ProvisioningStatus", Value = value };
    }
    
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamSubscriptionInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionInput>> AppStreamSubscriptions
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AppStreamSubscriptionInput>>)_appStreamSubscriptions.Value;
        // The whole subscription list is one parameter and is yielded as one entry.
        set => _appStreamSubscriptions = new InputPropertyInfo { Name = "AppStreamSubscriptions", Value = value };
    }
    
    [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamDbBackupInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AppStreamDbBackupInput>> AppStreamDbBackups
    {
        get => (QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AppStreamDbBackupInput>>)_appStreamDbBackups.Value;
        // The backups collection works like the subscriptions: an assigned empty list is still
        // yielded.
        set => _appStreamDbBackups = new InputPropertyInfo { Name = "AppStreamDbBackups", Value = value };
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [Description(@"Unikalny Id rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
    public QueryBuilderParameter<System.Guid?> Id
    {
        get => (QueryBuilderParameter<System.Guid?>)_id.Value;
        // Same optional-Id rule as the other inputs in this namespace.
        set => _id = new InputPropertyInfo { Name = "Id", Value = value };
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [Description(@"Data utworzenia rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> CreatedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_createdAt.Value;
        // The metadata setters only store what the caller gives them.
        set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który utworzył rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> CreatedBy
    {
        get => (QueryBuilderParameter<System.String>)_createdBy.Value;
        set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [Description(@"Data modyfikacji rekordu")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
    public QueryBuilderParameter<System.DateTime?> ModifiedAt
    {
        get => (QueryBuilderParameter<System.DateTime?>)_modifiedAt.Value;
        set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [JsonConverter(typeof(QueryBuilderParameterConverter<String>))]
    public QueryBuilderParameter<System.String> ModifiedBy
    {
        get => (QueryBuilderParameter<System.String>)_modifiedBy.Value;
        set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
    }
    
    /// <summary>
    /// Yields up to 10 entries: the company fields first, then status, the two lists, and the
    /// metadata last. A fresh instance yields an empty sequence.
    /// </summary>
    IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // The unset check relies on _company.Name staying null until the Company setter runs.
        if (_company.Name != null)
            yield return _company;
        if (_companyId.Name != null)
            yield return _companyId;
        if (_provisioningStatus.Name != null)
            yield return _provisioningStatus;
        if (_appStreamSubscriptions.Name != null)
            yield return _appStreamSubscriptions;
        // The backups entry is yielded as a single item regardless of how many backups the list
        // holds.
        if (_appStreamDbBackups.Name != null)
            yield return _appStreamDbBackups;
        if (_id.Name != null)
            yield return _id;
        if (_createdAt.Name != null)
            yield return _createdAt;
        if (_createdBy.Name != null)
            yield return _createdBy;
        if (_modifiedAt.Name != null)
            yield return _modifiedAt;
        // Final check; the iterator then completes.
        if (_modifiedBy.Name != null)
            yield return _modifiedBy;
    }
}
}
