/*
 * Builds the sort part of a GraphQL request for financial years in the same way as the other sort
 * inputs. Each property holds a nullable SortEnumType in a QueryBuilderParameter, stored with its
 * wire name in a private InputPropertyInfo. Only the setters fill those fields, and they always
 * supply a name, so GetPropertyValues can use a non-null Name to decide which fields were chosen.
 * It yields them in declaration order, from SourceId down to Id, regardless of the order of
 * assignment.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System = global::System;
    
    /// <summary>
    /// Exposes no state beyond the ten backing fields. Two instances never share data, because each
    /// setter writes only its own field.
    /// </summary>
    public class FinancialYearSortInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject {
        
        /// <summary>
        /// Backing store for SourceId. It is replaced whole on every set, so its Name and Value
        /// always belong together.
        /// </summary>
        private InputPropertyInfo _sourceId;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> SourceId {
            get {
                // The cast matches the type the setter stores. A field filled any other way would
                // throw InvalidCastException here.
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_sourceId.Value));
            }
            set {
                // Even a null value is recorded under the name "SourceId", so an explicit null is
                // sent rather than omitted.
                _sourceId = new InputPropertyInfo {Name = "SourceId", Value = value};
            }
        }
        
        private InputPropertyInfo _name;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Name {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_name.Value));
            }
            set {
                // The literal "Name" is the wire name. It happens to equal the property name, but
                // GetPropertyValues only ever sees the string.
                _name = new InputPropertyInfo {Name = "Name", Value = value};
            }
        }
        
        private InputPropertyInfo _beginDate;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> BeginDate {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_beginDate.Value));
            }
            set {
                // BeginDate and EndDate are separate fields. Setting both adds two sort entries,
                // BeginDate first, because that is the order of the checks in GetPropertyValues.
                _beginDate = new InputPropertyInfo {Name = "BeginDate", Value = value};
            }
        }
        
        private InputPropertyInfo _endDate;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> EndDate {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_endDate.Value));
            }
            set {
                _endDate = new InputPropertyInfo {Name = "EndDate", Value = value};
            }
        }
        
        private InputPropertyInfo _companyId;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> CompanyId {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_companyId.Value));
            }
            set {
                _companyId = new InputPropertyInfo {Name = "CompanyId", Value = value};
            }
        }
        
        private InputPropertyInfo _modifiedAt;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedAt {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_modifiedAt.Value));
            }
            set {
                // Setting ModifiedAt again overwrites its earlier direction rather than adding a
                // second entry.
                _modifiedAt = new InputPropertyInfo {Name = "ModifiedAt", Value = value};
            }
        }
        
        private InputPropertyInfo _isConfigured;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> IsConfigured {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_isConfigured.Value));
            }
            set {
                _isConfigured = new InputPropertyInfo {Name = "IsConfigured", Value = value};
            }
        }
        
        private InputPropertyInfo _isActive;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> IsActive {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_isActive.Value));
            }
            set {
                _isActive = new InputPropertyInfo {Name = "IsActive", Value = value};
            }
        }
        
        private InputPropertyInfo _status;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Status {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_status.Value));
            }
            set {
                // Status takes a sort direction like every other property here. Its type is the
                // same nullable SortEnumType, not a separate status type.
                _status = new InputPropertyInfo {Name = "Status", Value = value};
            }
        }
        
        private InputPropertyInfo _id;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Id {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_id.Value));
            }
            set {
                // Id is checked last, so its entry always ends the yielded sequence when present.
                _id = new InputPropertyInfo {Name = "Id", Value = value};
            }
        }
        
        /// <summary>
        /// A lazy iterator reached only through IGraphQlInputObject. Every pass re-reads the
        /// current fields, so changes made between enumerations are reflected. For example, setting
        /// EndDate and then Name yields Name first and EndDate second, following the order of the
        /// checks below.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues() {
            // Only fields whose setter has run carry a non-null Name, because this class assigns
            // Name nowhere else. Those are the only ones passed on.
            if ((_sourceId.Name != null)) {
                yield return _sourceId;
            }
            if ((_name.Name != null)) {
                yield return _name;
            }
            if ((_beginDate.Name != null)) {
                yield return _beginDate;
            }
            if ((_endDate.Name != null)) {
                yield return _endDate;
            }
            if ((_companyId.Name != null)) {
                yield return _companyId;
            }
            if ((_modifiedAt.Name != null)) {
                yield return _modifiedAt;
            }
            if ((_isConfigured.Name != null)) {
                yield return _isConfigured;
            }
            if ((_isActive.Name != null)) {
                yield return _isActive;
            }
            if ((_status.Name != null)) {
                yield return _status;
            }
            if ((_id.Name != null)) {
                // A new sortable field needs both a property and a check in this method. Without
                // the check it would never be sent.
                yield return _id;
            }
        }
    }
}
