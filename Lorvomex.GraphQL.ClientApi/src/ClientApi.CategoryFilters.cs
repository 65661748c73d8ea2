/*
 * Builds typed filter arguments for GraphQL queries. Each class keeps one private slot per filter
 * field, and a typed property reads or writes that slot. A setter stores the value together with a
 * fixed field-name literal, and that literal marks the slot as in use. GetPropertyValues,
 * reachable only through IGraphQlInputObject, walks the slots in declaration order and yields only
 * those a setter has filled, so fields never assigned drop out. Combinator fields such as And and
 * Or hold further instances of their own class, which lets a caller build a tree of conditions.
 * Each property names a Newtonsoft.Json converter for its wrapped type.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Filters category rule records by ten optional fields. And and Or each take a collection of
    /// this same class, so groups of conditions can nest to any depth. For example, setting And to
    /// two instances, one with IsActive set and one with CompanyId set, makes GetPropertyValues
    /// yield only the single "and" slot, whose Value holds both nested objects.
    /// </summary>
    public class CategoryRuleViewModelFilterInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Backing slot for And, written only by the setter. Until the setter runs,
        /// GetPropertyValues sees a null Name and leaves the field out.
        /// </summary>
        private InputPropertyInfo _and;
        
        /// <summary>
        /// Newtonsoft.Json applies this attribute to the property it decorates, so serialising
        /// through Newtonsoft routes And via QueryBuilderParameterConverter. The converter's
        /// generic argument mirrors the wrapped ICollection type, so the two must change together.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>> And
        {
            // The cast cannot mismatch, because the setter below is the only writer of _and and it
            // stores exactly this parameter type. Reading before any assignment returns the
            // untouched slot's Value, cast the same way.
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>>)_and.Value; }
            // The stored name is the lowercase literal "and", not the property name. It is written
            // whatever value is, so assigning null still marks the field present and it is yielded
            // with a null Value. A second assignment replaces the whole slot, so the last write
            // wins.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        /// <summary>
        /// Backing slot for Or. It follows the same unset rule as _and and is checked second in
        /// GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _or;
        
        /// <summary>
        /// Or takes the same collection type as And. The converter attribute is repeated on each
        /// property because Newtonsoft applies JsonConverterAttribute only to the member it sits
        /// on.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>> Or
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.CategoryRuleViewModelFilterInput>>)_or.Value; }
            // Like "and", this literal is lowercase, while the later field names keep the case of
            // their C# property. The literals follow no single naming rule, so each must be kept
            // exactly as written.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the record identifier filter. It wraps a UuidOperationFilterInput condition
        /// object rather than a bare identifier.
        /// </summary>
        private InputPropertyInfo _id;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            // "Id" is the literal yielded for this field. Renaming the property does not change
            // it, and editing the literal changes what every consumer of GetPropertyValues
            // receives.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        
        /// <summary>
        /// PreviousCategory and Category below share the type CategoryViewModelFilterInput but
        /// occupy separate slots, so setting one never touches the other.
        /// </summary>
        private InputPropertyInfo _previousCategory;
        
        /// <summary>
        /// The converter is typed on the nested filter class itself, the single object this
        /// property wraps, unlike And and Or, which wrap a collection.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput> PreviousCategory
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>)_previousCategory.Value; }
            // Replacing the slot on every set means there is no merge. Assigning a second
            // CategoryViewModelFilterInput discards the first one entirely rather than combining
            // their conditions.
            set { _previousCategory = new InputPropertyInfo { Name = "PreviousCategory", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the current category filter, independent of _previousCategory; both may be set,
        /// and both are then yielded.
        /// </summary>
        private InputPropertyInfo _category;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput> Category
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>)_category.Value; }
            set { _category = new InputPropertyInfo { Name = "Category", Value = value }; }
        }
        
        /// <summary>
        /// Slot for a filter over a list of names. It wraps ListStringOperationFilterInput, the
        /// list-shaped string filter, instead of a plain string filter.
        /// </summary>
        private InputPropertyInfo _positionNames;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ListStringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListStringOperationFilterInput> PositionNames
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ListStringOperationFilterInput>)_positionNames.Value; }
            set { _positionNames = new InputPropertyInfo { Name = "PositionNames", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the active-flag filter. It holds a BooleanOperationFilterInput wrapper rather
        /// than a bare bool, so the condition itself lives in that nested object.
        /// </summary>
        private InputPropertyInfo _isActive;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> IsActive
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_isActive.Value; }
            // Assigning null here does not remove the condition from the output. Name is still
            // "IsActive", so GetPropertyValues yields the slot with a null Value.
            set { _isActive = new InputPropertyInfo { Name = "IsActive", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the modification timestamp filter, typed DateTimeOperationFilterInput.
        /// </summary>
        private InputPropertyInfo _modifiedAt;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        
        /// <summary>
        /// CompanyId and UserId each wrap UuidOperationFilterInput, the same type as Id, in
        /// separate slots with their own name literals.
        /// </summary>
        private InputPropertyInfo _companyId;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> CompanyId
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_companyId.Value; }
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }
        
        /// <summary>
        /// Last slot of this class, so when set it is the last item GetPropertyValues yields.
        /// </summary>
        private InputPropertyInfo _userId;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> UserId
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_userId.Value; }
            set { _userId = new InputPropertyInfo { Name = "UserId", Value = value }; }
        }
        
        /// <summary>
        /// Explicit interface implementation, so callers reach it only through an
        /// IGraphQlInputObject reference. As an iterator it runs lazily: slots are read when the
        /// sequence is enumerated, not when the method is called. A property set after the call but
        /// before enumeration therefore still appears, and each new enumeration reads the current
        /// slots again.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Checks run in declaration order, so output order is fixed by this list and not by
            // the order properties were set. For example, setting UserId and then IsActive yields
            // IsActive first, then UserId.
            if (_and.Name is not null)
            {
                // Yields the slot itself, carrying both the "and" literal and the collection
                // assigned through And.
                yield return _and;
            }
            if (_or.Name is not null)
            {
                yield return _or;
            }
            // An unset property is simply skipped, so an instance with nothing assigned yields an
            // empty sequence rather than placeholder entries.
            if (_id.Name is not null)
            {
                yield return _id;
            }
            if (_previousCategory.Name is not null)
            {
                yield return _previousCategory;
            }
            if (_category.Name is not null)
            {
                yield return _category;
            }
            if (_positionNames.Name is not null)
            {
                yield return _positionNames;
            }
            if (_isActive.Name is not null)
            {
                yield return _isActive;
            }
            if (_modifiedAt.Name is not null)
            {
                yield return _modifiedAt;
            }
            if (_companyId.Name is not null)
            {
                yield return _companyId;
            }
            // Final check. With all ten properties set, the sequence holds ten entries, since each
            // slot is yielded at most once per enumeration.
            if (_userId.Name is not null)
            {
                yield return _userId;
            }
        }
    }

    /// <summary>
    /// Filters address records by five string fields plus the And/Or combinators, which take
    /// collections of this same class for nesting.
    /// </summary>
    public class AddressViewModelFilterInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Backing slot for And. GetPropertyValues skips it while its Name is null.
        /// </summary>
        private InputPropertyInfo _and;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>> And
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>>)_and.Value; }
            // Uses lowercase "and", as in the category rule filter, and assigning null still
            // counts as set.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        private InputPropertyInfo _or;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>> Or
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AddressViewModelFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        /// <summary>
        /// AddressLine, ZipCode, City, State and Country all wrap StringOperationFilterInput. Each
        /// carries its own string condition object and can be set independently.
        /// </summary>
        private InputPropertyInfo _addressLine;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> AddressLine
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_addressLine.Value; }
            set { _addressLine = new InputPropertyInfo { Name = "AddressLine", Value = value }; }
        }
        
        /// <summary>
        /// The zip code is filtered as a string, not a number, so its nested condition uses the
        /// string operations.
        /// </summary>
        private InputPropertyInfo _zipCode;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ZipCode
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_zipCode.Value; }
            // Each set builds a new slot with the literal "ZipCode", so the previous condition for
            // this field is dropped.
            set { _zipCode = new InputPropertyInfo { Name = "ZipCode", Value = value }; }
        }
        
        private InputPropertyInfo _city;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> City
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_city.Value; }
            set { _city = new InputPropertyInfo { Name = "City", Value = value }; }
        }
        
        private InputPropertyInfo _state;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> State
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_state.Value; }
            set { _state = new InputPropertyInfo { Name = "State", Value = value }; }
        }
        
        private InputPropertyInfo _country;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Country
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_country.Value; }
            set { _country = new InputPropertyInfo { Name = "Country", Value = value }; }
        }
        
        /// <summary>
        /// Same lazy, explicit iterator as the other classes. Here the order is and, or,
        /// AddressLine, ZipCode, City, State, Country.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name is not null)
            {
                yield return _and;
            }
            if (_or.Name is not null)
            {
                yield return _or;
            }
            // From here on the literals keep PascalCase, such as "AddressLine", while the two
            // combinators above use lowercase.
            if (_addressLine.Name is not null)
            {
                yield return _addressLine;
            }
            if (_zipCode.Name is not null)
            {
                yield return _zipCode;
            }
            if (_city.Name is not null)
            {
                yield return _city;
            }
            if (_state.Name is not null)
            {
                yield return _state;
            }
            // Last of seven checks, so a fully populated instance yields seven entries.
            if (_country.Name is not null)
            {
                yield return _country;
            }
        }
    }

    /// <summary>
    /// The System.ComponentModel DescriptionAttribute attaches a Polish label meaning contractor
    /// settings as metadata; nothing in this class reads it. The class filters contractor email
    /// entries by twelve optional fields, two of which are the And/Or combinators over collections
    /// of this same class.
    /// </summary>
    [Description(@"Ustawienia kontrahentów")]
    public class ContractorSettingsEmailFilterInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Slot for And, written only by the And setter and skipped while its Name is null.
        /// </summary>
        private InputPropertyInfo _and;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>> And
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>>)_and.Value; }
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        private InputPropertyInfo _or;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>> Or
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsEmailFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the email address filter, a StringOperationFilterInput.
        /// </summary>
        private InputPropertyInfo _email;
        
        /// <summary>
        /// The Description label sits beside the converter attribute and carries text only. It does
        /// not change the name the setter stores, which is still the literal "Email".
        /// </summary>
        [Description(@"Adres email kontrahenta")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Email
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_email.Value; }
            set { _email = new InputPropertyInfo { Name = "Email", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the Persistent flag, described in Polish as locked against change. Its filter
        /// wraps a BooleanOperationFilterInput.
        /// </summary>
        private InputPropertyInfo _persistent;
        
        [Description(@"Zablokowany do zmiany")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> Persistent
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_persistent.Value; }
            set { _persistent = new InputPropertyInfo { Name = "Persistent", Value = value }; }
        }
        
        /// <summary>
        /// Slot for the Preferred flag filter, also a BooleanOperationFilterInput.
        /// </summary>
        private InputPropertyInfo _preferred;
        
        [Description(@"Preferowany")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> Preferred
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_preferred.Value; }
            set { _preferred = new InputPropertyInfo { Name = "Preferred", Value = value }; }
        }
        
        /// <summary>
        /// ContractorSettingsId and ContractorSettings are separate slots: one filters by
        /// identifier, the other by a nested ContractorSettingsFilterInput. Both may be set at
        /// once, in which case both are yielded.
        /// </summary>
        private InputPropertyInfo _contractorSettingsId;
        
        [Description(@"Identyfikator ustawienia")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ContractorSettingsId
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_contractorSettingsId.Value; }
            set { _contractorSettingsId = new InputPropertyInfo { Name = "ContractorSettingsId", Value = value }; }
        }
        
        private InputPropertyInfo _contractorSettings;
        
        /// <summary>
        /// The nested type here is ContractorSettingsFilterInput, not this class, so it links to
        /// the settings filter rather than referring back to itself as And and Or do.
        /// </summary>
        [Description(@"Ustawienia kontrahenta")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput> ContractorSettings
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>)_contractorSettings.Value; }
            set { _contractorSettings = new InputPropertyInfo { Name = "ContractorSettings", Value = value }; }
        }
        
        /// <summary>
        /// Record identifier slot. It is declared after the settings fields, so it is yielded after
        /// them.
        /// </summary>
        private InputPropertyInfo _id;
        
        [Description(@"Unikalny Id rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        
        /// <summary>
        /// CreatedAt and ModifiedAt both wrap DateTimeOperationFilterInput. CreatedBy and
        /// ModifiedBy wrap string filters over the user's e-mail, according to their descriptions.
        /// </summary>
        private InputPropertyInfo _createdAt;
        
        [Description(@"Data utworzenia rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        
        private InputPropertyInfo _createdBy;
        
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        
        private InputPropertyInfo _modifiedAt;
        
        [Description(@"Data modyfikacji rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        
        /// <summary>
        /// Last slot declared and also the last check in GetPropertyValues, which keeps yield order
        /// aligned with declaration order.
        /// </summary>
        private InputPropertyInfo _modifiedBy;
        
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
        
        /// <summary>
        /// Twelve checks, one per slot, each guarded by the same null-Name test. An instance with
        /// only Email set yields one entry, named "Email".
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name is not null)
            {
                yield return _and;
            }
            if (_or.Name is not null)
            {
                yield return _or;
            }
            // Email is yielded before Persistent and Preferred, whatever order the caller assigned
            // them in.
            if (_email.Name is not null)
            {
                yield return _email;
            }
            if (_persistent.Name is not null)
            {
                yield return _persistent;
            }
            if (_preferred.Name is not null)
            {
                yield return _preferred;
            }
            if (_contractorSettingsId.Name is not null)
            {
                yield return _contractorSettingsId;
            }
            // Both settings slots are checked independently, so setting ContractorSettings without
            // ContractorSettingsId yields only the nested one.
            if (_contractorSettings.Name is not null)
            {
                yield return _contractorSettings;
            }
            if (_id.Name is not null)
            {
                yield return _id;
            }
            if (_createdAt.Name is not null)
            {
                yield return _createdAt;
            }
            if (_createdBy.Name is not null)
            {
                yield return _createdBy;
            }
            if (_modifiedAt.Name is not null)
            {
                yield return _modifiedAt;
            }
            if (_modifiedBy.Name is not null)
            {
                yield return _modifiedBy;
            }
        }
    }

    /// <summary>
    /// Matches the email filter field for field, except that the Phone slot replaces Email. It has
    /// the same Polish class description and twelve slots, and its And/Or nest instances of this
    /// phone class, not the email one.
    /// </summary>
    [Description(@"Ustawienia kontrahentów")]
    public class ContractorSettingsPhoneFilterInput : IGraphQlInputObject
    {
        
        private InputPropertyInfo _and;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>> And
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>>)_and.Value; }
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
        
        private InputPropertyInfo _or;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>> Or
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsPhoneFilterInput>>)_or.Value; }
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        
        /// <summary>
        /// Phone is filtered as a string through StringOperationFilterInput. This class does no
        /// normalising; the value is stored exactly as given.
        /// </summary>
        private InputPropertyInfo _phone;
        
        [Description(@"Numer telefonu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Phone
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_phone.Value; }
            // The literal "Phone" is the only name that differs from the email filter's yield
            // list.
            set { _phone = new InputPropertyInfo { Name = "Phone", Value = value }; }
        }
        
        private InputPropertyInfo _persistent;
        
        [Description(@"Zablokowany do zmiany")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> Persistent
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_persistent.Value; }
            set { _persistent = new InputPropertyInfo { Name = "Persistent", Value = value }; }
        }
        
        private InputPropertyInfo _preferred;
        
        [Description(@"Preferowany")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> Preferred
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_preferred.Value; }
            set { _preferred = new InputPropertyInfo { Name = "Preferred", Value = value }; }
        }
        
        private InputPropertyInfo _contractorSettingsId;
        
        [Description(@"Identyfikator ustawienia")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ContractorSettingsId
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_contractorSettingsId.Value; }
            set { _contractorSettingsId = new InputPropertyInfo { Name = "ContractorSettingsId", Value = value }; }
        }
        
        private InputPropertyInfo _contractorSettings;
        
        /// <summary>
        /// Nested filter on the related settings record, the same type the email filter uses for
        /// its ContractorSettings slot.
        /// </summary>
        [Description(@"Ustawienia kontrahenta")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput> ContractorSettings
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSettingsFilterInput>)_contractorSettings.Value; }
            set { _contractorSettings = new InputPropertyInfo { Name = "ContractorSettings", Value = value }; }
        }
        
        private InputPropertyInfo _id;
        
        [Description(@"Unikalny Id rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        
        private InputPropertyInfo _createdAt;
        
        [Description(@"Data utworzenia rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        
        private InputPropertyInfo _createdBy;
        
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        
        private InputPropertyInfo _modifiedAt;
        
        [Description(@"Data modyfikacji rekordu")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        
        private InputPropertyInfo _modifiedBy;
        
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
        
        /// <summary>
        /// Same order as the email filter, with Phone in third position. Apart from that entry,
        /// both classes yield matching sequences for matching assignments.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name is not null)
            {
                yield return _and;
            }
            if (_or.Name is not null)
            {
                yield return _or;
            }
            if (_phone.Name is not null)
            {
                yield return _phone;
            }
            if (_persistent.Name is not null)
            {
                yield return _persistent;
            }
            if (_preferred.Name is not null)
            {
                yield return _preferred;
            }
            if (_contractorSettingsId.Name is not null)
            {
                yield return _contractorSettingsId;
            }
            if (_contractorSettings.Name is not null)
            {
                yield return _contractorSettings;
            }
            if (_id.Name is not null)
            {
                yield return _id;
            }
            if (_createdAt.Name is not null)
            {
                yield return _createdAt;
            }
            if (_createdBy.Name is not null)
            {
                yield return _createdBy;
            }
            if (_modifiedAt.Name is not null)
            {
                yield return _modifiedAt;
            }
            if (_modifiedBy.Name is not null)
            {
                yield return _modifiedBy;
            }
        }
    }

    /// <summary>
    /// Operation filter over AccountTypeEnum values. Eq and Neq wrap a single nullable value, and
    /// In and Nin wrap collections. It has four slots, all with lowercase literals.
    /// </summary>
    public class AccountTypeEnumOperationFilterInput : IGraphQlInputObject
    {
        
        private InputPropertyInfo _eq;
        
        /// <summary>
        /// The converter is typed on Nullable&lt;AccountTypeEnum&gt;, so the wrapped value may be
        /// an enum member or null.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>> Eq
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>)_eq.Value; }
            // Setting Eq with a null enum value still yields "eq", because the Name is written
            // regardless. What that null means is left to whatever consumes the yielded slot.
            set { _eq = new InputPropertyInfo { Name = "eq", Value = value }; }
        }
        
        private InputPropertyInfo _neq;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>> Neq
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>)_neq.Value; }
            set { _neq = new InputPropertyInfo { Name = "neq", Value = value }; }
        }
        
        /// <summary>
        /// In and Nin take ICollection&lt;AccountTypeEnum&gt;, whose elements are non-nullable
        /// unlike Eq and Neq, so no null element can be placed inside the collection.
        /// </summary>
        private InputPropertyInfo _in;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>> In
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>)_in.Value; }
            set { _in = new InputPropertyInfo { Name = "in", Value = value }; }
        }
        
        private InputPropertyInfo _nin;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>> Nin
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.AccountTypeEnum>>)_nin.Value; }
            set { _nin = new InputPropertyInfo { Name = "nin", Value = value }; }
        }
        
        /// <summary>
        /// Yields at most four entries, in eq, neq, in, nin order. Setting both Eq and Neq yields
        /// both, since nothing here relates one slot to another.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name is not null)
            {
                yield return _eq;
            }
            if (_neq.Name is not null)
            {
                yield return _neq;
            }
            if (_in.Name is not null)
            {
                yield return _in;
            }
            if (_nin.Name is not null)
            {
                yield return _nin;
            }
        }
    }

    /// <summary>
    /// List filter whose All, None and Some properties each take one CategoryViewModelFilterInput.
    /// Any takes a nullable bool rather than a nested filter. It has four slots, all with lowercase
    /// literals.
    /// </summary>
    public class ListFilterInputTypeOfCategoryViewModelFilterInput : IGraphQlInputObject
    {
        
        private InputPropertyInfo _all;
        
        /// <summary>
        /// The converter is typed on the nested category filter because All wraps one such object,
        /// not a collection.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput> All
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>)_all.Value; }
            set { _all = new InputPropertyInfo { Name = "all", Value = value }; }
        }
        
        private InputPropertyInfo _none;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput> None
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>)_none.Value; }
            set { _none = new InputPropertyInfo { Name = "none", Value = value }; }
        }
        
        private InputPropertyInfo _some;
        
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput> Some
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.CategoryViewModelFilterInput>)_some.Value; }
            set { _some = new InputPropertyInfo { Name = "some", Value = value }; }
        }
        
        private InputPropertyInfo _any;
        
        /// <summary>
        /// Any is the only slot here that wraps a plain nullable bool, and its converter argument
        /// follows that type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverterAttribute(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<bool>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<bool>> Any
        {
            get { return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<bool>>)_any.Value; }
            // The literal is "any". Once assigned, a true, false or null value all leave the slot
            // marked present.
            set { _any = new InputPropertyInfo { Name = "any", Value = value }; }
        }
        
        /// <summary>
        /// Four checks, in all, none, some, any order. An instance with only Any set yields exactly
        /// one entry.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name is not null)
            {
                yield return _all;
            }
            if (_none.Name is not null)
            {
                yield return _none;
            }
            if (_some.Name is not null)
            {
                yield return _some;
            }
            if (_any.Name is not null)
            {
                // Last yield; after it the iterator ends, so enumeration finishes with no trailing
                // entries.
                yield return _any;
            }
        }
    }
}
