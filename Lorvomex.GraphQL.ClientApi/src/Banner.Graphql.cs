/*
 * Defines three GraphQL input objects for the banner client API: a filter over banner change-log
 * entries, a sort over those entries, and a sort over banners. Each schema field gets a private
 * InputPropertyInfo field. A property setter stores a fixed wire name together with the assigned
 * value, and the getter casts the stored value back. Callers reach the explicit
 * IGraphQlInputObject.GetPropertyValues only through an interface reference, and it yields the
 * fields whose Name is non-null in declaration order. The filter nests itself through And and Or,
 * and the change-log sort nests BannerSortInput through Banner.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Filter input for banner change-log entries. Each property wraps a per-field operation
    /// filter. Only the properties assigned through their setters are emitted by GetPropertyValues,
    /// so a fresh instance contributes no fields.
    /// </summary>
    [System.ComponentModel.Description("Log zmian baneru - każda zmiana właściwości jest zapisywana jako osobny wpis")]
    public class BannerChangeLogFilterInput
        : IGraphQlInputObject
    {
        /// <summary>
        /// Each of these twelve fields pairs one wire name with its value, and GetPropertyValues
        /// checks them in this same order. A new schema field needs three things: a field here, a
        /// setter that writes it, and a matching block in GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _and;
        /// <summary>
        /// Kept apart from _and, so one filter can hold both an And list and an Or list. They are
        /// then emitted as two separate entries, And before Or.
        /// </summary>
        private InputPropertyInfo _or;
        /// <summary>
        /// Holds the BannerId operation filter. The Banner navigation filter lives in _banner, so a
        /// caller can set either or both on one instance.
        /// </summary>
        private InputPropertyInfo _bannerId;
        private InputPropertyInfo _propertyName;
        private InputPropertyInfo _oldValue;
        private InputPropertyInfo _newValue;
        /// <summary>
        /// Holds a BannerFilterInputType value, not one of the Uuid, String or DateTime operation
        /// filter types that the other fields carry.
        /// </summary>
        private InputPropertyInfo _banner;
        /// <summary>
        /// The five fields from _id through _modifiedBy also appear in both sort classes below
        /// under the same wire names. Their strings must stay in step across all three classes.
        /// </summary>
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
    
        /// <summary>
        /// The element type is this same class, so And and Or nest recursively. Every element of
        /// the collection is itself a full filter with its own And and Or.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>> And
        {
            // The getter only casts _and.Value back to the declared parameter type. Reading And
            // after assigning null therefore gives null, and reading it before any assignment
            // returns whatever Value the untouched field holds.
            get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>>)_and.Value; }
            // The wire names "and" and "or" are lowercase while the others keep their property
            // casing. Each string must match the server schema exactly, because it is sent as
            // given.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }
    
        /// <summary>
        /// The converter attribute repeats the exact parameter type of the property. If the element
        /// type of Or changes, both the attribute and the property declaration must change
        /// together, or Newtonsoft.Json will pick a converter for the wrong type.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>>))]
        public QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>> Or
        {
            // Reads back the self-typed collection stored by the setter. As with And, each element
            // is a complete BannerChangeLogFilterInput with its own nested And and Or.
            get { return (QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.BannerChangeLogFilterInput>>)_or.Value; }
            // Writing Or replaces only _or and never touches _and, so assigning one combinator
            // does not clear the other.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }
        /// <summary>
        /// BannerId takes a UuidOperationFilterInput, the same type Id uses further down. The same
        /// filter object can therefore be assigned to either property.
        /// </summary>
        [System.ComponentModel.Description("Identyfikator baneru, którego dotyczy zmiana")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> BannerId
        {
            // This cast is the only conversion on read. The getter adds no validation and no
            // default, so what comes back is exactly what the last setter call stored.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_bannerId.Value; }
            // Each setter replaces the whole entry, so assigning twice keeps only the last value
            // and still produces a single field.
            set { _bannerId = new InputPropertyInfo { Name = "BannerId", Value = value }; }
        }
        /// <summary>
        /// The description names Title, Status and IsDraft as sample property names. These also
        /// appear as sort fields of BannerSortInput below, which shows the kind of strings this
        /// filter is compared against.
        /// </summary>
        [System.ComponentModel.Description("Nazwa zmienionej właściwości (np. \"Title\", \"Status\", \"IsDraft\")")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> PropertyName
        {
            // Reads the string operation filter back. The same StringOperationFilterInput type is
            // shared by OldValue, NewValue, CreatedBy and ModifiedBy.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_propertyName.Value; }
            // The wire name "PropertyName" is sent exactly as written. Changing its casing here
            // would send a different field name from the one the server schema defines.
            set { _propertyName = new InputPropertyInfo { Name = "PropertyName", Value = value }; }
        }
        /// <summary>
        /// Change entries for newly created properties hold null here, so filters on OldValue need
        /// to allow for null entries.
        /// </summary>
        [System.ComponentModel.Description("Poprzednia wartość (null dla nowo utworzonych właściwości)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> OldValue
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_oldValue.Value; }
            // As with every setter here, assigning null still records the wire name. A null
            // OldValue filter is then emitted as an explicit entry, not dropped.
            set { _oldValue = new InputPropertyInfo { Name = "OldValue", Value = value }; }
        }
        /// <summary>
        /// NewValue uses the same string operation filter type as OldValue. One filter object can
        /// be assigned to both when a query targets a value on either side of a change.
        /// </summary>
        [System.ComponentModel.Description("Nowa wartość")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> NewValue
        {
            // Returns the stored parameter as-is. Nothing here ties NewValue to OldValue or
            // PropertyName, so each is sent only if it was set itself.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_newValue.Value; }
            set { _newValue = new InputPropertyInfo { Name = "NewValue", Value = value }; }
        }
        /// <summary>
        /// Filters entries by fields of the related banner using the banner filter type. This lets
        /// a query select changes by banner attributes rather than only by BannerId.
        /// </summary>
        [System.ComponentModel.Description("Nawigacja do baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BannerFilterInputType>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerFilterInputType> Banner
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerFilterInputType>)_banner.Value; }
            // The wire name is Banner, the navigation field, not BannerId. Setting both produces
            // two entries in the built input object, BannerId first because _bannerId is checked
            // earlier.
            set { _banner = new InputPropertyInfo { Name = "Banner", Value = value }; }
        }
        /// <summary>
        /// The record's own Id, as opposed to BannerId. It is the change entry's identifier,
        /// filtered with the same UuidOperationFilterInput.
        /// </summary>
        [System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        /// <summary>
        /// CreatedAt and ModifiedAt use DateTimeOperationFilterInput, while CreatedBy and
        /// ModifiedBy below use string filters, because their descriptions mark them as user e-mail
        /// values.
        /// </summary>
        [System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value; }
            // Stores the wire name "CreatedAt". Like every name in this class, it matches the
            // property name letter for letter; only "and" and "or" differ.
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        /// <summary>
        /// Filters on the text of the creating user's e-mail. The comparison runs through
        /// StringOperationFilterInput, like the other string fields.
        /// </summary>
        [System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        [System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt
        {
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_modifiedAt.Value; }
            // Replacing the ModifiedAt filter overwrites the earlier InputPropertyInfo completely.
            // No merging of two date filters happens on the client side.
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        [System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy
        {
            // Reads back the last ModifiedBy filter. Before any assignment the result comes from
            // the untouched field, not from a default filter object.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_modifiedBy.Value; }
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
    
        /// <summary>
        /// Yields only the properties whose setter has run. Each setter stores a non-null wire
        /// name, so a Name check tells "never set" apart from "set". The yield order follows the
        /// field order, so reordering these blocks changes the order of the fields in the built
        /// input object.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The check is on Name, not Value. Assigning null to And still marks it as set, and it
            // is sent as an explicit entry rather than left out.
            if (_and.Name != null)
            {
                // The whole collection is yielded as one entry. The nested filters inside it are
                // not expanded here; their own fields are read later through their own
                // GetPropertyValues.
                yield return _and;
            }
            // The method is an iterator, so these Name checks run when the caller enumerates, not
            // when it calls the method. A property set between the call and the enumeration is
            // still included, and each enumeration reads the fields again.
            if (_or.Name != null)
            {
                yield return _or;
            }
            if (_bannerId.Name != null)
            {
                // Yielded after And and Or and before PropertyName. The output order depends only
                // on this block order, never on the order in which the setters were called.
                yield return _bannerId;
            }
            if (_propertyName.Name != null)
            {
                yield return _propertyName;
            }
            if (_oldValue.Name != null)
            {
                yield return _oldValue;
            }
            if (_newValue.Name != null)
            {
                yield return _newValue;
            }
            if (_banner.Name != null)
            {
                // Yields the Banner navigation entry whose value is a BannerFilterInputType. Its
                // contents are handled by whatever serializes that value.
                yield return _banner;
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
                // Last block in the sequence. A filter with only ModifiedBy set yields exactly one
                // entry, and one with nothing set yields none.
                yield return _modifiedBy;
            }
        }
    }
    
    /// <summary>
    /// Sort input for change-log entries. Every property is optional, and only the properties that
    /// have been set are sent, in field order.
    /// </summary>
    [System.ComponentModel.Description("Log zmian baneru - każda zmiana właściwości jest zapisywana jako osobny wpis")]
    public class BannerChangeLogSortInput
        : IGraphQlInputObject
    {
        /// <summary>
        /// Ten fields, the filter's set without And and Or. A sort input therefore has no
        /// combinators and nests only through the Banner field.
        /// </summary>
        private InputPropertyInfo _bannerId;
        private InputPropertyInfo _propertyName;
        private InputPropertyInfo _oldValue;
        private InputPropertyInfo _newValue;
        /// <summary>
        /// Holds a nested BannerSortInput, the one sort field here that carries an object instead
        /// of a direction.
        /// </summary>
        private InputPropertyInfo _banner;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        /// <summary>
        /// Each direction is a Nullable&lt;SortEnumType&gt; wrapped in QueryBuilderParameter. A
        /// null direction can be stored, and it is still emitted because the setter has run.
        /// </summary>
        [System.ComponentModel.Description("Identyfikator baneru, którego dotyczy zmiana")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> BannerId
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_bannerId.Value; }
            // Stores "BannerId", the same wire name the filter uses for this field. Both classes
            // describe the same change-log entry type.
            set { _bannerId = new InputPropertyInfo { Name = "BannerId", Value = value }; }
        }
        [System.ComponentModel.Description("Nazwa zmienionej właściwości (np. \"Title\", \"Status\", \"IsDraft\")")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> PropertyName
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_propertyName.Value; }
            // Writing PropertyName after BannerId does not change their output order.
            // GetPropertyValues always checks _bannerId before _propertyName.
            set { _propertyName = new InputPropertyInfo { Name = "PropertyName", Value = value }; }
        }
        /// <summary>
        /// Sorting by OldValue orders entries by the stored previous value text. The description
        /// states that this value is null for newly created properties.
        /// </summary>
        [System.ComponentModel.Description("Poprzednia wartość (null dla nowo utworzonych właściwości)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> OldValue
        {
            // Same cast pattern as the filter getters, but here the target is the nullable sort
            // direction parameter.
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_oldValue.Value; }
            set { _oldValue = new InputPropertyInfo { Name = "OldValue", Value = value }; }
        }
        [System.ComponentModel.Description("Nowa wartość")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> NewValue
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_newValue.Value; }
            set { _newValue = new InputPropertyInfo { Name = "NewValue", Value = value }; }
        }
        /// <summary>
        /// Sorting by the related banner takes a nested BannerSortInput instead of a direction
        /// value.
        /// </summary>
        [System.ComponentModel.Description("Nawigacja do baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BannerSortInput>))]
        public QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerSortInput> Banner
        {
            // The cast targets a QueryBuilderParameter of BannerSortInput, not of a direction.
            // Code that reads every sort property as a direction must treat Banner separately.
            get { return (QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BannerSortInput>)_banner.Value; }
            // Assigning a BannerSortInput here nests its own set fields under the Banner entry.
            // Which of them appear is decided by that object's own GetPropertyValues.
            set { _banner = new InputPropertyInfo { Name = "Banner", Value = value }; }
        }
        [System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Id
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_id.Value; }
            // "Id" here is the change-log entry's own identifier. BannerSortInput has a separate
            // Id field under the same wire name.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        [System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedAt
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdAt.Value; }
            // Like the other setters, this replaces any earlier CreatedAt entry. Two assignments
            // still give one entry carrying the last direction.
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        [System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedBy
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        [System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedAt
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedAt.Value; }
            // The audit fields CreatedAt through ModifiedBy repeat in every class of this file,
            // each with its own field and setter.
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        [System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedBy
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedBy.Value; }
            // "ModifiedBy" sorts by the modifying user's e-mail string, with the same nullable
            // direction type as the other plain fields.
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
    
        /// <summary>
        /// Same rule as in the filter: a property is yielded only after its setter has run, even
        /// with a null value. Properties are yielded in field order.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Several sort fields set on one instance all come out in one object, in this fixed
            // order, whatever order the caller set them in.
            if (_bannerId.Name != null)
            {
                yield return _bannerId;
            }
            if (_propertyName.Name != null)
            {
                yield return _propertyName;
            }
            if (_oldValue.Name != null)
            {
                yield return _oldValue;
            }
            if (_newValue.Name != null)
            {
                yield return _newValue;
            }
            if (_banner.Name != null)
            {
                // Yielded between NewValue and Id, so a nested banner sort lands in that position
                // among the change-log sort fields.
                yield return _banner;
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
                // Final check. An instance with nothing set yields an empty sequence, the same as
                // the other classes here.
                yield return _modifiedBy;
            }
        }
    }
    
    /// <summary>
    /// Sort input for banners. Each set property carries a SortEnumType direction.
    /// </summary>
    [System.ComponentModel.Description("Baner informacyjny wyświetlany użytkownikom systemu")]
    public class BannerSortInput
        : IGraphQlInputObject
    {
        /// <summary>
        /// Fourteen fields, one per sortable banner field. BannerChangeLogSortInput reaches these
        /// through its Banner property.
        /// </summary>
        private InputPropertyInfo _name;
        private InputPropertyInfo _title;
        private InputPropertyInfo _description;
        private InputPropertyInfo _bannerType;
        private InputPropertyInfo _startDateTime;
        private InputPropertyInfo _endDateTime;
        private InputPropertyInfo _destinationSystem;
        private InputPropertyInfo _isDraft;
        /// <summary>
        /// Backs the Status sort, a field whose value the server derives from IsDraft,
        /// StartDateTime and EndDateTime. It is still stored and emitted like any plain field.
        /// </summary>
        private InputPropertyInfo _status;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;
        /// <summary>
        /// Here the property Name and the InputPropertyInfo member Name are separate things. The
        /// setter stores the wire string "Name" in the latter, which GetPropertyValues then tests
        /// for null.
        /// </summary>
        [System.ComponentModel.Description("Nazwa baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Name
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_name.Value; }
            // Because the stored wire name is the non-null literal "Name", this field counts as
            // set after any assignment, null direction included.
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }
        [System.ComponentModel.Description("Tytuł baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Title
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_title.Value; }
            set { _title = new InputPropertyInfo { Name = "Title", Value = value }; }
        }
        [System.ComponentModel.Description("Opis/treść baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Description
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_description.Value; }
            set { _description = new InputPropertyInfo { Name = "Description", Value = value }; }
        }
        /// <summary>
        /// The description lists Info, Warning and Alert as banner types. This property sets only
        /// the sort direction for that field, not a type value.
        /// </summary>
        [System.ComponentModel.Description("Typ baneru (Info, Warning, Alert)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> BannerType
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_bannerType.Value; }
            set { _bannerType = new InputPropertyInfo { Name = "BannerType", Value = value }; }
        }
        [System.ComponentModel.Description("Data i czas rozpoczęcia wyświetlania baneru")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> StartDateTime
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_startDateTime.Value; }
            set { _startDateTime = new InputPropertyInfo { Name = "StartDateTime", Value = value }; }
        }
        /// <summary>
        /// The description marks EndDateTime as optional, so some banners may have no end value to
        /// sort on.
        /// </summary>
        [System.ComponentModel.Description("Data i czas zakończenia wyświetlania baneru (opcjonalne)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> EndDateTime
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_endDateTime.Value; }
            set { _endDateTime = new InputPropertyInfo { Name = "EndDateTime", Value = value }; }
        }
        [System.ComponentModel.Description("System docelowy, w którym baner ma być wyświetlany")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> DestinationSystem
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_destinationSystem.Value; }
            // Stores "DestinationSystem". The wire string must match the schema spelling exactly,
            // since it is sent unchanged.
            set { _destinationSystem = new InputPropertyInfo { Name = "DestinationSystem", Value = value }; }
        }
        [System.ComponentModel.Description("Flaga określająca czy baner jest w trybie roboczym")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> IsDraft
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_isDraft.Value; }
            // IsDraft and Status are separate sort fields. Setting both sends both, IsDraft first
            // because _isDraft is checked before _status.
            set { _isDraft = new InputPropertyInfo { Name = "IsDraft", Value = value }; }
        }
        /// <summary>
        /// Status is computed from IsDraft, StartDateTime and EndDateTime, so sorting by it orders
        /// banners by that derived state.
        /// </summary>
        [System.ComponentModel.Description("Status baneru obliczany dynamicznie na podstawie IsDraft, StartDateTime i EndDateTime")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Status
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_status.Value; }
            set { _status = new InputPropertyInfo { Name = "Status", Value = value }; }
        }
        [System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Id
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_id.Value; }
            // "Id" is the banner's own record id. The change-log sort exposes a different field
            // under the same wire name.
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }
        [System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedAt
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdAt.Value; }
            set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
        }
        [System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedBy
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdBy.Value; }
            set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
        }
        [System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedAt
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedAt.Value; }
            set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
        }
        [System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedBy
        {
            get { return (QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedBy.Value; }
            // Last setter. Like every setter here it builds a fresh InputPropertyInfo instead of
            // changing the existing one.
            set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
        }
    
        /// <summary>
        /// Emits only the sort fields that have been assigned, in declaration order from Name
        /// through ModifiedBy. An instance with nothing set yields an empty sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Checked first, so a set Name sort always leads the output, even when other fields
            // were assigned before it.
            if (_name.Name != null)
            {
                yield return _name;
            }
            if (_title.Name != null)
            {
                yield return _title;
            }
            if (_description.Name != null)
            {
                yield return _description;
            }
            if (_bannerType.Name != null)
            {
                yield return _bannerType;
            }
            if (_startDateTime.Name != null)
            {
                yield return _startDateTime;
            }
            if (_endDateTime.Name != null)
            {
                yield return _endDateTime;
            }
            if (_destinationSystem.Name != null)
            {
                yield return _destinationSystem;
            }
            if (_isDraft.Name != null)
            {
                yield return _isDraft;
            }
            if (_status.Name != null)
            {
                // Status is emitted after IsDraft and before Id, matching the field declarations
                // above.
                yield return _status;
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
                // Yields the last possible entry. With every property set, the sequence holds all
                // fourteen entries in declaration order.
                yield return _modifiedBy;
            }
        }
    }
}
