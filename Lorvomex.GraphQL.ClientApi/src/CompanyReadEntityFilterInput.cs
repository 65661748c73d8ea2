/*
 * Builds a GraphQL filter argument for read-entity companies. It keeps the same slot mechanism:
 * each optional criterion sits in an InputPropertyInfo whose null Name means unset, and setting
 * the property fills in the wire name and value. GetPropertyValues yields the filled slots in a
 * fixed order. It has 18 criteria, and its nested filters for tenant, address and role assignments
 * use the ReadEntity filter types. It carries no Description attributes or XML docs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyReadEntityFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// The slot starts with a null Name and a null Value, so an untouched property reads as
        /// null and is left out of GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _and = new InputPropertyInfo {Name = null, Value = null};
        /// <summary>
        /// The sub-filter list holds CompanyReadEntityFilterInput, so nested conditions stay within
        /// the read-entity filter family.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyReadEntityFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyReadEntityFilterInput>> And
        {
            get => (QueryBuilderParameter<ICollection<CompanyReadEntityFilterInput>>) _and.Value;
            // Writing the property, even with null, switches the slot to present under the wire
            // name "and". From then on, this class has no way to clear it.
            set => _and = new InputPropertyInfo { Name = "and", Value = value};
        }

        private InputPropertyInfo _or = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CompanyReadEntityFilterInput>>))]
        public QueryBuilderParameter<ICollection<CompanyReadEntityFilterInput>> Or
        {
            get => (QueryBuilderParameter<ICollection<CompanyReadEntityFilterInput>>) _or.Value;
            // Or combines its sub-filters under the lowercase wire name "or".
            set => _or = new InputPropertyInfo { Name = "or", Value = value};
        }

        private InputPropertyInfo _name = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _name.Value;
            // Wire names are literal strings, so the names sent come only from these setter
            // bodies.
            set => _name = new InputPropertyInfo { Name = "Name", Value = value};
        }

        private InputPropertyInfo _identifier = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Identifier
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _identifier.Value;
            set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value};
        }

        private InputPropertyInfo _identifierType = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<IdentifierTypeOperationFilterInput>))]
        public QueryBuilderParameter<IdentifierTypeOperationFilterInput> IdentifierType
        {
            get => (QueryBuilderParameter<IdentifierTypeOperationFilterInput>) _identifierType.Value;
            set => _identifierType = new InputPropertyInfo { Name = "IdentifierType", Value = value};
        }

        private InputPropertyInfo _vatNumberUe = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> VatNumberUe
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _vatNumberUe.Value;
            // "VatNumberUE" here matches the wire name in CompanyFilterInput, even though the
            // property is spelled VatNumberUe.
            set => _vatNumberUe = new InputPropertyInfo { Name = "VatNumberUE", Value = value};
        }

        private InputPropertyInfo _tenantId = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> TenantId
        {
            get => (QueryBuilderParameter<UuidOperationFilterInput>) _tenantId.Value;
            // TenantId is declared before Tenant in this class, so GetPropertyValues yields it
            // first.
            set => _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value};
        }

        private InputPropertyInfo _tenant = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
        public QueryBuilderParameter<TenantReadEntityFilterInput> Tenant
        {
            get => (QueryBuilderParameter<TenantReadEntityFilterInput>) _tenant.Value;
            // Tenant takes a TenantReadEntityFilterInput, not a TenantFilterInput. The two filter
            // types cannot be swapped here.
            set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value};
        }

        private InputPropertyInfo _roleAssignments = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput> RoleAssignments
        {
            get => (QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentReadEntityFilterInput>) _roleAssignments.Value;
            // A list filter over read-entity role assignments.
            set => _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value};
        }

        private InputPropertyInfo _isDemo = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDemo
        {
            get => (QueryBuilderParameter<BooleanOperationFilterInput>) _isDemo.Value;
            set => _isDemo = new InputPropertyInfo { Name = "IsDemo", Value = value};
        }

        private InputPropertyInfo _address = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<AddressReadEntityFilterInput>))]
        public QueryBuilderParameter<AddressReadEntityFilterInput> Address
        {
            get => (QueryBuilderParameter<AddressReadEntityFilterInput>) _address.Value;
            // Address also uses the read-entity variant of the address filter.
            set => _address = new InputPropertyInfo { Name = "Address", Value = value};
        }

        private InputPropertyInfo _isMainCompany = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsMainCompany
        {
            get => (QueryBuilderParameter<BooleanOperationFilterInput>) _isMainCompany.Value;
            set => _isMainCompany = new InputPropertyInfo { Name = "IsMainCompany", Value = value};
        }

        private InputPropertyInfo _nip = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Nip
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _nip.Value;
            // The all-caps wire name "NIP" again differs from the property name Nip.
            set => _nip = new InputPropertyInfo { Name = "NIP", Value = value};
        }

        private InputPropertyInfo _id = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get => (QueryBuilderParameter<UuidOperationFilterInput>) _id.Value;
            // Id and TenantId share the UUID operation filter type.
            set => _id = new InputPropertyInfo { Name = "Id", Value = value};
        }

        private InputPropertyInfo _createdAt = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
        {
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>) _createdAt.Value;
            // The audit fields at the end use the same date-time and string operation filters as
            // in CompanyFilterInput.
            set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value};
        }

        private InputPropertyInfo _createdBy = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _createdBy.Value;
            set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value};
        }

        private InputPropertyInfo _modifiedAt = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
        {
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>) _modifiedAt.Value;
            set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value};
        }

        private InputPropertyInfo _modifiedBy = new InputPropertyInfo {Name = null, Value = null};
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
        {
            get => (QueryBuilderParameter<StringOperationFilterInput>) _modifiedBy.Value;
            set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value};
        }

        /// <summary>
        /// This iterator runs lazily and reads each slot at enumeration time. Because it only
        /// checks Name, a slot set to null is still yielded, with a null Value.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_and.Name != null)
                yield return _and;
            if (_or.Name != null)
                yield return _or;
            if (_name.Name != null)
                yield return _name;
            if (_identifier.Name != null)
                yield return _identifier;
            if (_identifierType.Name != null)
                yield return _identifierType;
            if (_vatNumberUe.Name != null)
                yield return _vatNumberUe;
            // This is where the order differs from CompanyFilterInput: tenantId comes before
            // tenant, following this class's field order.
            if (_tenantId.Name != null)
                yield return _tenantId;
            if (_tenant.Name != null)
                yield return _tenant;
            if (_roleAssignments.Name != null)
                yield return _roleAssignments;
            if (_isDemo.Name != null)
                yield return _isDemo;
            if (_address.Name != null)
                yield return _address;
            if (_isMainCompany.Name != null)
                yield return _isMainCompany;
            if (_nip.Name != null)
                yield return _nip;
            if (_id.Name != null)
                yield return _id;
            if (_createdAt.Name != null)
                yield return _createdAt;
            if (_createdBy.Name != null)
                yield return _createdBy;
            if (_modifiedAt.Name != null)
                yield return _modifiedAt;
            // ModifiedBy is the last of the 18 checks. Each new property needs a matching check
            // added here, or it will never be yielded.
            if (_modifiedBy.Name != null)
                yield return _modifiedBy;
        }
    }
}
