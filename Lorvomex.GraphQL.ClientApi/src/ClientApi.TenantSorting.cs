/*
 * Builds the GraphQL input objects that sort role assignments, roles, organisations and available
 * profiles, and the one that filters available profiles. Each class keeps one InputPropertyInfo
 * per field, which pairs a wire name with a QueryBuilderParameter value. Property setters fill
 * that pair, and getters cast its value back to the property type. Data leaves through the
 * explicit IGraphQlInputObject.GetPropertyValues implementation, which checks the fields in a
 * fixed order and yields only those that have a wire name. Inputs nest through properties typed as
 * other inputs, such as RoleAssignmentSortInput.Tenant holding a TenantSortInput, and the filter
 * nests itself through And and Or.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.ComponentModel;
    using Newtonsoft.Json;
    
    
    /// <summary>
    /// Sort input for role assignments. Each property wraps a QueryBuilderParameter, and each
    /// setter records the GraphQL field name with the value, so the object can tell "set to null"
    /// apart from "never set".
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Przypisanie roli")]
    public class RoleAssignmentSortInput : IGraphQlInputObject {
        
        /// <summary>
        /// Each backing field holds the wire name and the value together. Name stays null until the
        /// matching setter runs, and GetPropertyValues relies on that as its only "was set" flag.
        /// </summary>
        private InputPropertyInfo _user;
        
        private InputPropertyInfo _userId;
        
        /// <summary>
        /// Holds a TenantSortInput parameter, so once set, the whole nested organisation sort is
        /// yielded as a single entry under "Tenant" beside this class's own fields.
        /// </summary>
        private InputPropertyInfo _tenant;
        
        private InputPropertyInfo _tenantId;
        
        /// <summary>
        /// GetPropertyValues checks _roleId before _role, which reverses the User/UserId and
        /// Tenant/TenantId pairs above. Reordering these declarations alone changes nothing in the
        /// request; only the order of the checks in GetPropertyValues does.
        /// </summary>
        private InputPropertyInfo _roleId;
        
        private InputPropertyInfo _role;
        
        private InputPropertyInfo _company;
        
        private InputPropertyInfo _companyId;
        
        /// <summary>
        /// The five fields from _id to _modifiedBy are the record metadata columns, and
        /// RoleSortInput and TenantSortInput end with them too, using the same wire names "Id",
        /// "CreatedAt", "CreatedBy", "ModifiedAt" and "ModifiedBy".
        /// </summary>
        private InputPropertyInfo _id;
        
        private InputPropertyInfo _createdAt;
        
        private InputPropertyInfo _createdBy;
        
        private InputPropertyInfo _modifiedAt;
        
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Nested sort on the related user; its own GetPropertyValues decides which of its fields
        /// are sent.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Użytkownik")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UserSortInput>))]
        public QueryBuilderParameter<UserSortInput> User {
            get {
                // On an unset field Value is null, so the cast gives null rather than throwing; a
                // null getter result cannot show whether the field was never set or set to null.
                return ((QueryBuilderParameter<UserSortInput>)(_user.Value));
            }
            // The literal "User", not the C# property name, is what GetPropertyValues hands on, so
            // renaming the property leaves the request unchanged.
            set {
                // Replaces the whole pair, so setting the property again overwrites the earlier
                // value instead of adding a second entry.
                _user = new InputPropertyInfo {
                        Name = "User",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Sort direction for the user identifier; null inside a set parameter is still sent.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Id Użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> UserId {
            // Only the UserId setter writes the private _userId, so the cast below meets either
            // null or a QueryBuilderParameter<Nullable<SortEnumType>> and cannot fail on a
            // mismatched type.
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_userId.Value));
            }
            set {
                _userId = new InputPropertyInfo {
                        Name = "UserId",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Nested sort on the related organisation, using TenantSortInput below.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Organizacja")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantSortInput>))]
        public QueryBuilderParameter<TenantSortInput> Tenant {
            // Example: to sort assignments through the organisation, set Tenant to a parameter
            // carrying a TenantSortInput whose Name property is set; GetPropertyValues here then
            // yields one "Tenant" entry, and that nested object yields one "Name" entry.
            get {
                return ((QueryBuilderParameter<TenantSortInput>)(_tenant.Value));
            }
            set {
                _tenant = new InputPropertyInfo {
                        Name = "Tenant",
                        Value = value};
            }
        }
        
        /// <summary>
        /// TenantId is independent of the nested Tenant sort above. Both can be set on one
        /// instance, and both are then yielded, Tenant first.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Id organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> TenantId {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_tenantId.Value));
            }
            set {
                _tenantId = new InputPropertyInfo {
                        Name = "TenantId",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Because RoleId is checked before Role, setting Role first and RoleId second still yields
        /// RoleId, then Role.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Id Roli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> RoleId {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_roleId.Value));
            }
            set {
                _roleId = new InputPropertyInfo {
                        Name = "RoleId",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Nested sort on the related role, using RoleSortInput below.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Rola")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<RoleSortInput>))]
        public QueryBuilderParameter<RoleSortInput> Role {
            get {
                return ((QueryBuilderParameter<RoleSortInput>)(_role.Value));
            }
            set {
                _role = new InputPropertyInfo {
                        Name = "Role",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Nested sort on the related company object.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Obiekt Company")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<CompanySortInput>))]
        public QueryBuilderParameter<CompanySortInput> Company {
            // A null from this getter does not tell whether Company will be sent; enumerate
            // GetPropertyValues for that, since only the Name in _company decides it.
            get {
                return ((QueryBuilderParameter<CompanySortInput>)(_company.Value));
            }
            set {
                _company = new InputPropertyInfo {
                        Name = "Company",
                        Value = value};
            }
        }
        
        /// <summary>
        /// CompanyId and Company are separate entries. When both are set they come out as Company,
        /// then CompanyId.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Id firmy")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CompanyId {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_companyId.Value));
            }
            set {
                _companyId = new InputPropertyInfo {
                        Name = "CompanyId",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Id is this record's own identifier column, a separate entry from the UserId, TenantId,
        /// RoleId and CompanyId fields above.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Id {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_id.Value));
            }
            set {
                _id = new InputPropertyInfo {
                        Name = "Id",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdAt.Value));
            }
            set {
                _createdAt = new InputPropertyInfo {
                        Name = "CreatedAt",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Like every scalar field in these sort inputs, CreatedBy takes only a sort direction,
        /// never a value to match, so the property type says nothing about the column's data type.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdBy.Value));
            }
            set {
                _createdBy = new InputPropertyInfo {
                        Name = "CreatedBy",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedAt.Value));
            }
            set {
                _modifiedAt = new InputPropertyInfo {
                        Name = "ModifiedAt",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedBy.Value));
            }
            set {
                _modifiedBy = new InputPropertyInfo {
                        Name = "ModifiedBy",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Yields only the fields whose setter has run, in this fixed order, so the request carries
        /// just what the caller chose. A field never assigned keeps its default, whose Name is
        /// null, and is skipped. Assigning null to a property still sets Name, so that field is
        /// yielded with a null value rather than left out. Once a field is set, there is no way to
        /// return it to the unsent state on the same instance.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Fields are sent in declaration order, not in the order the caller set them; if the
            // server honours field order within one sort object, this order decides precedence.
            if ((_user.Name != null)) {
                // Worked example: with only CreatedAt and User set, this is the first entry
                // yielded and _createdAt is the second. The other eleven of the thirteen checks
                // yield nothing, so the request carries two entries.
                yield return _user;
            }
            // The iterator is lazy: these checks run only while the caller enumerates, not when
            // GetPropertyValues() is called. A setter that runs after the call but before
            // enumeration is therefore still reflected.
            if ((_userId.Name != null)) {
                yield return _userId;
            }
            if ((_tenant.Name != null)) {
                yield return _tenant;
            }
            if ((_tenantId.Name != null)) {
                yield return _tenantId;
            }
            if ((_roleId.Name != null)) {
                yield return _roleId;
            }
            if ((_role.Name != null)) {
                yield return _role;
            }
            if ((_company.Name != null)) {
                yield return _company;
            }
            if ((_companyId.Name != null)) {
                yield return _companyId;
            }
            if ((_id.Name != null)) {
                yield return _id;
            }
            if ((_createdAt.Name != null)) {
                yield return _createdAt;
            }
            if ((_createdBy.Name != null)) {
                yield return _createdBy;
            }
            if ((_modifiedAt.Name != null)) {
                yield return _modifiedAt;
            }
            if ((_modifiedBy.Name != null)) {
                // Enumerating the result a second time runs every check again against the current
                // fields, so two enumerations with a setter call between them can yield different
                // entries.
                yield return _modifiedBy;
            }
        }
    }
    
    /// <summary>
    /// Sort input for roles. It follows the same rule as the other inputs: only fields whose setter
    /// ran are sent.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Rola")]
    public class RoleSortInput : IGraphQlInputObject {
        
        /// <summary>
        /// In GetPropertyValues, _name.Name is this pair's wire name, not the Name sort property of
        /// this class, so that check never reads the sort direction itself.
        /// </summary>
        private InputPropertyInfo _name;
        
        private InputPropertyInfo _systemType;
        
        /// <summary>
        /// BusinessName has its own backing pair and wire name, so setting it leaves Name
        /// untouched, and both can be yielded together, Name first.
        /// </summary>
        private InputPropertyInfo _businessName;
        
        private InputPropertyInfo _id;
        
        private InputPropertyInfo _createdAt;
        
        private InputPropertyInfo _createdBy;
        
        private InputPropertyInfo _modifiedAt;
        
        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Sort direction for the role name; the wire name is "Name", matching the property.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa roli")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Name {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_name.Value));
            }
            set {
                _name = new InputPropertyInfo {
                        Name = "Name",
                        Value = value};
            }
        }
        
        /// <summary>
        /// SystemType, like the other scalar fields here, is yielded only after its setter runs;
        /// reading the getter beforehand returns null.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Nazwa systemu, którego dotyczy rola")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> SystemType {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_systemType.Value));
            }
            set {
                _systemType = new InputPropertyInfo {
                        Name = "SystemType",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Nazwa roli przezentowana w aplikacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> BusinessName {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_businessName.Value));
            }
            set {
                _businessName = new InputPropertyInfo {
                        Name = "BusinessName",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Id {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_id.Value));
            }
            set {
                _id = new InputPropertyInfo {
                        Name = "Id",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdAt.Value));
            }
            set {
                _createdAt = new InputPropertyInfo {
                        Name = "CreatedAt",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdBy.Value));
            }
            set {
                _createdBy = new InputPropertyInfo {
                        Name = "CreatedBy",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedAt.Value));
            }
            set {
                _modifiedAt = new InputPropertyInfo {
                        Name = "ModifiedAt",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedBy.Value));
            }
            set {
                _modifiedBy = new InputPropertyInfo {
                        Name = "ModifiedBy",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Same "set means sent" rule as the other inputs; an instance with nothing set yields no
        /// fields, so it is sent as an empty object.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // As an explicit interface member, this method can be reached only through an
            // IGraphQlInputObject reference, such as a cast of the instance, and not through a
            // RoleSortInput variable.
            if ((_name.Name != null)) {
                // Example: with Name and ModifiedAt set, this yields Name first and ModifiedAt
                // last. With nothing set, no check passes and the sequence is empty, which is not
                // the same as null, since an iterator method never returns null.
                yield return _name;
            }
            if ((_systemType.Name != null)) {
                yield return _systemType;
            }
            if ((_businessName.Name != null)) {
                yield return _businessName;
            }
            if ((_id.Name != null)) {
                yield return _id;
            }
            if ((_createdAt.Name != null)) {
                yield return _createdAt;
            }
            if ((_createdBy.Name != null)) {
                yield return _createdBy;
            }
            if ((_modifiedAt.Name != null)) {
                yield return _modifiedAt;
            }
            if ((_modifiedBy.Name != null)) {
                // Last of eight checks; after it the iterator ends, and a new enumeration starts
                // again from the _name check.
                yield return _modifiedBy;
            }
        }
    }
    
    /// <summary>
    /// Filter input for the profiles available to an organisation. It can nest itself through And
    /// and Or, so filters form a tree of any depth.
    /// </summary>
    public class TenantAvailableProfileViewModelFilterInput : IGraphQlInputObject {
        
        /// <summary>
        /// The and/or fields use lower-case wire names, unlike the other fields in this file. The
        /// server expects these exact strings, so they must not be aligned with the property
        /// casing.
        /// </summary>
        private InputPropertyInfo _and;
        
        /// <summary>
        /// _or is independent of _and. Both can be set on one instance, and both are then yielded,
        /// "and" first.
        /// </summary>
        private InputPropertyInfo _or;
        
        /// <summary>
        /// Holds a single nested filter object, unlike _and and _or, which hold collections of
        /// whole filters of this class.
        /// </summary>
        private InputPropertyInfo _availableApplication;
        
        /// <summary>
        /// Holds a ListFilterInputTypeOfAvailableApplicationProfileViewModelFilterInput rather than
        /// a plain collection, so how the profile list is matched is defined in that type, not
        /// here.
        /// </summary>
        private InputPropertyInfo _availableProfiles;

        /// <summary>
        /// Each element is a full filter of this same type; conditions in the collection are
        /// combined by the server as a conjunction.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantAvailableProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<TenantAvailableProfileViewModelFilterInput>> And {
            get {
                return ((QueryBuilderParameter<ICollection<TenantAvailableProfileViewModelFilterInput>>)(_and.Value));
            }
            // Trees are built by nesting. For example, And = [F1, F2] where F1.Or = [A, B] gives
            // three levels, and each element then yields its own fields through its own
            // GetPropertyValues.
            set {
                _and = new InputPropertyInfo {
                        Name = "and",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Each element is a full filter of this same type, combined by the server as a
        /// disjunction.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantAvailableProfileViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<TenantAvailableProfileViewModelFilterInput>> Or {
            get {
                return ((QueryBuilderParameter<ICollection<TenantAvailableProfileViewModelFilterInput>>)(_or.Value));
            }
            // An empty collection still counts as set, because only the setter call, not the
            // contents, gives _or its Name.
            set {
                _or = new InputPropertyInfo {
                        Name = "or",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Nested filter on the application the profiles belong to.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableApplicationViewModelFilterInput>))]
        public QueryBuilderParameter<AvailableApplicationViewModelFilterInput> AvailableApplication {
            get {
                return ((QueryBuilderParameter<AvailableApplicationViewModelFilterInput>)(_availableApplication.Value));
            }
            set {
                _availableApplication = new InputPropertyInfo {
                        Name = "AvailableApplication",
                        Value = value};
            }
        }
        
        /// <summary>
        /// List filter over the available profiles; its own type decides how elements are matched.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAvailableApplicationProfileViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAvailableApplicationProfileViewModelFilterInput> AvailableProfiles {
            get {
                return ((QueryBuilderParameter<ListFilterInputTypeOfAvailableApplicationProfileViewModelFilterInput>)(_availableProfiles.Value));
            }
            set {
                _availableProfiles = new InputPropertyInfo {
                        Name = "AvailableProfiles",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Yields and/or before the field filters. A filter with nothing set yields nothing and is
        /// sent as an empty object.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Example: a filter with only AvailableApplication set yields one entry. Setting Or
            // afterwards makes it yield two, "or" first, whichever was set first.
            if ((_and.Name != null)) {
                yield return _and;
            }
            if ((_or.Name != null)) {
                yield return _or;
            }
            if ((_availableApplication.Name != null)) {
                yield return _availableApplication;
            }
            if ((_availableProfiles.Name != null)) {
                // The list filter is checked last, so when every field is set, the four entries
                // come out as and, or, AvailableApplication, AvailableProfiles.
                yield return _availableProfiles;
            }
        }
    }
    
    /// <summary>
    /// Sort input for available profiles. Sorting is only possible through the nested application;
    /// the profile list itself has no sort field here.
    /// </summary>
    public class TenantAvailableProfileViewModelSortInput : IGraphQlInputObject {
        
        private InputPropertyInfo _availableApplication;

        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableApplicationViewModelSortInput>))]
        public QueryBuilderParameter<AvailableApplicationViewModelSortInput> AvailableApplication {
            get {
                return ((QueryBuilderParameter<AvailableApplicationViewModelSortInput>)(_availableApplication.Value));
            }
            // Assigning null here still gives the pair its Name, so the single check below passes
            // and the instance yields one entry with a null value instead of none.
            set {
                _availableApplication = new InputPropertyInfo {
                        Name = "AvailableApplication",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Yields at most one field, and none if AvailableApplication was never set.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((_availableApplication.Name != null)) {
                yield return _availableApplication;
            }
        }
    }
    
    /// <summary>
    /// Sort input for organisations. It is also used nested inside RoleAssignmentSortInput.Tenant.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Organizacja")]
    public class TenantSortInput : IGraphQlInputObject {
        
        private InputPropertyInfo _name;
        
        private InputPropertyInfo _subscriptionNumber;
        
        private InputPropertyInfo _status;
        
        /// <summary>
        /// Identifier and IdentifierType are separate entries. When both are set, Identifier is
        /// yielded first.
        /// </summary>
        private InputPropertyInfo _identifier;
        
        private InputPropertyInfo _identifierType;
        
        /// <summary>
        /// The backing field name uses "Ue", but the wire name set below is "VatNumberUE".
        /// </summary>
        private InputPropertyInfo _vatNumberUe;
        
        private InputPropertyInfo _decisionReason;
        
        private InputPropertyInfo _decisionDate;
        
        private InputPropertyInfo _sourceService;
        
        private InputPropertyInfo _desktopStatus;
        
        /// <summary>
        /// _address is the only nested object in this class; each of the other sixteen fields
        /// carries just a Nullable&lt;SortEnumType&gt; direction.
        /// </summary>
        private InputPropertyInfo _address;
        
        private InputPropertyInfo _accountOffice;
        
        private InputPropertyInfo _id;
        
        private InputPropertyInfo _createdAt;
        
        private InputPropertyInfo _createdBy;
        
        private InputPropertyInfo _modifiedAt;
        
        private InputPropertyInfo _modifiedBy;

        [System.ComponentModel.DescriptionAttribute("Nazwa organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Name {
            // Reads the backing pair written by the setter below; before that setter runs, the
            // pair's Value is null, so this returns null.
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_name.Value));
            }
            set {
                _name = new InputPropertyInfo {
                        Name = "Name",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Numer subskrypcji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> SubscriptionNumber {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_subscriptionNumber.Value));
            }
            set {
                _subscriptionNumber = new InputPropertyInfo {
                        Name = "SubscriptionNumber",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Status organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Status {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_status.Value));
            }
            set {
                _status = new InputPropertyInfo {
                        Name = "Status",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Numer identyfikacji ewidencyjnej/podatkowej")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Identifier {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_identifier.Value));
            }
            set {
                _identifier = new InputPropertyInfo {
                        Name = "Identifier",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Typ numeru identyfikacyjnego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> IdentifierType {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_identifierType.Value));
            }
            set {
                _identifierType = new InputPropertyInfo {
                        Name = "IdentifierType",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Numer VAT UE")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> VatNumberUe {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_vatNumberUe.Value));
            }
            set {
                // The exact wire casing "VatNumberUE" must be kept, since it differs from the C#
                // property name VatNumberUe.
                _vatNumberUe = new InputPropertyInfo {
                        Name = "VatNumberUE",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Powód odrzucenia akceptacji organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> DecisionReason {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_decisionReason.Value));
            }
            set {
                _decisionReason = new InputPropertyInfo {
                        Name = "DecisionReason",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Sort direction for the decision date.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Data odrzucenia akceptacji organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> DecisionDate {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_decisionDate.Value));
            }
            set {
                _decisionDate = new InputPropertyInfo {
                        Name = "DecisionDate",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Serwis tworzący organizację")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> SourceService {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_sourceService.Value));
            }
            set {
                _sourceService = new InputPropertyInfo {
                        Name = "SourceService",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Status połączenia między aplikacjami")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> DesktopStatus {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_desktopStatus.Value));
            }
            set {
                _desktopStatus = new InputPropertyInfo {
                        Name = "DesktopStatus",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Nested sort on the address object; its fields are chosen inside AddressSortInput.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Dane adresowe organizacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressSortInput>))]
        public QueryBuilderParameter<AddressSortInput> Address {
            // Setting Address to a parameter whose AddressSortInput has nothing set still yields
            // an "Address" entry here. Whether the nested object adds any fields is decided inside
            // AddressSortInput.
            get {
                return ((QueryBuilderParameter<AddressSortInput>)(_address.Value));
            }
            set {
                _address = new InputPropertyInfo {
                        Name = "Address",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Sort direction for the accounting-office flag.
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Organizacja jest biurem rachunkowym")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> AccountOffice {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_accountOffice.Value));
            }
            set {
                _accountOffice = new InputPropertyInfo {
                        Name = "AccountOffice",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> Id {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_id.Value));
            }
            set {
                _id = new InputPropertyInfo {
                        Name = "Id",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdAt.Value));
            }
            set {
                _createdAt = new InputPropertyInfo {
                        Name = "CreatedAt",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> CreatedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_createdBy.Value));
            }
            set {
                _createdBy = new InputPropertyInfo {
                        Name = "CreatedBy",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedAt {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedAt.Value));
            }
            set {
                _modifiedAt = new InputPropertyInfo {
                        Name = "ModifiedAt",
                        Value = value};
            }
        }
        
        [System.ComponentModel.DescriptionAttribute("E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<SortEnumType>>))]
        public QueryBuilderParameter<Nullable<SortEnumType>> ModifiedBy {
            get {
                return ((QueryBuilderParameter<Nullable<SortEnumType>>)(_modifiedBy.Value));
            }
            set {
                _modifiedBy = new InputPropertyInfo {
                        Name = "ModifiedBy",
                        Value = value};
            }
        }
        
        /// <summary>
        /// Seventeen checks in declaration order. A new field needs both a backing field and a
        /// check here, or its setter will have no effect on the request.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Example: with Status, Address and Id set, in any order, this yields Status, Address,
            // Id, which is three entries from seventeen checks.
            if ((_name.Name != null)) {
                yield return _name;
            }
            if ((_subscriptionNumber.Name != null)) {
                yield return _subscriptionNumber;
            }
            if ((_status.Name != null)) {
                yield return _status;
            }
            if ((_identifier.Name != null)) {
                yield return _identifier;
            }
            if ((_identifierType.Name != null)) {
                yield return _identifierType;
            }
            if ((_vatNumberUe.Name != null)) {
                yield return _vatNumberUe;
            }
            if ((_decisionReason.Name != null)) {
                yield return _decisionReason;
            }
            if ((_decisionDate.Name != null)) {
                yield return _decisionDate;
            }
            if ((_sourceService.Name != null)) {
                yield return _sourceService;
            }
            if ((_desktopStatus.Name != null)) {
                yield return _desktopStatus;
            }
            // A nested object is yielded as a single entry, and its own fields are expanded when
            // it is serialized.
            if ((_address.Name != null)) {
                yield return _address;
            }
            if ((_accountOffice.Name != null)) {
                yield return _accountOffice;
            }
            // The metadata checks run last, so any metadata sort follows the organisation-specific
            // fields in the yielded sequence.
            if ((_id.Name != null)) {
                yield return _id;
            }
            if ((_createdAt.Name != null)) {
                yield return _createdAt;
            }
            if ((_createdBy.Name != null)) {
                yield return _createdBy;
            }
            if ((_modifiedAt.Name != null)) {
                yield return _modifiedAt;
            }
            if ((_modifiedBy.Name != null)) {
                // This is the final yield; a field that has no check above it never reaches the
                // request, whatever its setter stored.
                yield return _modifiedBy;
            }
        }
    }
}
