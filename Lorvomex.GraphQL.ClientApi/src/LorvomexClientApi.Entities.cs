#pragma warning disable CS1591
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
namespace Lorvomex.GraphQL.ClientApi {
    /// <summary>
    /// Dane adresowe firmy
    /// </summary>
    [Description("Dane adresowe firmy")]
    public class AddressFilterInput : IGraphQlInputObject {
        /// <summary>
        /// AddressFilterInput has one slot for each of its five address fields and one for each of
        /// the two and/or combinators. A slot stays empty until its property setter runs, and that
        /// assignment, not the value stored, decides whether the field is listed. Example: setting
        /// only City and ZipCode leaves five slots untouched, so GetPropertyValues yields two
        /// entries.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _addressLine;
        private InputPropertyInfo _zipCode;
        private InputPropertyInfo _city;
        private InputPropertyInfo _state;
        private InputPropertyInfo _country;

        /// <summary>
        /// And takes a collection of AddressFilterInput, so address filters can nest to any depth.
        /// Each inner object is itself an IGraphQlInputObject that lists its own assigned fields
        /// the same way. When this property is serialized, Newtonsoft.Json uses the converter named
        /// here.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AddressFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AddressFilterInput>> And{
            get {
                // The getter only casts back the object that the setter last stored. The
                // null-forgiving operator silences the nullable warning and adds no runtime check.
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<AddressFilterInput>>)_and.Value!;
            }
            set {
                // The setter replaces the whole slot rather than updating part of it. Assigning
                // twice keeps only the last value and still produces a single "and" entry. The
                // lowercase literal is the name that is emitted, whatever the C# property is
                // called.
                _and = new InputPropertyInfo{ Name = "and", Value = value };
            }
        }

        /// <summary>
        /// Or has its own slot separate from And, so both combinators can be set on one object.
        /// Both are then listed, with "and" ahead of "or".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<AddressFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<AddressFilterInput>> Or{
            get {
                // Reading Or before it has been assigned returns whatever the untouched slot holds
                // cast to the parameter type; no new parameter is created on read.
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<AddressFilterInput>>)_or.Value!;
            }
            set {
                // The literal "or" is fixed here, so renaming the C# property leaves the emitted
                // name unchanged.
                _or = new InputPropertyInfo{ Name = "or", Value = value };
            }
        }

        /// <summary>
        /// Adres
        /// </summary>
        [Description("Adres")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> AddressLine{
            // AddressLine, ZipCode, City, State and Country all take a StringOperationFilterInput.
            // Each field therefore carries its own string operator object rather than a plain
            // string.
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_addressLine.Value!;
            }
            set {
                // Unlike the lowercase and/or names, field names here are PascalCase literals.
                // They are written out exactly as given.
                _addressLine = new InputPropertyInfo{ Name = "AddressLine", Value = value };
            }
        }

        /// <summary>
        /// Kod pocztowy
        /// </summary>
        [Description("Kod pocztowy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ZipCode{
            // The cast type must match the type the setter accepts. Both use QueryBuilderParameter
            // of StringOperationFilterInput, so the cast cannot fail for values that came through
            // the setter.
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_zipCode.Value!;
            }
            set {
                // Assigning null still stores the name "ZipCode", so the field is then listed with
                // a null value. That is different from never assigning it, in which case the field
                // is left out.
                _zipCode = new InputPropertyInfo{ Name = "ZipCode", Value = value };
            }
        }

        /// <summary>
        /// Miasto
        /// </summary>
        [Description("Miasto")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> City{
            // City follows the same pattern: the getter reads the slot and does not create or
            // cache anything.
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_city.Value!;
            }
            set {
                // Each assignment builds a new InputPropertyInfo, so the name and the value always
                // change together.
                _city = new InputPropertyInfo{ Name = "City", Value = value };
            }
        }

        /// <summary>
        /// Województwo
        /// </summary>
        [Description("Województwo")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> State{
            // The State getter returns the last assigned parameter without copying or validating
            // it.
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_state.Value!;
            }
            set {
                // The wire name "State" matches the property name here. Only the literal decides
                // what is emitted.
                _state = new InputPropertyInfo{ Name = "State", Value = value };
            }
        }

        /// <summary>
        /// Kraj
        /// </summary>
        [Description("Kraj")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Country{
            // Country is the last address field, so it is also the last entry GetPropertyValues
            // can yield for this type.
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_country.Value!;
            }
            set {
                // A later assignment overwrites an earlier one. The field is never listed twice.
                _country = new InputPropertyInfo{ Name = "Country", Value = value };
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IGraphQlInputObject reference. Because it is a yield iterator, the fields are read when
        /// the sequence is enumerated, not when the method is called. An assignment made after
        /// getting the sequence but before iterating it is therefore included. The order is fixed
        /// by the if chain, not by the order of assignment.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // A non-null Name is the only marker tested. Every setter writes a literal name, so
            // any property assigned at least once passes, whatever its value.
            if (_and.Name != null) {
                yield return _and;
            }
            if (_or.Name != null) {
                yield return _or;
            }
            // The combinators come out first, then the five address fields in declaration order.
            // Example: assigning Country before AddressLine still yields AddressLine ahead of
            // Country.
            if (_addressLine.Name != null) {
                yield return _addressLine;
            }
            if (_zipCode.Name != null) {
                yield return _zipCode;
            }
            if (_city.Name != null) {
                yield return _city;
            }
            if (_state.Name != null) {
                yield return _state;
            }
            // No further check follows. When nothing was assigned, the sequence is empty.
            if (_country.Name != null) {
                yield return _country;
            }
        }
    }
    /// <summary>
    /// This list filter applies one CloudServiceAvailabilityTenantFilterInput to a list: All, None
    /// and Some each take a single element filter. Any takes a nullable bool instead of a filter.
    /// There are no and/or combinators here.
    /// </summary>
    public class ListFilterInputTypeOfCloudServiceAvailabilityTenantFilterInput : IGraphQlInputObject {
        /// <summary>
        /// Each of the four slots is filled only by its own setter, so any mix of the quantifiers
        /// can be set at once.
        /// </summary>
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;

        /// <summary>
        /// All, None and Some share the element filter type. Only the wire name stored by the
        /// setter tells them apart.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityTenantFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput> All{
            get {
                return (QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput>)_all.Value!;
            }
            set {
                // The lowercase literal "all" is the emitted name. A second assignment replaces
                // the first.
                _all = new InputPropertyInfo{ Name = "all", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityTenantFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput> None{
            get {
                return (QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput>)_none.Value!;
            }
            set {
                // The setter for None stores "none". Setting both All and None yields two separate
                // entries.
                _none = new InputPropertyInfo{ Name = "none", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<CloudServiceAvailabilityTenantFilterInput>))]
        public QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput> Some{
            get {
                return (QueryBuilderParameter<CloudServiceAvailabilityTenantFilterInput>)_some.Value!;
            }
            set {
                // Some gets its own slot under "some", independent of the other quantifiers.
                _some = new InputPropertyInfo{ Name = "some", Value = value };
            }
        }

        /// <summary>
        /// Any is typed QueryBuilderParameter of a nullable bool, so its converter handles a bool
        /// rather than an element filter object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Any{
            get {
                return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value!;
            }
            set {
                // A parameter holding a null bool is still listed once assigned, because this
                // check looks only at the name.
                _any = new InputPropertyInfo{ Name = "any", Value = value };
            }
        }

        /// <summary>
        /// Yields all, none, some and any in that order, leaving out the slots that were never
        /// assigned. Because it is lazy, it reflects the fields at the moment of enumeration.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_all.Name != null) {
                yield return _all;
            }
            if (_none.Name != null) {
                yield return _none;
            }
            if (_some.Name != null) {
                yield return _some;
            }
            if (_any.Name != null) {
                yield return _any;
            }
        }
    }
    /// <summary>
    /// VatRegisterSortInput marks fields of a VAT register for sorting. Every property takes a
    /// nullable SortEnumType, so one object can mark several fields at once. Entries come out in
    /// declaration order. Example: assigning Id and then Name yields Name first and Id last.
    /// </summary>
    public class VatRegisterSortInput : IGraphQlInputObject {
        /// <summary>
        /// All ten slots hold the same parameter type; only the name literal differs between them.
        /// </summary>
        private InputPropertyInfo _name;
        private InputPropertyInfo _type;
        private InputPropertyInfo _kindId;
        private InputPropertyInfo _kindName;
        private InputPropertyInfo _correction;
        private InputPropertyInfo _margin;
        private InputPropertyInfo _isActive;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _sourceId;
        private InputPropertyInfo _id;

        /// <summary>
        /// Every converter in this class has the same nullable SortEnumType argument, matching the
        /// property type it is attached to.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Name{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_name.Value!;
            }
            set {
                // The literal "Name" is the emitted key for this slot.
                _name = new InputPropertyInfo{ Name = "Name", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Type{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_type.Value!;
            }
            set {
                // Type is sorted on its own and keeps its own slot. Assigning it does not affect
                // any other field.
                _type = new InputPropertyInfo{ Name = "Type", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> KindId{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_kindId.Value!;
            }
            set {
                // KindId and KindName are separate slots, so both can be given sort values in the
                // same object.
                _kindId = new InputPropertyInfo{ Name = "KindId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> KindName{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_kindName.Value!;
            }
            set {
                _kindName = new InputPropertyInfo{ Name = "KindName", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Correction{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_correction.Value!;
            }
            set {
                // Correction follows the same setter pattern, replacing the whole slot each time.
                _correction = new InputPropertyInfo{ Name = "Correction", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Margin{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_margin.Value!;
            }
            set {
                // A later assignment to Margin overwrites the earlier one, so one object cannot
                // hold two sort values for the same field.
                _margin = new InputPropertyInfo{ Name = "Margin", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> IsActive{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_isActive.Value!;
            }
            set {
                // The wire name "IsActive" keeps the Is prefix exactly as written.
                _isActive = new InputPropertyInfo{ Name = "IsActive", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CompanyId{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_companyId.Value!;
            }
            set {
                // CompanyId and SourceId are sort keys here, not filters. They carry only a sort
                // enum value.
                _companyId = new InputPropertyInfo{ Name = "CompanyId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> SourceId{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_sourceId.Value!;
            }
            set {
                _sourceId = new InputPropertyInfo{ Name = "SourceId", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Id{
            get {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_id.Value!;
            }
            set {
                // Id is the last declared field, so it is always listed last when it is set.
                _id = new InputPropertyInfo{ Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// Goes through the ten slots in a fixed order: Name, Type, KindId, KindName, Correction,
        /// Margin, IsActive, CompanyId, SourceId, Id. It yields only those that were assigned. If a
        /// caller needs a different order, it must use separate objects, because assignment order
        /// is ignored.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_name.Name != null) {
                yield return _name;
            }
            if (_type.Name != null) {
                yield return _type;
            }
            if (_kindId.Name != null) {
                yield return _kindId;
            }
            if (_kindName.Name != null) {
                yield return _kindName;
            }
            if (_correction.Name != null) {
                yield return _correction;
            }
            if (_margin.Name != null) {
                yield return _margin;
            }
            if (_isActive.Name != null) {
                yield return _isActive;
            }
            if (_companyId.Name != null) {
                yield return _companyId;
            }
            if (_sourceId.Name != null) {
                yield return _sourceId;
            }
            // With nothing assigned the sequence is empty, and an empty sort object produces no
            // entries.
            if (_id.Name != null) {
                yield return _id;
            }
        }
    }
    /// <summary>
    /// EnvironmentTypeOperationFilterInput compares an EnvironmentType field. Eq and Neq take one
    /// nullable value, while In and Nin take a collection. There is no and/or nesting, so combined
    /// conditions have to be built at the entity filter level.
    /// </summary>
    public class EnvironmentTypeOperationFilterInput : IGraphQlInputObject {
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;

        /// <summary>
        /// Eq wraps a nullable EnvironmentType, so a null enum value can be assigned and is then
        /// listed under "eq".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<EnvironmentType>>))]
        public QueryBuilderParameter<System.Nullable<EnvironmentType>> Eq{
            get {
                return (QueryBuilderParameter<System.Nullable<EnvironmentType>>)_eq.Value!;
            }
            set {
                // The lowercase literal "eq" is written out exactly as given.
                _eq = new InputPropertyInfo{ Name = "eq", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<EnvironmentType>>))]
        public QueryBuilderParameter<System.Nullable<EnvironmentType>> Neq{
            get {
                return (QueryBuilderParameter<System.Nullable<EnvironmentType>>)_neq.Value!;
            }
            set {
                // Neq keeps a separate slot, so Eq and Neq can both be set and both listed.
                _neq = new InputPropertyInfo{ Name = "neq", Value = value };
            }
        }

        /// <summary>
        /// In takes an ICollection of non-nullable EnvironmentType, unlike the nullable
        /// single-value operators above.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentType>> In{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentType>>)_in.Value!;
            }
            set {
                // The entry is named "in" even though the collection may be empty. The check looks
                // only at the name, not at how many items there are.
                _in = new InputPropertyInfo{ Name = "in", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentType>> Nin{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentType>>)_nin.Value!;
            }
            set {
                // Nin mirrors In under the name "nin".
                _nin = new InputPropertyInfo{ Name = "nin", Value = value };
            }
        }

        /// <summary>
        /// Yields eq, neq, in and nin in that order. Each slot is checked at enumeration time.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_eq.Name != null) {
                yield return _eq;
            }
            if (_neq.Name != null) {
                yield return _neq;
            }
            if (_in.Name != null) {
                yield return _in;
            }
            if (_nin.Name != null) {
                yield return _nin;
            }
        }
    }
    /// <summary>
    /// EnvironmentStatusOperationFilterInput has the same four-operator shape over
    /// EnvironmentStatus. The two enum filters are separate classes, so a change to one does not
    /// carry over to the other.
    /// </summary>
    public class EnvironmentStatusOperationFilterInput : IGraphQlInputObject {
        /// <summary>
        /// The slot names repeat those of the EnvironmentType filter, but they are separate
        /// instance fields of this class.
        /// </summary>
        private InputPropertyInfo _eq;
        private InputPropertyInfo _neq;
        private InputPropertyInfo _in;
        private InputPropertyInfo _nin;

        /// <summary>
        /// The converter argument is the nullable EnvironmentStatus, matching Eq's declared type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<EnvironmentStatus>>))]
        public QueryBuilderParameter<System.Nullable<EnvironmentStatus>> Eq{
            get {
                return (QueryBuilderParameter<System.Nullable<EnvironmentStatus>>)_eq.Value!;
            }
            set {
                _eq = new InputPropertyInfo{ Name = "eq", Value = value };
            }
        }

        /// <summary>
        /// Neq keeps its own slot, independent of Eq.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<EnvironmentStatus>>))]
        public QueryBuilderParameter<System.Nullable<EnvironmentStatus>> Neq{
            get {
                return (QueryBuilderParameter<System.Nullable<EnvironmentStatus>>)_neq.Value!;
            }
            set {
                _neq = new InputPropertyInfo{ Name = "neq", Value = value };
            }
        }

        /// <summary>
        /// In expects an ICollection of EnvironmentStatus values, and the cast in the getter relies
        /// on that exact type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentStatus>> In{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentStatus>>)_in.Value!;
            }
            set {
                _in = new InputPropertyInfo{ Name = "in", Value = value };
            }
        }

        /// <summary>
        /// Nin collects the status values to exclude, under the literal "nin".
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<EnvironmentStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentStatus>> Nin{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<EnvironmentStatus>>)_nin.Value!;
            }
            set {
                _nin = new InputPropertyInfo{ Name = "nin", Value = value };
            }
        }

        /// <summary>
        /// As with the type filter, the order is eq, neq, in, nin, and only assigned slots are
        /// yielded.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_eq.Name != null) {
                yield return _eq;
            }
            if (_neq.Name != null) {
                yield return _neq;
            }
            if (_in.Name != null) {
                yield return _in;
            }
            if (_nin.Name != null) {
                yield return _nin;
            }
        }
    }
    /// <summary>
    /// This list filter applies one RoleReadEntityFilterInput with the all/none/some quantifiers
    /// and takes a nullable bool for any. It has the same shape as the tenant availability list
    /// filter, but the element type is different.
    /// </summary>
    public class ListFilterInputTypeOfRoleReadEntityFilterInput : IGraphQlInputObject {
        private InputPropertyInfo _all;
        private InputPropertyInfo _none;
        private InputPropertyInfo _some;
        private InputPropertyInfo _any;

        /// <summary>
        /// All takes a role filter object, not a collection, so one element condition goes with
        /// each quantifier.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleReadEntityFilterInput> All{
            get {
                return (QueryBuilderParameter<RoleReadEntityFilterInput>)_all.Value!;
            }
            set {
                _all = new InputPropertyInfo{ Name = "all", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleReadEntityFilterInput> None{
            get {
                return (QueryBuilderParameter<RoleReadEntityFilterInput>)_none.Value!;
            }
            set {
                // None is stored under "none" and listed only if assigned.
                _none = new InputPropertyInfo{ Name = "none", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleReadEntityFilterInput>))]
        public QueryBuilderParameter<RoleReadEntityFilterInput> Some{
            get {
                return (QueryBuilderParameter<RoleReadEntityFilterInput>)_some.Value!;
            }
            set {
                // Some has its own slot; setting it does not clear All or None.
                _some = new InputPropertyInfo{ Name = "some", Value = value };
            }
        }

        /// <summary>
        /// Any is the only member here that is not a role filter, and its converter handles a
        /// nullable bool.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Any{
            get {
                return (QueryBuilderParameter<System.Nullable<bool>>)_any.Value!;
            }
            set {
                _any = new InputPropertyInfo{ Name = "any", Value = value };
            }
        }

        /// <summary>
        /// Yields all, none, some and any in declaration order, each only when its name is set.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_all.Name != null) {
                yield return _all;
            }
            if (_none.Name != null) {
                yield return _none;
            }
            if (_some.Name != null) {
                yield return _some;
            }
            if (_any.Name != null) {
                yield return _any;
            }
        }
    }
    /// <summary>
    /// TenantReadEntityFilterInput filters tenants through 21 slots: the and/or combinators,
    /// string, enum, date, bool and uuid operation filters, list filters for companies and users,
    /// and a nested address filter. Each nested value is its own IGraphQlInputObject, so one tenant
    /// query can reach into related companies, users and the address.
    /// </summary>
    public class TenantReadEntityFilterInput : IGraphQlInputObject {
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _name;
        private InputPropertyInfo _subscriptionNumber;
        private InputPropertyInfo _status;
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _identifierType;
        private InputPropertyInfo _vatNumberUe;
        private InputPropertyInfo _companys;
        private InputPropertyInfo _users;
        private InputPropertyInfo _decisionReason;
        private InputPropertyInfo _decisionDate;
        private InputPropertyInfo _sourceService;
        private InputPropertyInfo _desktopStatus;
        private InputPropertyInfo _address;
        private InputPropertyInfo _accountOffice;
        private InputPropertyInfo _id;
        private InputPropertyInfo _createdAt;
        private InputPropertyInfo _createdBy;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// And and Or hold collections of TenantReadEntityFilterInput, so tenant conditions can be
        /// grouped recursively.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>> And{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>>)_and.Value!;
            }
            set {
                _and = new InputPropertyInfo{ Name = "and", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>> Or{
            get {
                return (QueryBuilderParameter<System.Collections.Generic.ICollection<TenantReadEntityFilterInput>>)_or.Value!;
            }
            set {
                _or = new InputPropertyInfo{ Name = "or", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value!;
            }
            set {
                // The property is called Name and so is the InputPropertyInfo member it
                // initializes. The left side is the member, the right side is the literal "Name".
                _name = new InputPropertyInfo{ Name = "Name", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> SubscriptionNumber{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_subscriptionNumber.Value!;
            }
            set {
                _subscriptionNumber = new InputPropertyInfo{ Name = "SubscriptionNumber", Value = value };
            }
        }

        /// <summary>
        /// Status uses TenantStatusOperationFilterInput, so tenant states are filtered with that
        /// type's operators rather than by string.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantStatusOperationFilterInput>))]
        public QueryBuilderParameter<TenantStatusOperationFilterInput> Status{
            get {
                return (QueryBuilderParameter<TenantStatusOperationFilterInput>)_status.Value!;
            }
            set {
                _status = new InputPropertyInfo{ Name = "Status", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Identifier{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_identifier.Value!;
            }
            set {
                _identifier = new InputPropertyInfo{ Name = "Identifier", Value = value };
            }
        }

        /// <summary>
        /// IdentifierType has its own operation filter type, separate from the string filter on
        /// Identifier.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierTypeOperationFilterInput>))]
        public QueryBuilderParameter<IdentifierTypeOperationFilterInput> IdentifierType{
            get {
                return (QueryBuilderParameter<IdentifierTypeOperationFilterInput>)_identifierType.Value!;
            }
            set {
                _identifierType = new InputPropertyInfo{ Name = "IdentifierType", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> VatNumberUe{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_vatNumberUe.Value!;
            }
            set {
                // The emitted name is "VatNumberUE", with uppercase UE, while the property is
                // VatNumberUe. Only the literal decides what is written out.
                _vatNumberUe = new InputPropertyInfo{ Name = "VatNumberUE", Value = value };
            }
        }

        /// <summary>
        /// Companys takes a list filter over company entities, so its quantifiers decide how many
        /// related companies must match. The spelling Companys appears in both the property and the
        /// literal.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCompanyReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCompanyReadEntityFilterInput> Companys{
            get {
                return (QueryBuilderParameter<ListFilterInputTypeOfCompanyReadEntityFilterInput>)_companys.Value!;
            }
            set {
                _companys = new InputPropertyInfo{ Name = "Companys", Value = value };
            }
        }

        /// <summary>
        /// Users works like Companys but wraps user entity filters.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfUserReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfUserReadEntityFilterInput> Users{
            get {
                return (QueryBuilderParameter<ListFilterInputTypeOfUserReadEntityFilterInput>)_users.Value!;
            }
            set {
                _users = new InputPropertyInfo{ Name = "Users", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> DecisionReason{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_decisionReason.Value!;
            }
            set {
                _decisionReason = new InputPropertyInfo{ Name = "DecisionReason", Value = value };
            }
        }

        /// <summary>
        /// DecisionDate, CreatedAt and ModifiedAt take DateTimeOperationFilterInput, so each date
        /// gets its own operator object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> DecisionDate{
            get {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_decisionDate.Value!;
            }
            set {
                _decisionDate = new InputPropertyInfo{ Name = "DecisionDate", Value = value };
            }
        }

        /// <summary>
        /// SourceService and DesktopStatus each have their own enum operation filter type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<SourceServiceEnumOperationFilterInput>))]
        public QueryBuilderParameter<SourceServiceEnumOperationFilterInput> SourceService{
            get {
                return (QueryBuilderParameter<SourceServiceEnumOperationFilterInput>)_sourceService.Value!;
            }
            set {
                _sourceService = new InputPropertyInfo{ Name = "SourceService", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DesktopStatusOperationFilterInput>))]
        public QueryBuilderParameter<DesktopStatusOperationFilterInput> DesktopStatus{
            get {
                return (QueryBuilderParameter<DesktopStatusOperationFilterInput>)_desktopStatus.Value!;
            }
            set {
                _desktopStatus = new InputPropertyInfo{ Name = "DesktopStatus", Value = value };
            }
        }

        /// <summary>
        /// Address takes AddressReadEntityFilterInput, not the AddressFilterInput defined above, so
        /// the two address filter types cannot be swapped here.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressReadEntityFilterInput>))]
        public QueryBuilderParameter<AddressReadEntityFilterInput> Address{
            get {
                return (QueryBuilderParameter<AddressReadEntityFilterInput>)_address.Value!;
            }
            set {
                _address = new InputPropertyInfo{ Name = "Address", Value = value };
            }
        }

        /// <summary>
        /// AccountOffice is filtered through BooleanOperationFilterInput rather than a plain bool.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> AccountOffice{
            get {
                return (QueryBuilderParameter<BooleanOperationFilterInput>)_accountOffice.Value!;
            }
            set {
                _accountOffice = new InputPropertyInfo{ Name = "AccountOffice", Value = value };
            }
        }

        /// <summary>
        /// Id uses UuidOperationFilterInput, so identifiers are compared through that type rather
        /// than as strings.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id{
            get {
                return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value!;
            }
            set {
                _id = new InputPropertyInfo{ Name = "Id", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt{
            get {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value!;
            }
            set {
                _createdAt = new InputPropertyInfo{ Name = "CreatedAt", Value = value };
            }
        }

        /// <summary>
        /// CreatedBy and ModifiedBy are string-filtered, while their matching timestamps use the
        /// date filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value!;
            }
            set {
                _createdBy = new InputPropertyInfo{ Name = "CreatedBy", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt{
            get {
                return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value!;
            }
            set {
                _modifiedAt = new InputPropertyInfo{ Name = "ModifiedAt", Value = value };
            }
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy{
            get {
                return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value!;
            }
            set {
                // ModifiedBy is the last declared slot, so when it is set it is always the last
                // entry listed.
                _modifiedBy = new InputPropertyInfo{ Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// Goes through all 21 slots in declaration order: combinators first, then the descriptive
        /// fields, then Id and the four created/modified fields. It yields only the assigned ones.
        /// Nested filters appear here as single entries, and their inner fields are listed only
        /// when those objects are enumerated in turn.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if (_and.Name != null) {
                yield return _and;
            }
            if (_or.Name != null) {
                yield return _or;
            }
            if (_name.Name != null) {
                yield return _name;
            }
            if (_subscriptionNumber.Name != null) {
                yield return _subscriptionNumber;
            }
            if (_status.Name != null) {
                yield return _status;
            }
            if (_identifier.Name != null) {
                yield return _identifier;
            }
            if (_identifierType.Name != null) {
                yield return _identifierType;
            }
            if (_vatNumberUe.Name != null) {
                yield return _vatNumberUe;
            }
            // Companys is listed as one entry even if its list filter has several quantifiers set.
            if (_companys.Name != null) {
                yield return _companys;
            }
            if (_users.Name != null) {
                yield return _users;
            }
            if (_decisionReason.Name != null) {
                yield return _decisionReason;
            }
            if (_decisionDate.Name != null) {
                yield return _decisionDate;
            }
            if (_sourceService.Name != null) {
                yield return _sourceService;
            }
            if (_desktopStatus.Name != null) {
                yield return _desktopStatus;
            }
            if (_address.Name != null) {
                yield return _address;
            }
            if (_accountOffice.Name != null) {
                yield return _accountOffice;
            }
            // Id comes after the descriptive fields and before the created/modified fields, no
            // matter when it was assigned.
            if (_id.Name != null) {
                yield return _id;
            }
            if (_createdAt.Name != null) {
                yield return _createdAt;
            }
            if (_createdBy.Name != null) {
                yield return _createdBy;
            }
            if (_modifiedAt.Name != null) {
                yield return _modifiedAt;
            }
            if (_modifiedBy.Name != null) {
                yield return _modifiedBy;
            }
        }
    }
}
#pragma warning restore CS1591
#nullable restore
