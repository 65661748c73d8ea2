/*
 * Builds the sort part of a GraphQL request for contractors, one nullable SortEnumType per
 * sortable field. Each public property wraps its direction in a QueryBuilderParameter and keeps
 * it, together with the field name the server receives, in a private InputPropertyInfo field. The
 * setters are the only code that writes those fields, so a field has a non-null Name only after
 * its property has been assigned. GetPropertyValues, reachable only through IGraphQlInputObject,
 * walks the fields in declaration order and yields only the assigned ones, so sort fields the
 * caller never touched never reach the request. Properties may be set in any order, but the yield
 * order is fixed.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System = global::System;
    
    /// <summary>
    /// Has no constructor and no validation. Each backing field stays at its default until its
    /// setter runs. Reading or writing one property never affects another, so any subset of fields
    /// can be sorted on.
    /// </summary>
    public class ContractorSortInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject {
        
        /// <summary>
        /// Backing store for Identifier that pairs the wire name with the wrapped value. Each set
        /// replaces the whole field instead of changing it, so Name and Value always come from the
        /// same assignment.
        /// </summary>
        private InputPropertyInfo _identifier;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Identifier {
            get {
                // The cast only succeeds because the setter below is the sole writer and always
                // stores a value of exactly this wrapper type. Anything else placed in Value would
                // fail here at run time.
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_identifier.Value));
            }
            set {
                // Assigning null still records the name, so GetPropertyValues yields this entry
                // with a null Value. That is not the same as never setting the property, where the
                // entry is skipped.
                _identifier = new InputPropertyInfo {Name = "Identifier", Value = value};
            }
        }
        
        private InputPropertyInfo _postingIdentifierType;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> PostingIdentifierType {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_postingIdentifierType.Value));
            }
            set {
                // The string literal, not the property name, is the name that travels with the
                // value. Renaming the property leaves the request unchanged, and editing only this
                // string changes the field the server is asked to sort by.
                _postingIdentifierType = new InputPropertyInfo {Name = "PostingIdentifierType", Value = value};
            }
        }
        
        private InputPropertyInfo _nip;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Nip {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_nip.Value));
            }
            set {
                // The setter follows the same pattern as every other property here. Setting Nip
                // twice keeps only the second value, because the field is overwritten rather than
                // appended to.
                _nip = new InputPropertyInfo {Name = "Nip", Value = value};
            }
        }
        
        private InputPropertyInfo _pesel;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Pesel {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_pesel.Value));
            }
            set {
                _pesel = new InputPropertyInfo {Name = "Pesel", Value = value};
            }
        }
        
        private InputPropertyInfo _regon;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Regon {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_regon.Value));
            }
            set {
                _regon = new InputPropertyInfo {Name = "Regon", Value = value};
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
                // Two different Names meet here. The property is called Name, and the
                // InputPropertyInfo it builds has its own Name member set to the literal "Name".
                // GetPropertyValues tests the latter.
                _name = new InputPropertyInfo {Name = "Name", Value = value};
            }
        }
        
        private InputPropertyInfo _contractorOriginTypeId;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> ContractorOriginTypeId {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_contractorOriginTypeId.Value));
            }
            set {
                _contractorOriginTypeId = new InputPropertyInfo {Name = "ContractorOriginTypeId", Value = value};
            }
        }
        
        private InputPropertyInfo _contractorRelatedTypeId;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> ContractorRelatedTypeId {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_contractorRelatedTypeId.Value));
            }
            set {
                _contractorRelatedTypeId = new InputPropertyInfo {Name = "ContractorRelatedTypeId", Value = value};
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
        
        private InputPropertyInfo _position;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> Position {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_position.Value));
            }
            set {
                // A sort field takes part only when this setter has run. Setting a direction on
                // Position and on no other property produces exactly one entry.
                _position = new InputPropertyInfo {Name = "Position", Value = value};
            }
        }
        
        private InputPropertyInfo _globalId;
        
        /// <summary>
        /// Keep Type instance and State Intact.<br/>
        /// Nullable: <see cref="Lorvomex.GraphQL.ClientApi.SortEnumType"/>
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>> GlobalId {
            get {
                return ((QueryBuilderParameter<System.Nullable<Lorvomex.GraphQL.ClientApi.SortEnumType>>)(_globalId.Value));
            }
            set {
                _globalId = new InputPropertyInfo {Name = "GlobalId", Value = value};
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
                // Id is the last field GetPropertyValues checks, so when it is set it always comes
                // out after every other assigned sort field, whatever order the caller assigned
                // them in.
                _id = new InputPropertyInfo {Name = "Id", Value = value};
            }
        }
        
        /// <summary>
        /// An iterator, so nothing runs until the sequence is enumerated. Each enumeration re-reads
        /// the fields, so properties changed between two passes show up in the second pass. Because
        /// the interface is implemented explicitly, the method is invisible on a
        /// ContractorSortInput variable and must be reached through IGraphQlInputObject. For
        /// example, setting Id and then Nip yields Nip first and then Id, because the checks follow
        /// declaration order, not assignment order.
        /// </summary>
        System.Collections.Generic.IEnumerable<Lorvomex.GraphQL.ClientApi.InputPropertyInfo> Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues() {
            // A non-null Name marks a property whose setter has run, because that setter is the
            // only place a Name is assigned. Entries that were set to a null value still pass this
            // test.
            if ((_identifier.Name != null)) {
                yield return _identifier;
            }
            if ((_postingIdentifierType.Name != null)) {
                yield return _postingIdentifierType;
            }
            if ((_nip.Name != null)) {
                yield return _nip;
            }
            if ((_pesel.Name != null)) {
                yield return _pesel;
            }
            if ((_regon.Name != null)) {
                yield return _regon;
            }
            if ((_name.Name != null)) {
                yield return _name;
            }
            if ((_contractorOriginTypeId.Name != null)) {
                yield return _contractorOriginTypeId;
            }
            if ((_contractorRelatedTypeId.Name != null)) {
                yield return _contractorRelatedTypeId;
            }
            if ((_companyId.Name != null)) {
                yield return _companyId;
            }
            if ((_position.Name != null)) {
                yield return _position;
            }
            if ((_globalId.Name != null)) {
                yield return _globalId;
            }
            if ((_isActive.Name != null)) {
                yield return _isActive;
            }
            if ((_id.Name != null)) {
                // Adding a sortable field requires a matching check here as well. A property
                // without a check can be set but is silently left out of the request.
                yield return _id;
            }
        }
    }
}
