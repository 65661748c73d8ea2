/*
 * Builds a filter on tenants ("Organizacja") for a GraphQL request. Each property holds one
 * condition object, such as a string, date, enum, boolean or list filter, wrapped in a
 * QueryBuilderParameter. The And and Or properties hold collections of further TenantFilterInput
 * objects, so conditions can be nested to any depth. Every setter stores its value with a fixed
 * wire name in a private InputPropertyInfo. GetPropertyValues, reached through
 * IGraphQlInputObject, then yields the assigned fields in declaration order, which lets unset
 * conditions drop out of the request. Several wire names differ from their property names, and the
 * wire name is what is sent.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System = global::System;
    
    /// <summary>
    /// Organizacja
    /// </summary>
    [global::System.ComponentModel.Description("Organizacja")]
    public class TenantFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject {
        
        /// <summary>
        /// Backing store for And. It holds a collection of nested tenant filters, not a single
        /// condition, and is replaced whole on each set.
        /// </summary>
        private InputPropertyInfo _and;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.TenantFilterInput"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>> And {
            // Returns the wrapper the setter stored, unchanged. Adding items to the collection
            // inside it therefore affects what this filter later yields, because GetPropertyValues
            // hands on the same Value object.
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>>)(_and.Value));
            }
            set {
                // The wire name is lowercase "and", unlike the property name And and unlike the
                // PascalCase names of the other fields. Changing its case changes the key the
                // server receives.
                _and = new InputPropertyInfo {Name = "and", Value = value};
            }
        }
        
        /// <summary>
        /// Backing store for Or. Like And, it takes a collection of TenantFilterInput, so a filter
        /// can hold, for example, two alternatives that each set only Name.
        /// </summary>
        private InputPropertyInfo _or;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.TenantFilterInput"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>> Or {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<Lorvomex.GraphQL.ClientApi.TenantFilterInput>>)(_or.Value));
            }
            set {
                // Lowercase "or" is the wire name. Assigning null still registers the entry, so it
                // is yielded with a null Value instead of being left out.
                _or = new InputPropertyInfo {Name = "or", Value = value};
            }
        }
        
        /// <summary>
        /// Backing store for Name, holding a StringOperationFilterInput rather than a plain string,
        /// so the condition object decides how the name is matched.
        /// </summary>
        private InputPropertyInfo _name;
        
        /// <summary>
        /// Nazwa organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Nazwa organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_name.Value));
            }
            set {
                // Here the InputPropertyInfo's own Name member is set to the literal "Name". This
                // is the member GetPropertyValues tests, not the property of the same name.
                _name = new InputPropertyInfo {Name = "Name", Value = value};
            }
        }
        
        private InputPropertyInfo _subscriptionNumber;
        
        /// <summary>
        /// Numer subskrypcji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Numer subskrypcji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> SubscriptionNumber {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_subscriptionNumber.Value));
            }
            set {
                // Setting SubscriptionNumber twice keeps only the later condition, because the
                // field is overwritten.
                _subscriptionNumber = new InputPropertyInfo {Name = "SubscriptionNumber", Value = value};
            }
        }
        
        private InputPropertyInfo _status;
        
        /// <summary>
        /// Status organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.TenantStatusOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Status organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.TenantStatusOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantStatusOperationFilterInput> Status {
            // The stored value is a TenantStatusOperationFilterInput. The cast must match the type
            // this setter stores, or reading the property throws.
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.TenantStatusOperationFilterInput>)(_status.Value));
            }
            set {
                _status = new InputPropertyInfo {Name = "Status", Value = value};
            }
        }
        
        private InputPropertyInfo _identifier;
        
        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Numer identyfikacji ewidencyjnej/podatkowej")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Identifier {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_identifier.Value));
            }
            set {
                // Identifier and IdentifierType are independent fields. Setting both produces two
                // entries, Identifier first.
                _identifier = new InputPropertyInfo {Name = "Identifier", Value = value};
            }
        }
        
        private InputPropertyInfo _identifierType;
        
        /// <summary>
        /// Typ numeru identyfikacyjnego<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.IdentifierTypeOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Typ numeru identyfikacyjnego")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.IdentifierTypeOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.IdentifierTypeOperationFilterInput> IdentifierType {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.IdentifierTypeOperationFilterInput>)(_identifierType.Value));
            }
            set {
                // IdentifierType takes its own operation filter type, distinct from the string
                // filter used by Identifier.
                _identifierType = new InputPropertyInfo {Name = "IdentifierType", Value = value};
            }
        }
        
        private InputPropertyInfo _vatNumberUe;
        
        /// <summary>
        /// Numer VAT UE<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Numer VAT UE")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> VatNumberUe {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_vatNumberUe.Value));
            }
            set {
                // The wire name is "VatNumberUE" while the property is VatNumberUe. The string
                // with the uppercase ending is what travels with the value.
                _vatNumberUe = new InputPropertyInfo {Name = "VatNumberUE", Value = value};
            }
        }
        
        private InputPropertyInfo _companys;
        
        /// <summary>
        /// Lista firm organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCompanyFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Lista firm organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCompanyFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCompanyFilterInput> Companys {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCompanyFilterInput>)(_companys.Value));
            }
            set {
                // Companys holds a list filter of company filters. The wire name keeps the
                // spelling "Companys", matching the property.
                _companys = new InputPropertyInfo {Name = "Companys", Value = value};
            }
        }
        
        private InputPropertyInfo _users;
        
        /// <summary>
        /// Lista użytkowników organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfUserFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Lista użytkowników organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfUserFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfUserFilterInput> Users {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfUserFilterInput>)(_users.Value));
            }
            set {
                // Users takes a list filter of user filters. As with Companys, the nested filter
                // is stored as-is and passed on by GetPropertyValues.
                _users = new InputPropertyInfo {Name = "Users", Value = value};
            }
        }
        
        private InputPropertyInfo _decisionReason;
        
        /// <summary>
        /// Powód odrzucenia akceptacji organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Powód odrzucenia akceptacji organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> DecisionReason {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_decisionReason.Value));
            }
            set {
                // DecisionReason is filtered by a string condition, while the neighbouring
                // DecisionDate takes a date-time condition.
                _decisionReason = new InputPropertyInfo {Name = "DecisionReason", Value = value};
            }
        }
        
        private InputPropertyInfo _decisionDate;
        
        /// <summary>
        /// Data odrzucenia akceptacji organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Data odrzucenia akceptacji organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> DecisionDate {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)(_decisionDate.Value));
            }
            set {
                // DecisionDate and CreatedAt share the DateTimeOperationFilterInput type but are
                // separate fields with separate wire names.
                _decisionDate = new InputPropertyInfo {Name = "DecisionDate", Value = value};
            }
        }
        
        private InputPropertyInfo _sourceService;
        
        /// <summary>
        /// Serwis tworzący organizację<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SourceServiceEnumOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Serwis tworzący organizację")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.SourceServiceEnumOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.SourceServiceEnumOperationFilterInput> SourceService {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.SourceServiceEnumOperationFilterInput>)(_sourceService.Value));
            }
            set {
                // SourceService takes an enum operation filter. Setting it to null still records
                // "SourceService", so the entry is yielded with a null Value.
                _sourceService = new InputPropertyInfo {Name = "SourceService", Value = value};
            }
        }
        
        private InputPropertyInfo _desktopStatus;
        
        /// <summary>
        /// Status połączenia między aplikacjami<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.DesktopStatusOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Status połączenia między aplikacjami")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DesktopStatusOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DesktopStatusOperationFilterInput> DesktopStatus {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DesktopStatusOperationFilterInput>)(_desktopStatus.Value));
            }
            set {
                // DesktopStatus uses its own operation filter type, separate from the Status
                // filter used for the tenant status.
                _desktopStatus = new InputPropertyInfo {Name = "DesktopStatus", Value = value};
            }
        }
        
        private InputPropertyInfo _address;
        
        /// <summary>
        /// Dane adresowe organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.AddressFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Dane adresowe organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.AddressFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AddressFilterInput> Address {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.AddressFilterInput>)(_address.Value));
            }
            set {
                // Address nests a whole AddressFilterInput under one field, so address conditions
                // are grouped inside it rather than placed on this object.
                _address = new InputPropertyInfo {Name = "Address", Value = value};
            }
        }
        
        private InputPropertyInfo _accountOffice;
        
        /// <summary>
        /// Organizacja jest biurem rachunkowym<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Organizacja jest biurem rachunkowym")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> AccountOffice {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)(_accountOffice.Value));
            }
            set {
                // AccountOffice takes a boolean operation filter instead of a bare bool.
                _accountOffice = new InputPropertyInfo {Name = "AccountOffice", Value = value};
            }
        }
        
        private InputPropertyInfo _cloudServiceAvailibilities;
        
        /// <summary>
        /// Lista aktywnych modułów organizacji<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCloudServiceAvailabilityTenantFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Lista aktywnych modułów organizacji")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCloudServiceAvailabilityTenantFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCloudServiceAvailabilityTenantFilterInput> CloudServiceAvailibilities {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfCloudServiceAvailabilityTenantFilterInput>)(_cloudServiceAvailibilities.Value));
            }
            set {
                // The wire name keeps the spelling "CloudServiceAvailibilities", identical to the
                // property name. Correcting the spelling in only one place would make the two
                // differ.
                _cloudServiceAvailibilities = new InputPropertyInfo {Name = "CloudServiceAvailibilities", Value = value};
            }
        }
        
        private InputPropertyInfo _roleAssignments;
        
        /// <summary>
        /// Lista ról przypisanych do firmy<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfRoleAssignmentFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Lista ról przypisanych do firmy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfRoleAssignmentFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfRoleAssignmentFilterInput> RoleAssignments {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfRoleAssignmentFilterInput>)(_roleAssignments.Value));
            }
            set {
                // RoleAssignments takes a list filter of role-assignment filters and is stored
                // like every other field.
                _roleAssignments = new InputPropertyInfo {Name = "RoleAssignments", Value = value};
            }
        }
        
        private InputPropertyInfo _tenantApplications;
        
        /// <summary>
        /// Aplikacje przypisane do konta<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfTenantApplicationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Aplikacje przypisane do konta")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfTenantApplicationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfTenantApplicationFilterInput> TenantApplications {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.ListFilterInputTypeOfTenantApplicationFilterInput>)(_tenantApplications.Value));
            }
            set {
                // TenantApplications is the last list-valued field. Its entry is yielded just
                // before the record metadata fields Id through ModifiedBy.
                _tenantApplications = new InputPropertyInfo {Name = "TenantApplications", Value = value};
            }
        }
        
        private InputPropertyInfo _id;
        
        /// <summary>
        /// Unikalny Id rekordu<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> Id {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)(_id.Value));
            }
            set {
                // Id is filtered through a UuidOperationFilterInput, so the condition object, not
                // a raw value, is what gets sent.
                _id = new InputPropertyInfo {Name = "Id", Value = value};
            }
        }
        
        private InputPropertyInfo _createdAt;
        
        /// <summary>
        /// Data utworzenia rekordu<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)(_createdAt.Value));
            }
            set {
                // CreatedAt and ModifiedAt are yielded in that order when both are set, with
                // CreatedBy between them.
                _createdAt = new InputPropertyInfo {Name = "CreatedAt", Value = value};
            }
        }
        
        private InputPropertyInfo _createdBy;
        
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> CreatedBy {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_createdBy.Value));
            }
            set {
                // CreatedBy is matched through a string condition, the same type used for
                // ModifiedBy.
                _createdBy = new InputPropertyInfo {Name = "CreatedBy", Value = value};
            }
        }
        
        private InputPropertyInfo _modifiedAt;
        
        /// <summary>
        /// Data modyfikacji rekordu<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> ModifiedAt {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)(_modifiedAt.Value));
            }
            set {
                // Overwrites any earlier ModifiedAt condition. Only one date condition per field
                // can be held at a time, and a range has to be expressed inside the condition
                // object.
                _modifiedAt = new InputPropertyInfo {Name = "ModifiedAt", Value = value};
            }
        }
        
        private InputPropertyInfo _modifiedBy;
        
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord<br/>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.StringOperationFilterInput"/>
        /// </summary>
        [global::System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> ModifiedBy {
            get {
                return ((QueryBuilderParameter<Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)(_modifiedBy.Value));
            }
            set {
                // ModifiedBy is the final field and the last one checked in GetPropertyValues.
                _modifiedBy = new InputPropertyInfo {Name = "ModifiedBy", Value = value};
            }
        }
        
        /// <summary>
        /// A lazy iterator that re-reads all twenty-four fields on each enumeration. It yields the
        /// ones whose Name is non-null, in declaration order. For example, setting Id, then Or,
        /// then Name yields Or, Name and Id in that order. It is an explicit interface
        /// implementation, so callers need an IGraphQlInputObject reference to reach it.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues() {
            // And and Or come first when set, so nested filter collections always precede the
            // plain field conditions in the output.
            if ((_and.Name != null)) {
                yield return _and;
            }
            if ((_or.Name != null)) {
                yield return _or;
            }
            // The test is on InputPropertyInfo.Name, which only a setter assigns. The Name
            // property's own value can be null and the entry is still yielded.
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
            // The entry yielded here carries the wire name "VatNumberUE", taken from the setter's
            // literal.
            if ((_vatNumberUe.Name != null)) {
                yield return _vatNumberUe;
            }
            if ((_companys.Name != null)) {
                yield return _companys;
            }
            if ((_users.Name != null)) {
                yield return _users;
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
            if ((_address.Name != null)) {
                yield return _address;
            }
            if ((_accountOffice.Name != null)) {
                yield return _accountOffice;
            }
            // Each condition is checked on its own. Skipping one field has no effect on whether
            // the fields after it are yielded.
            if ((_cloudServiceAvailibilities.Name != null)) {
                yield return _cloudServiceAvailibilities;
            }
            if ((_roleAssignments.Name != null)) {
                yield return _roleAssignments;
            }
            if ((_tenantApplications.Name != null)) {
                yield return _tenantApplications;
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
                // Any field added to this class needs a matching check here. Without it, the
                // property can be set but is never sent.
                yield return _modifiedBy;
            }
        }
    }
}
