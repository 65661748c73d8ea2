// ReSharper disable All


namespace Lorvomex.GraphQL.ClientApi {
    using System;
    
using Lorvomex.GraphQL.ClientApi;





[System.ComponentModel.Description(@"Nowe dane uzytkownika")]
public class UpdateMyUserInput  : IGraphQlInputObject 
{
    private InputPropertyInfo _photoFile;
    private InputPropertyInfo _firstName;
    private InputPropertyInfo _lastName;
    private InputPropertyInfo _phoneNumber;
    
    /// <summary>
    /// Zdjecie uzytkownika
    /// </summary>
    [global::System.ComponentModel.Description(@"Zdjecie uzytkownika")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<object>))]
    public QueryBuilderParameter<object> PhotoFile 
    { 
        get { return (QueryBuilderParameter<object>)this._photoFile.Value; }
        set { this._photoFile = new InputPropertyInfo(){
                Name = @"PhotoFile",
                Value = value
            };}
    }
    
    /// <summary>
    /// Imię
    /// </summary>
    [global::System.ComponentModel.Description(@"Imię")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> FirstName 
    { 
        // The getter returns the stored object cast back to QueryBuilderParameter<string>; the
        // cast succeeds because the setter below is the only code that writes _firstName and
        // always stores that type.
        get { return (QueryBuilderParameter<string>)this._firstName.Value; }
        // The Name literal, not the C# property name, is what GetPropertyValues reports for this
        // value, so renaming the property leaves the reported name unchanged while editing this
        // string changes it.
        set { this._firstName = new InputPropertyInfo(){
                Name = @"FirstName",
                Value = value
            };}
    }
    
    /// <summary>
    /// Nazwisko
    /// </summary>
    [global::System.ComponentModel.Description(@"Nazwisko")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> LastName 
    { 
        get { return (QueryBuilderParameter<string>)this._lastName.Value; }
        // Assigning LastName twice keeps only the second value, because each assignment replaces
        // the whole record; nothing merges with or remembers an earlier assignment.
        set { this._lastName = new InputPropertyInfo(){
                Name = @"LastName",
                Value = value
            };}
    }
    
    /// <summary>
    /// Numer telefonu
    /// </summary>
    [global::System.ComponentModel.Description(@"Numer telefonu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> PhoneNumber 
    { 
        get { return (QueryBuilderParameter<string>)this._phoneNumber.Value; }
        // The setter does no validation: whatever parameter object it is given, including null, is
        // stored unchanged in Value, and the field then counts as set.
        set { this._phoneNumber = new InputPropertyInfo(){
                Name = @"PhoneNumber",
                Value = value
            };}
    }
    
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an
    /// IGraphQlInputObject reference. It is also an iterator: the four fields are read when the
    /// sequence is enumerated, not when the method is called, so assignments made in between are
    /// seen. An object with nothing assigned yields an empty sequence.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // The output order follows these checks, not the order of assignment: setting PhoneNumber
        // first and PhotoFile second still yields PhotoFile, then PhoneNumber.
        if(this._photoFile.Name != null)
        {
            yield return this._photoFile;
        }
        // A null Name is the only test, so a FirstName that was assigned a null parameter still
        // carries its name here and is yielded with a null Value, unlike a FirstName that was
        // never assigned.
        if(this._firstName.Name != null)
        {
            yield return this._firstName;
        }
        if(this._lastName.Name != null)
        {
            yield return this._lastName;
        }
        // This check comes last, so with all four fields set the sequence is PhotoFile, FirstName,
        // LastName, PhoneNumber: four records in total.
        if(this._phoneNumber.Name != null)
        {
            yield return this._phoneNumber;
        }
    }
}

/// <summary>
/// Holds organization data as seven independently optional name-and-value records and reports only
/// the assigned ones through GetPropertyValues, in the same way as UpdateMyUserInput. Address
/// carries a whole AddressInput object inside its parameter instead of spreading the address fields
/// over this class.
/// </summary>
[System.ComponentModel.Description(@"Nowe dane organizacji")]
public class RequestInput  : IGraphQlInputObject 
{
    /// <summary>
    /// Id is wrapped as a nullable Guid, so the parameter can carry either an identifier or an
    /// explicit null, and either one marks the field as set.
    /// </summary>
    private InputPropertyInfo _id;
    private InputPropertyInfo _identifier;
    /// <summary>
    /// The backing field follows the C# property name, but the name stored in it uses a different
    /// capitalization; see the VatNumberUe setter.
    /// </summary>
    private InputPropertyInfo _vatNumberUe;
    private InputPropertyInfo _name;
    private InputPropertyInfo _identifierType;
    private InputPropertyInfo _address;
    private InputPropertyInfo _accountOffice;
    
    /// <summary>
    /// Id organizacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Id organizacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::System.Guid>>))]
    public QueryBuilderParameter<global::System.Nullable<global::System.Guid>> Id 
    { 
        // This cast has to name exactly the type the setter stores, QueryBuilderParameter of
        // Nullable<Guid>; if any other type were placed in the record, this getter would throw
        // InvalidCastException.
        get { return (QueryBuilderParameter<global::System.Nullable<global::System.Guid>>)this._id.Value; }
        set { this._id = new InputPropertyInfo(){
                Name = @"Id",
                Value = value
            };}
    }
    
    /// <summary>
    /// Numer identyfikacji ewidencyjnej/podatkowej
    /// </summary>
    [global::System.ComponentModel.Description(@"Numer identyfikacji ewidencyjnej/podatkowej")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> Identifier 
    { 
        get { return (QueryBuilderParameter<string>)this._identifier.Value; }
        set { this._identifier = new InputPropertyInfo(){
                Name = @"Identifier",
                Value = value
            };}
    }
    
    /// <summary>
    /// NIP UE
    /// </summary>
    [global::System.ComponentModel.Description(@"NIP UE")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> VatNumberUe 
    { 
        get { return (QueryBuilderParameter<string>)this._vatNumberUe.Value; }
        // The stored name is VatNumberUE, with a capital E, while the property is VatNumberUe, so
        // the name reported for this field does not match the property name. Keep this literal as
        // it is if the property is ever renamed.
        set { this._vatNumberUe = new InputPropertyInfo(){
                Name = @"VatNumberUE",
                Value = value
            };}
    }
    
    /// <summary>
    /// Nazwa organizacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Nazwa organizacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
    public QueryBuilderParameter<string> Name 
    { 
        get { return (QueryBuilderParameter<string>)this._name.Value; }
        // The property called Name puts the literal "Name" into the record's Name member and puts
        // the caller's parameter into Value; the two meanings of Name stay apart.
        set { this._name = new InputPropertyInfo(){
                Name = @"Name",
                Value = value
            };}
    }
    
    /// <summary>
    /// Typ numeru identyfikacyjnego
    /// </summary>
    [global::System.ComponentModel.Description(@"Typ numeru identyfikacyjnego")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.IdentifierType>>))]
    public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.IdentifierType>> IdentifierType 
    { 
        get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.IdentifierType>>)this._identifierType.Value; }
        // IdentifierType is a nullable enum, so null is a value that can be stored and reported,
        // which is different from never assigning the field at all.
        set { this._identifierType = new InputPropertyInfo(){
                Name = @"IdentifierType",
                Value = value
            };}
    }
    
    /// <summary>
    /// Dane adresowe
    /// </summary>
    [global::System.ComponentModel.Description(@"Dane adresowe")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AddressInput>))]
    public QueryBuilderParameter<AddressInput> Address 
    { 
        get { return (QueryBuilderParameter<AddressInput>)this._address.Value; }
        // The AddressInput object is stored by reference inside the parameter; its own assigned
        // fields are not checked or copied here.
        set { this._address = new InputPropertyInfo(){
                Name = @"Address",
                Value = value
            };}
    }
    
    /// <summary>
    /// Organizacja jest biurem rachunkowym
    /// </summary>
    [global::System.ComponentModel.Description(@"Organizacja jest biurem rachunkowym")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Nullable<bool>>))]
    public QueryBuilderParameter<global::System.Nullable<bool>> AccountOffice 
    { 
        get { return (QueryBuilderParameter<global::System.Nullable<bool>>)this._accountOffice.Value; }
        // Nullable<bool> gives three storable states, true, false and null, and assigning any of
        // them marks AccountOffice as set; only a field that was never assigned is left out.
        set { this._accountOffice = new InputPropertyInfo(){
                Name = @"AccountOffice",
                Value = value
            };}
    }
    
    /// <summary>
    /// Yields Id, Identifier, VatNumberUE, Name, IdentifierType, Address and AccountOffice in that
    /// fixed order, skipping every field that was never assigned. For example, assigning only
    /// AccountOffice and then Name produces two records, Name first and AccountOffice second.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if(this._id.Name != null)
        {
            yield return this._id;
        }
        if(this._identifier.Name != null)
        {
            yield return this._identifier;
        }
        // The record reported here carries the name VatNumberUE, not the property name
        // VatNumberUe.
        if(this._vatNumberUe.Name != null)
        {
            yield return this._vatNumberUe;
        }
        if(this._name.Name != null)
        {
            yield return this._name;
        }
        if(this._identifierType.Name != null)
        {
            yield return this._identifierType;
        }
        // Address is reported as a single record whose Value is the whole AddressInput parameter;
        // the nested object's fields are not added to this sequence.
        if(this._address.Name != null)
        {
            yield return this._address;
        }
        if(this._accountOffice.Name != null)
        {
            yield return this._accountOffice;
        }
    }
}

/// <summary>
/// Describes a filter over applications. And and Or take lists of this same filter type, so
/// conditions can be grouped and nested, while each remaining field takes its own operation filter:
/// string, UUID or date-time operations, or a list filter over related profiles, permissions, roles
/// or tenant applications. Every field is optional, and only the assigned ones are reported, with
/// the combinators first.
/// </summary>
[System.ComponentModel.Description(@"Aplikacja w systemie PDP")]
public class ApplicationFilterInput  : IGraphQlInputObject 
{
    /// <summary>
    /// _and and _or hold collections of ApplicationFilterInput itself, so a filter can contain
    /// further filters to any depth; every element is also an IGraphQlInputObject and reports its
    /// own assigned fields.
    /// </summary>
    private InputPropertyInfo _and;
    private InputPropertyInfo _or;
    private InputPropertyInfo _availableProfiles;
    private InputPropertyInfo _key;
    private InputPropertyInfo _name;
    private InputPropertyInfo _permissions;
    private InputPropertyInfo _roles;
    private InputPropertyInfo _tenantApplications;
    private InputPropertyInfo _id;
    private InputPropertyInfo _createdAt;
    private InputPropertyInfo _createdBy;
    private InputPropertyInfo _modifiedAt;
    private InputPropertyInfo _modifiedBy;
    /// <summary>
    /// With Json.NET, this property is serialized through QueryBuilderParameterConverter of the
    /// collection type instead of the default handling; every property in these classes carries a
    /// matching converter attribute.
    /// </summary>
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>> And 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>>)this._and.Value; }
        // Unlike the described fields, which store names such as Key or Name, the combinators
        // store lowercase names, so the records are reported as "and" and "or" while the
        // properties are And and Or.
        set { this._and = new InputPropertyInfo(){
                Name = @"and",
                Value = value
            };}
    }
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>> Or 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.ApplicationFilterInput>>)this._or.Value; }
        // An empty collection assigned to Or still marks the field as set, because the check in
        // GetPropertyValues looks only at the stored name and never at how many elements the
        // collection has.
        set { this._or = new InputPropertyInfo(){
                Name = @"or",
                Value = value
            };}
    }
    
    /// <summary>
    /// Profile przypisane do aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Profile przypisane do aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfProfileFilterInput>))]
    public QueryBuilderParameter<ListFilterInputTypeOfProfileFilterInput> AvailableProfiles 
    { 
        get { return (QueryBuilderParameter<ListFilterInputTypeOfProfileFilterInput>)this._availableProfiles.Value; }
        // AvailableProfiles takes a list filter over profiles, not a single profile filter; what
        // the list filter matches is defined by ListFilterInputTypeOfProfileFilterInput.
        set { this._availableProfiles = new InputPropertyInfo(){
                Name = @"AvailableProfiles",
                Value = value
            };}
    }
    
    /// <summary>
    /// Klucz aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Klucz aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Key 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._key.Value; }
        // Key and Name both take StringOperationFilterInput but keep separate records, so setting
        // one never marks the other as present.
        set { this._key = new InputPropertyInfo(){
                Name = @"Key",
                Value = value
            };}
    }
    
    /// <summary>
    /// Nazwa aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Nazwa aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._name.Value; }
        set { this._name = new InputPropertyInfo(){
                Name = @"Name",
                Value = value
            };}
    }
    
    /// <summary>
    /// Uprawnienia przypisane do aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Uprawnienia przypisane do aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfPermissionFilterInput>))]
    public QueryBuilderParameter<ListFilterInputTypeOfPermissionFilterInput> Permissions 
    { 
        get { return (QueryBuilderParameter<ListFilterInputTypeOfPermissionFilterInput>)this._permissions.Value; }
        // Permissions, Roles and TenantApplications each wrap a different list-filter type; the
        // getters cast back to these exact types, so the setters and getters of each pair have to
        // stay in step.
        set { this._permissions = new InputPropertyInfo(){
                Name = @"Permissions",
                Value = value
            };}
    }
    
    /// <summary>
    /// Role przypisane do aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Role przypisane do aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleFilterInput>))]
    public QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput> Roles 
    { 
        get { return (QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput>)this._roles.Value; }
        set { this._roles = new InputPropertyInfo(){
                Name = @"Roles",
                Value = value
            };}
    }
    
    /// <summary>
    /// Konta przypisane do aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"Konta przypisane do aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfTenantApplicationFilterInput>))]
    public QueryBuilderParameter<ListFilterInputTypeOfTenantApplicationFilterInput> TenantApplications 
    { 
        get { return (QueryBuilderParameter<ListFilterInputTypeOfTenantApplicationFilterInput>)this._tenantApplications.Value; }
        set { this._tenantApplications = new InputPropertyInfo(){
                Name = @"TenantApplications",
                Value = value
            };}
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Unikalny Id rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._id.Value; }
        // Id filters through a UUID operation filter object, not through a bare Guid as
        // RequestInput.Id does, so a condition built with an operation filter goes here rather
        // than a plain value.
        set { this._id = new InputPropertyInfo(){
                Name = @"Id",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data utworzenia rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._createdAt.Value; }
        // CreatedAt and ModifiedAt take date-time operation filters, while CreatedBy and
        // ModifiedBy take string operation filters; the four audit fields are stored and reported
        // independently of one another.
        set { this._createdAt = new InputPropertyInfo(){
                Name = @"CreatedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._createdBy.Value; }
        set { this._createdBy = new InputPropertyInfo(){
                Name = @"CreatedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data modyfikacji rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._modifiedAt.Value; }
        set { this._modifiedAt = new InputPropertyInfo(){
                Name = @"ModifiedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._modifiedBy.Value; }
        set { this._modifiedBy = new InputPropertyInfo(){
                Name = @"ModifiedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Yields up to thirteen records: and and or first, then AvailableProfiles through ModifiedBy
    /// in declaration order. An empty filter yields nothing, and a filter with only Or and Id set
    /// yields exactly those two, with or first.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        // Every and/or entry is reported as one record whose Value holds the whole collection; the
        // nested filters inside it are not expanded here.
        if(this._and.Name != null)
        {
            yield return this._and;
        }
        if(this._or.Name != null)
        {
            yield return this._or;
        }
        if(this._availableProfiles.Name != null)
        {
            yield return this._availableProfiles;
        }
        if(this._key.Name != null)
        {
            yield return this._key;
        }
        if(this._name.Name != null)
        {
            yield return this._name;
        }
        if(this._permissions.Name != null)
        {
            yield return this._permissions;
        }
        if(this._roles.Name != null)
        {
            yield return this._roles;
        }
        if(this._tenantApplications.Name != null)
        {
            yield return this._tenantApplications;
        }
        // Id is checked only after the relation filters, so with Roles and Id both set, roles
        // comes before Id in the output.
        if(this._id.Name != null)
        {
            yield return this._id;
        }
        if(this._createdAt.Name != null)
        {
            yield return this._createdAt;
        }
        if(this._createdBy.Name != null)
        {
            yield return this._createdBy;
        }
        if(this._modifiedAt.Name != null)
        {
            yield return this._modifiedAt;
        }
        // ModifiedBy is the final check, so it is always the last record when it has been
        // assigned.
        if(this._modifiedBy.Name != null)
        {
            yield return this._modifiedBy;
        }
    }
}

/// <summary>
/// Describes a filter over profiles with the same structure as ApplicationFilterInput: and/or lists
/// of its own type, operation filters on scalar fields, and audit fields. Its Application field
/// embeds a whole ApplicationFilterInput, so a profile filter can carry an application filter,
/// which can in turn carry list filters of its own.
/// </summary>
[System.ComponentModel.Description(@"Profil w systemie PDP")]
public class AvailableProfileFilterInputType  : IGraphQlInputObject 
{
    private InputPropertyInfo _and;
    private InputPropertyInfo _or;
    /// <summary>
    /// ApplicationId and Application are separate records: one filters on the identifier and the
    /// other on the related application object, and when both are assigned both are reported.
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
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>> And 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>>)this._and.Value; }
        // This setter stores the name "and" in lowercase, like the other and/or setters in this
        // file, so this record's name differs from its property name.
        set { this._and = new InputPropertyInfo(){
                Name = @"and",
                Value = value
            };}
    }
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>> Or 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileFilterInputType>>)this._or.Value; }
        set { this._or = new InputPropertyInfo(){
                Name = @"or",
                Value = value
            };}
    }
    
    /// <summary>
    /// ID aplikacji
    /// </summary>
    [global::System.ComponentModel.Description(@"ID aplikacji")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ApplicationId 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._applicationId.Value; }
        // Assigning ApplicationId replaces only this record and leaves _application untouched.
        set { this._applicationId = new InputPropertyInfo(){
                Name = @"ApplicationId",
                Value = value
            };}
    }
    
    /// <summary>
    /// Aplikacja
    /// </summary>
    [global::System.ComponentModel.Description(@"Aplikacja")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationFilterInput>))]
    public QueryBuilderParameter<ApplicationFilterInput> Application 
    { 
        get { return (QueryBuilderParameter<ApplicationFilterInput>)this._application.Value; }
        // The ApplicationFilterInput placed here is kept by reference inside the parameter, so
        // changes made to that object afterwards are visible to anything that reads this record
        // later.
        set { this._application = new InputPropertyInfo(){
                Name = @"Application",
                Value = value
            };}
    }
    
    /// <summary>
    /// Klucz profilu
    /// </summary>
    [global::System.ComponentModel.Description(@"Klucz profilu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Key 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._key.Value; }
        set { this._key = new InputPropertyInfo(){
                Name = @"Key",
                Value = value
            };}
    }
    
    /// <summary>
    /// Nazwa profilu
    /// </summary>
    [global::System.ComponentModel.Description(@"Nazwa profilu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._name.Value; }
        set { this._name = new InputPropertyInfo(){
                Name = @"Name",
                Value = value
            };}
    }
    
    /// <summary>
    /// Role przypisane do profilu
    /// </summary>
    [global::System.ComponentModel.Description(@"Role przypisane do profilu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleFilterInput>))]
    public QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput> Roles 
    { 
        get { return (QueryBuilderParameter<ListFilterInputTypeOfRoleFilterInput>)this._roles.Value; }
        // Roles here uses the same role list-filter type that ApplicationFilterInput uses for its
        // Roles field.
        set { this._roles = new InputPropertyInfo(){
                Name = @"Roles",
                Value = value
            };}
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Unikalny Id rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._id.Value; }
        set { this._id = new InputPropertyInfo(){
                Name = @"Id",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data utworzenia rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._createdAt.Value; }
        set { this._createdAt = new InputPropertyInfo(){
                Name = @"CreatedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._createdBy.Value; }
        set { this._createdBy = new InputPropertyInfo(){
                Name = @"CreatedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data modyfikacji rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._modifiedAt.Value; }
        set { this._modifiedAt = new InputPropertyInfo(){
                Name = @"ModifiedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._modifiedBy.Value; }
        set { this._modifiedBy = new InputPropertyInfo(){
                Name = @"ModifiedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Yields and, or, ApplicationId, Application, Key, Name, Roles, Id, CreatedAt, CreatedBy,
    /// ModifiedAt and ModifiedBy in that order, skipping each field that was never assigned, for at
    /// most twelve records.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if(this._and.Name != null)
        {
            yield return this._and;
        }
        if(this._or.Name != null)
        {
            yield return this._or;
        }
        if(this._applicationId.Name != null)
        {
            yield return this._applicationId;
        }
        // Application is checked right after ApplicationId, so with both set they appear next to
        // each other, the identifier first.
        if(this._application.Name != null)
        {
            yield return this._application;
        }
        if(this._key.Name != null)
        {
            yield return this._key;
        }
        if(this._name.Name != null)
        {
            yield return this._name;
        }
        if(this._roles.Name != null)
        {
            yield return this._roles;
        }
        if(this._id.Name != null)
        {
            yield return this._id;
        }
        if(this._createdAt.Name != null)
        {
            yield return this._createdAt;
        }
        if(this._createdBy.Name != null)
        {
            yield return this._createdBy;
        }
        if(this._modifiedAt.Name != null)
        {
            yield return this._modifiedAt;
        }
        if(this._modifiedBy.Name != null)
        {
            yield return this._modifiedBy;
        }
    }
}

/// <summary>
/// Describes a filter over the links between profiles and roles. AvailableProfile embeds an
/// AvailableProfileFilterInputType and Role embeds a PdpRoleFilterInput, so one object can chain a
/// link filter to a profile filter and through it to an application filter. Identifier, audit and
/// and/or fields follow the same pattern as the other filter classes.
/// </summary>
public class AvailableProfileRoleFilterInput  : IGraphQlInputObject 
{
    private InputPropertyInfo _and;
    private InputPropertyInfo _or;
    /// <summary>
    /// The profile is represented twice, by the nested filter object and by the identifier filter
    /// below, and the two records are independent of each other.
    /// </summary>
    private InputPropertyInfo _availableProfile;
    private InputPropertyInfo _availableProfileId;
    /// <summary>
    /// RoleId and Role likewise hold the role condition as an identifier filter and as a nested
    /// filter object, and each is reported only once it has been assigned.
    /// </summary>
    private InputPropertyInfo _roleId;
    private InputPropertyInfo _role;
    private InputPropertyInfo _id;
    private InputPropertyInfo _createdAt;
    private InputPropertyInfo _createdBy;
    private InputPropertyInfo _modifiedAt;
    private InputPropertyInfo _modifiedBy;
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>> And 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>>)this._and.Value; }
        set { this._and = new InputPropertyInfo(){
                Name = @"and",
                Value = value
            };}
    }
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>>))]
    public QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>> Or 
    { 
        get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.AvailableProfileRoleFilterInput>>)this._or.Value; }
        // Or holds a collection of this same link-filter type, so groups of conditions on the link
        // can themselves contain nested filters.
        set { this._or = new InputPropertyInfo(){
                Name = @"or",
                Value = value
            };}
    }
    
    /// <summary>
    /// Profil
    /// </summary>
    [global::System.ComponentModel.Description(@"Profil")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AvailableProfileFilterInputType>))]
    public QueryBuilderParameter<AvailableProfileFilterInputType> AvailableProfile 
    { 
        get { return (QueryBuilderParameter<AvailableProfileFilterInputType>)this._availableProfile.Value; }
        // AvailableProfile stores the nested profile filter whole; its own and/or lists and its
        // Application filter travel inside Value without being unpacked here.
        set { this._availableProfile = new InputPropertyInfo(){
                Name = @"AvailableProfile",
                Value = value
            };}
    }
    
    /// <summary>
    /// ID profilu
    /// </summary>
    [global::System.ComponentModel.Description(@"ID profilu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> AvailableProfileId 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._availableProfileId.Value; }
        // AvailableProfileId is a UUID operation filter, not a single Guid value.
        set { this._availableProfileId = new InputPropertyInfo(){
                Name = @"AvailableProfileId",
                Value = value
            };}
    }
    
    /// <summary>
    /// ID roli
    /// </summary>
    [global::System.ComponentModel.Description(@"ID roli")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> RoleId 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._roleId.Value; }
        set { this._roleId = new InputPropertyInfo(){
                Name = @"RoleId",
                Value = value
            };}
    }
    
    /// <summary>
    /// Rola
    /// </summary>
    [global::System.ComponentModel.Description(@"Rola")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<PdpRoleFilterInput>))]
    public QueryBuilderParameter<PdpRoleFilterInput> Role 
    { 
        get { return (QueryBuilderParameter<PdpRoleFilterInput>)this._role.Value; }
        // Role takes a PdpRoleFilterInput; the cast in the getter has to match that type exactly.
        set { this._role = new InputPropertyInfo(){
                Name = @"Role",
                Value = value
            };}
    }
    
    /// <summary>
    /// Unikalny Id rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Unikalny Id rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)this._id.Value; }
        set { this._id = new InputPropertyInfo(){
                Name = @"Id",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data utworzenia rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data utworzenia rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._createdAt.Value; }
        set { this._createdAt = new InputPropertyInfo(){
                Name = @"CreatedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który utworzył rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._createdBy.Value; }
        set { this._createdBy = new InputPropertyInfo(){
                Name = @"CreatedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Data modyfikacji rekordu
    /// </summary>
    [global::System.ComponentModel.Description(@"Data modyfikacji rekordu")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)this._modifiedAt.Value; }
        set { this._modifiedAt = new InputPropertyInfo(){
                Name = @"ModifiedAt",
                Value = value
            };}
    }
    
    /// <summary>
    /// E-mail użytkownika, który zmodyfikował rekord
    /// </summary>
    [global::System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
    [global::Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
    public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy 
    { 
        get { return (QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)this._modifiedBy.Value; }
        set { this._modifiedBy = new InputPropertyInfo(){
                Name = @"ModifiedBy",
                Value = value
            };}
    }
    
    /// <summary>
    /// Yields and, or, AvailableProfile, AvailableProfileId, RoleId, Role, Id, CreatedAt,
    /// CreatedBy, ModifiedAt and ModifiedBy in that order, at most eleven records. Because this is
    /// an iterator, enumerating the sequence twice reads the fields twice and picks up any
    /// assignment made in between.
    /// </summary>
    System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
    {
        if(this._and.Name != null)
        {
            yield return this._and;
        }
        if(this._or.Name != null)
        {
            yield return this._or;
        }
        if(this._availableProfile.Name != null)
        {
            yield return this._availableProfile;
        }
        if(this._availableProfileId.Name != null)
        {
            yield return this._availableProfileId;
        }
        // RoleId is checked before Role, although the fields are declared with Role after RoleId
        // and AvailableProfile before AvailableProfileId, so the order of the output follows these
        // checks.
        if(this._roleId.Name != null)
        {
            yield return this._roleId;
        }
        if(this._role.Name != null)
        {
            yield return this._role;
        }
        if(this._id.Name != null)
        {
            yield return this._id;
        }
        if(this._createdAt.Name != null)
        {
            yield return this._createdAt;
        }
        if(this._createdBy.Name != null)
        {
            yield return this._createdBy;
        }
        if(this._modifiedAt.Name != null)
        {
            yield return this._modifiedAt;
        }
        // ModifiedBy is the last check; with only ModifiedBy and and set, the sequence is and
        // first, then ModifiedBy.
        if(this._modifiedBy.Name != null)
        {
            yield return this._modifiedBy;
        }
    }
}
}
