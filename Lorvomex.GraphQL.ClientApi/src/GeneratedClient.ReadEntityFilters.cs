/*
 * Builds GraphQL filter arguments as typed objects. Each class mirrors one filter input, and each
 * property setter stores the GraphQL field name together with the value in a private
 * InputPropertyInfo field. When a query is built, IGraphQlInputObject.GetPropertyValues walks
 * those fields in declaration order and yields only the ones whose setter has run, so unset
 * criteria never appear in the request. And and Or accept collections of the same filter type, so
 * filters can nest to any depth. The list filter classes wrap one element filter under all, none
 * and some. Every property value is a QueryBuilderParameter wrapper, serialized through the
 * JsonConverter named on it.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi {
/// <summary>
/// Filter over role assignments. It combines criteria on the linked user, tenant, role and company
/// objects with criteria on their id columns and on the audit fields. The Description attributes
/// only attach metadata text and play no part in which fields GetPropertyValues emits.
/// </summary>
[System.ComponentModel.Description(@"Przypisanie roli")]
public class RoleAssignmentFilterInput : IGraphQlInputObject
{
    /// <summary>
    /// Holds the key and value of the And criterion. Until the setter runs, the field keeps its
    /// default, and a null Name is how GetPropertyValues recognises it as unset.
    /// </summary>
    private InputPropertyInfo _and;

    /// <summary>
    /// Newtonsoft.Json serializes this property through the named converter instead of its default
    /// handling. The converter's type argument repeats the property type exactly, collection
    /// included, and must change together with it.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>> And {
        get
        {
            // Returns the stored Value cast back to the property type. Only the setter writes this
            // field, and it stores a value of this same type, so the cast matches.
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>>)_and.Value;
        }
        set
        {
            // The lowercase key is the GraphQL argument name and is sent exactly as written.
            // Assigning null still records the name, so a null assignment marks the criterion as
            // set and it will be emitted.
            _and = new InputPropertyInfo { Name = "and", Value = value };
        }
    }

    private InputPropertyInfo _or;

    /// <summary>
    /// Or mirrors And with the key or. Both may be set on the same filter, and GetPropertyValues
    /// then yields and before or.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>> Or {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleAssignmentFilterInput>>)_or.Value;
        }
        set
        {
            _or = new InputPropertyInfo { Name = "or", Value = value };
        }
    }

    private InputPropertyInfo _user;

    [System.ComponentModel.Description(@"Użytkownik")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UserFilterInput>))]
    public QueryBuilderParameter<UserFilterInput> User {
        get
        {
            return (QueryBuilderParameter<UserFilterInput>)_user.Value;
        }
        set
        {
            // This key is in PascalCase, unlike and and or, because each string must equal the
            // schema field name exactly; changing the case changes the argument that is sent.
            _user = new InputPropertyInfo { Name = "User", Value = value };
        }
    }

    private InputPropertyInfo _userId;

    [System.ComponentModel.Description(@"Id Użytkownika")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> UserId {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_userId.Value;
        }
        set
        {
            _userId = new InputPropertyInfo { Name = "UserId", Value = value };
        }
    }

    private InputPropertyInfo _tenant;

    [System.ComponentModel.Description(@"Organizacja")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
    public QueryBuilderParameter<TenantFilterInput> Tenant {
        get
        {
            return (QueryBuilderParameter<TenantFilterInput>)_tenant.Value;
        }
        set
        {
            // Every setter replaces the whole InputPropertyInfo, so a second assignment overwrites
            // the first value rather than adding to it.
            _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
        }
    }

    private InputPropertyInfo _tenantId;

    [System.ComponentModel.Description(@"Id organizacji")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> TenantId {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_tenantId.Value;
        }
        set
        {
            _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
        }
    }

    private InputPropertyInfo _roleId;

    [System.ComponentModel.Description(@"Id Roli")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> RoleId {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_roleId.Value;
        }
        set
        {
            _roleId = new InputPropertyInfo { Name = "RoleId", Value = value };
        }
    }

    private InputPropertyInfo _role;

    [System.ComponentModel.Description(@"Rola")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<RoleFilterInput>))]
    public QueryBuilderParameter<RoleFilterInput> Role {
        get
        {
            return (QueryBuilderParameter<RoleFilterInput>)_role.Value;
        }
        set
        {
            _role = new InputPropertyInfo { Name = "Role", Value = value };
        }
    }

    private InputPropertyInfo _company;

    [System.ComponentModel.Description(@"Obiekt Company")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
    public QueryBuilderParameter<CompanyFilterInput> Company {
        get
        {
            return (QueryBuilderParameter<CompanyFilterInput>)_company.Value;
        }
        set
        {
            _company = new InputPropertyInfo { Name = "Company", Value = value };
        }
    }

    private InputPropertyInfo _companyId;

    [System.ComponentModel.Description(@"Id firmy")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> CompanyId {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value;
        }
        set
        {
            _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
        }
    }

    private InputPropertyInfo _id;

    [System.ComponentModel.Description(@"Unikalny Id rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> Id {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
        }
        set
        {
            _id = new InputPropertyInfo { Name = "Id", Value = value };
        }
    }

    private InputPropertyInfo _createdAt;

    /// <summary>
    /// CreatedAt and ModifiedAt use DateTimeOperationFilterInput, while CreatedBy and ModifiedBy
    /// use StringOperationFilterInput; the audit fields are repeated with the same types in the
    /// other entity filters here.
    /// </summary>
    [System.ComponentModel.Description(@"Data utworzenia rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
        }
        set
        {
            _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
        }
    }

    private InputPropertyInfo _createdBy;

    [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> CreatedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
        }
        set
        {
            _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
        }
    }

    private InputPropertyInfo _modifiedAt;

    [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
        }
        set
        {
            _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
        }
    }

    private InputPropertyInfo _modifiedBy;

    [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
        }
        set
        {
            _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
        }
    }

    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IGraphQlInputObject reference. It
    /// is an iterator: nothing is read until the caller enumerates, and each enumeration reads the
    /// fields again, so setters called in between change the output. With no setter called it
    /// yields nothing; with UserId and CreatedAt set, it yields those two, UserId first.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // Testing Name rather than Value is what lets a criterion explicitly set to null still be
        // sent.
        if (_and.Name != null)
        {
            yield return _and;
        }

        if (_or.Name != null)
        {
            yield return _or;
        }

        if (_user.Name != null)
        {
            yield return _user;
        }

        if (_userId.Name != null)
        {
            yield return _userId;
        }

        if (_tenant.Name != null)
        {
            yield return _tenant;
        }

        if (_tenantId.Name != null)
        {
            yield return _tenantId;
        }

        if (_roleId.Name != null)
        {
            yield return _roleId;
        }

        if (_role.Name != null)
        {
            yield return _role;
        }

        if (_company.Name != null)
        {
            yield return _company;
        }

        if (_companyId.Name != null)
        {
            yield return _companyId;
        }

        // The checks follow the field declarations one by one. A property added to the class needs
        // its own check here; otherwise it can be set but is never sent.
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
            // This is the last of fifteen checks, so at most fifteen entries come out per
            // enumeration.
            yield return _modifiedBy;
        }

    }
}

/// <summary>
/// Filter over per-tenant cloud service availability records. It covers the tenant relation and its
/// id, the module type, the trial flag and the shared audit fields. Its relation fields carry no
/// Description attributes, which changes nothing in what is sent.
/// </summary>
public class CloudServiceAvailabilityTenantFilterInput : IGraphQlInputObject
{
    private InputPropertyInfo _and;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>> And {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>>)_and.Value;
        }
        set
        {
            // This sets the same lowercase key as in the other classes, so a nested filter
            // produces the same and argument at every level.
            _and = new InputPropertyInfo { Name = "and", Value = value };
        }
    }

    private InputPropertyInfo _or;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>> Or {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<CloudServiceAvailabilityTenantFilterInput>>)_or.Value;
        }
        set
        {
            _or = new InputPropertyInfo { Name = "or", Value = value };
        }
    }

    private InputPropertyInfo _tenant;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
    public QueryBuilderParameter<TenantFilterInput> Tenant {
        get
        {
            return (QueryBuilderParameter<TenantFilterInput>)_tenant.Value;
        }
        set
        {
            _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
        }
    }

    private InputPropertyInfo _tenantId;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> TenantId {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_tenantId.Value;
        }
        set
        {
            _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
        }
    }

    private InputPropertyInfo _cloudModuleType;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> CloudModuleType {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_cloudModuleType.Value;
        }
        set
        {
            _cloudModuleType = new InputPropertyInfo { Name = "CloudModuleType", Value = value };
        }
    }

    private InputPropertyInfo _isTrial;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
    public QueryBuilderParameter<BooleanOperationFilterInput> IsTrial {
        get
        {
            return (QueryBuilderParameter<BooleanOperationFilterInput>)_isTrial.Value;
        }
        set
        {
            _isTrial = new InputPropertyInfo { Name = "IsTrial", Value = value };
        }
    }

    private InputPropertyInfo _id;

    [System.ComponentModel.Description(@"Unikalny Id rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> Id {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
        }
        set
        {
            _id = new InputPropertyInfo { Name = "Id", Value = value };
        }
    }

    private InputPropertyInfo _createdAt;

    [System.ComponentModel.Description(@"Data utworzenia rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
        }
        set
        {
            _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
        }
    }

    private InputPropertyInfo _createdBy;

    [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> CreatedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
        }
        set
        {
            _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
        }
    }

    private InputPropertyInfo _modifiedAt;

    [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
        }
        set
        {
            _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
        }
    }

    private InputPropertyInfo _modifiedBy;

    [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
        }
        set
        {
            _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
        }
    }

    /// <summary>
    /// Eleven checks, one per field, yield the set criteria in declaration order. Setting
    /// CloudModuleType and IsTrial yields exactly those two, CloudModuleType first.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if (_and.Name != null)
        {
            yield return _and;
        }

        if (_or.Name != null)
        {
            yield return _or;
        }

        if (_tenant.Name != null)
        {
            yield return _tenant;
        }

        if (_tenantId.Name != null)
        {
            yield return _tenantId;
        }

        if (_cloudModuleType.Name != null)
        {
            yield return _cloudModuleType;
        }

        // Reached only after the checks above, so IsTrial always comes after CloudModuleType when
        // both are set.
        if (_isTrial.Name != null)
        {
            yield return _isTrial;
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
}

/// <summary>
/// Filter over roles by name, system type and business name, plus the id and the audit fields. It
/// has ten optional criteria, and none of its properties carries a Description attribute.
/// </summary>
public class RoleReadEntityFilterInput : IGraphQlInputObject
{
    private InputPropertyInfo _and;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>> And {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>>)_and.Value;
        }
        set
        {
            _and = new InputPropertyInfo { Name = "and", Value = value };
        }
    }

    private InputPropertyInfo _or;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>> Or {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<RoleReadEntityFilterInput>>)_or.Value;
        }
        set
        {
            _or = new InputPropertyInfo { Name = "or", Value = value };
        }
    }

    /// <summary>
    /// The field _name stores an InputPropertyInfo whose own Name member holds the key Name. The
    /// property called Name and the InputPropertyInfo.Name member are different things that share a
    /// word.
    /// </summary>
    private InputPropertyInfo _name;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> Name {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
        }
        set
        {
            _name = new InputPropertyInfo { Name = "Name", Value = value };
        }
    }

    private InputPropertyInfo _systemType;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> SystemType {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_systemType.Value;
        }
        set
        {
            _systemType = new InputPropertyInfo { Name = "SystemType", Value = value };
        }
    }

    private InputPropertyInfo _businessName;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> BusinessName {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_businessName.Value;
        }
        set
        {
            _businessName = new InputPropertyInfo { Name = "BusinessName", Value = value };
        }
    }

    private InputPropertyInfo _id;

    /// <summary>
    /// The id is compared through UuidOperationFilterInput, the same type the other entity filters
    /// here use for their keys.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
    public QueryBuilderParameter<UuidOperationFilterInput> Id {
        get
        {
            return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
        }
        set
        {
            _id = new InputPropertyInfo { Name = "Id", Value = value };
        }
    }

    private InputPropertyInfo _createdAt;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
        }
        set
        {
            _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
        }
    }

    private InputPropertyInfo _createdBy;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> CreatedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
        }
        set
        {
            _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
        }
    }

    private InputPropertyInfo _modifiedAt;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt {
        get
        {
            return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
        }
        set
        {
            _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
        }
    }

    private InputPropertyInfo _modifiedBy;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
        }
        set
        {
            _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
        }
    }

    /// <summary>
    /// Ten checks in declaration order. For example, with Name and ModifiedBy set, it yields Name
    /// and then ModifiedBy, and the other eight checks yield nothing.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if (_and.Name != null)
        {
            yield return _and;
        }

        if (_or.Name != null)
        {
            yield return _or;
        }

        // _name.Name reads the stored key, not the filter value, so this only asks whether the
        // Name setter ran.
        if (_name.Name != null)
        {
            yield return _name;
        }

        if (_systemType.Name != null)
        {
            yield return _systemType;
        }

        if (_businessName.Name != null)
        {
            yield return _businessName;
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
}

/// <summary>
/// Filter over a list of companies. All, None and Some each take one CompanyReadEntityFilterInput
/// that is applied to the list's elements, and Any takes a nullable bool. This class has no And or
/// Or members of its own.
/// </summary>
public class ListFilterInputTypeOfCompanyReadEntityFilterInput : IGraphQlInputObject
{
    private InputPropertyInfo _all;

    /// <summary>
    /// All, None and Some each hold a single element filter rather than a collection, so each sends
    /// one nested object.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyReadEntityFilterInput>))]
    public QueryBuilderParameter<CompanyReadEntityFilterInput> All {
        get
        {
            return (QueryBuilderParameter<CompanyReadEntityFilterInput>)_all.Value;
        }
        set
        {
            // These keys are lowercase, like and and or in the entity filters, and are sent as
            // written.
            _all = new InputPropertyInfo { Name = "all", Value = value };
        }
    }

    private InputPropertyInfo _none;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyReadEntityFilterInput>))]
    public QueryBuilderParameter<CompanyReadEntityFilterInput> None {
        get
        {
            return (QueryBuilderParameter<CompanyReadEntityFilterInput>)_none.Value;
        }
        set
        {
            _none = new InputPropertyInfo { Name = "none", Value = value };
        }
    }

    private InputPropertyInfo _some;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyReadEntityFilterInput>))]
    public QueryBuilderParameter<CompanyReadEntityFilterInput> Some {
        get
        {
            return (QueryBuilderParameter<CompanyReadEntityFilterInput>)_some.Value;
        }
        set
        {
            _some = new InputPropertyInfo { Name = "some", Value = value };
        }
    }

    private InputPropertyInfo _any;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
    public QueryBuilderParameter<System.Nullable<bool>> Any {
        get
        {
            return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value;
        }
        set
        {
            _any = new InputPropertyInfo { Name = "any", Value = value };
        }
    }

    /// <summary>
    /// Four checks yield up to four entries, in the order all, none, some, any. With Some and Any
    /// set, it yields some and then any.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if (_all.Name != null)
        {
            yield return _all;
        }

        if (_none.Name != null)
        {
            yield return _none;
        }

        if (_some.Name != null)
        {
            yield return _some;
        }

        if (_any.Name != null)
        {
            yield return _any;
        }

    }
}

/// <summary>
/// Same shape as the company list filter, but the element filter is UserReadEntityFilterInput. The
/// keys and the order of the checks are identical.
/// </summary>
public class ListFilterInputTypeOfUserReadEntityFilterInput : IGraphQlInputObject
{
    private InputPropertyInfo _all;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UserReadEntityFilterInput>))]
    public QueryBuilderParameter<UserReadEntityFilterInput> All {
        get
        {
            return (QueryBuilderParameter<UserReadEntityFilterInput>)_all.Value;
        }
        set
        {
            _all = new InputPropertyInfo { Name = "all", Value = value };
        }
    }

    private InputPropertyInfo _none;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UserReadEntityFilterInput>))]
    public QueryBuilderParameter<UserReadEntityFilterInput> None {
        get
        {
            return (QueryBuilderParameter<UserReadEntityFilterInput>)_none.Value;
        }
        set
        {
            _none = new InputPropertyInfo { Name = "none", Value = value };
        }
    }

    private InputPropertyInfo _some;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UserReadEntityFilterInput>))]
    public QueryBuilderParameter<UserReadEntityFilterInput> Some {
        get
        {
            return (QueryBuilderParameter<UserReadEntityFilterInput>)_some.Value;
        }
        set
        {
            _some = new InputPropertyInfo { Name = "some", Value = value };
        }
    }

    private InputPropertyInfo _any;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
    public QueryBuilderParameter<System.Nullable<bool>> Any {
        get
        {
            return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value;
        }
        set
        {
            _any = new InputPropertyInfo { Name = "any", Value = value };
        }
    }

    /// <summary>
    /// Yields only the criteria whose setter has run; a fresh instance yields nothing at all.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if (_all.Name != null)
        {
            yield return _all;
        }

        if (_none.Name != null)
        {
            yield return _none;
        }

        if (_some.Name != null)
        {
            yield return _some;
        }

        if (_any.Name != null)
        {
            yield return _any;
        }

    }
}

/// <summary>
/// Filter over addresses. Every field except And and Or is a text comparison, and there is no id or
/// audit field, so there are seven criteria in all.
/// </summary>
public class AddressReadEntityFilterInput : IGraphQlInputObject
{
    private InputPropertyInfo _and;

    /// <summary>
    /// And and Or take collections of AddressReadEntityFilterInput, so address conditions can be
    /// grouped and nested in the same way as the entity filters above.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>> And {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>>)_and.Value;
        }
        set
        {
            _and = new InputPropertyInfo { Name = "and", Value = value };
        }
    }

    private InputPropertyInfo _or;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>>))]
    public QueryBuilderParameter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>> Or {
        get
        {
            return (QueryBuilderParameter<System.Collections.Generic.ICollection<AddressReadEntityFilterInput>>)_or.Value;
        }
        set
        {
            _or = new InputPropertyInfo { Name = "or", Value = value };
        }
    }

    private InputPropertyInfo _addressLine;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> AddressLine {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_addressLine.Value;
        }
        set
        {
            _addressLine = new InputPropertyInfo { Name = "AddressLine", Value = value };
        }
    }

    private InputPropertyInfo _zipCode;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> ZipCode {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_zipCode.Value;
        }
        set
        {
            _zipCode = new InputPropertyInfo { Name = "ZipCode", Value = value };
        }
    }

    private InputPropertyInfo _city;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> City {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_city.Value;
        }
        set
        {
            _city = new InputPropertyInfo { Name = "City", Value = value };
        }
    }

    private InputPropertyInfo _state;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> State {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_state.Value;
        }
        set
        {
            _state = new InputPropertyInfo { Name = "State", Value = value };
        }
    }

    private InputPropertyInfo _country;

    [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
    public QueryBuilderParameter<StringOperationFilterInput> Country {
        get
        {
            return (QueryBuilderParameter<StringOperationFilterInput>)_country.Value;
        }
        set
        {
            _country = new InputPropertyInfo { Name = "Country", Value = value };
        }
    }

    /// <summary>
    /// Seven checks in declaration order. With City and Country set, it yields City and then
    /// Country.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if (_and.Name != null)
        {
            yield return _and;
        }

        if (_or.Name != null)
        {
            yield return _or;
        }

        if (_addressLine.Name != null)
        {
            yield return _addressLine;
        }

        if (_zipCode.Name != null)
        {
            yield return _zipCode;
        }

        if (_city.Name != null)
        {
            yield return _city;
        }

        if (_state.Name != null)
        {
            yield return _state;
        }

        if (_country.Name != null)
        {
            // Country is the last check, so it is always the final entry when it is set.
            yield return _country;
        }

    }
}
}
