/*
 * Builds GraphQL filter arguments as trees of input objects whose fields are optional and named.
 * Each property setter stores its value in an InputPropertyInfo together with a fixed field name.
 * The explicit IGraphQlInputObject.GetPropertyValues then yields only the fields whose setter has
 * run, in declaration order. Entity filters nest other filters through And, Or and related-entity
 * properties. Operation and list filters carry comparison and quantifier fields. When
 * Newtonsoft.Json serializes these objects, each property goes through
 * QueryBuilderParameterConverter for its own value type.
 */
namespace Lorvomex.GraphQL.ClientApi
{
	using System.Collections.Generic;

	/// <summary>
	/// Filter for role assignments that combines key comparisons (UserId, TenantId, RoleId,
	/// CompanyId, Id), filters on related entities (User, Tenant, Role, Company) and audit fields.
	/// Any number of its properties may be set; each one set is handed out separately by
	/// GetPropertyValues.
	/// </summary>
	public class RoleAssignmentReadEntityFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Each field stays at its default value until its setter runs. GetPropertyValues treats a
		/// null Name as unset, so one field holds both the "was it set" flag and the value.
		/// </summary>
		private InputPropertyInfo _and;
		private InputPropertyInfo _or;
		private InputPropertyInfo _user;
		private InputPropertyInfo _userId;
		private InputPropertyInfo _tenant;
		private InputPropertyInfo _tenantId;
		private InputPropertyInfo _roleId;
		private InputPropertyInfo _role;
		private InputPropertyInfo _company;
		private InputPropertyInfo _companyId;
		private InputPropertyInfo _id;
		private InputPropertyInfo _createdAt;
		private InputPropertyInfo _createdBy;
		private InputPropertyInfo _modifiedAt;
		private InputPropertyInfo _modifiedBy;
	
		/// <summary>
		/// And and Or take a collection of this same filter type, so filters can nest to any depth.
		/// For example, an And holding two filters, each with its own Or, forms a tree. Setting an
		/// empty collection still marks the field as set.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleAssignmentReadEntityFilterInput>>))]
		public QueryBuilderParameter<ICollection<RoleAssignmentReadEntityFilterInput>> And
		{
			// Casts the stored Value back to the property's type. If the setter has never run,
			// this reads the Value of the default field instead.
			get => (QueryBuilderParameter<ICollection<RoleAssignmentReadEntityFilterInput>>)_and.Value;
			// The "and" name here is lowercase, while the entity fields below use PascalCase names
			// such as "User". GetPropertyValues hands out this Name string, not the C# property
			// name, so editing it changes the field name that consumers receive.
			set => _and = new InputPropertyInfo { Name = "and", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleAssignmentReadEntityFilterInput>>))]
		public QueryBuilderParameter<ICollection<RoleAssignmentReadEntityFilterInput>> Or
		{
			// Same pattern as And: the getter casts back whatever the setter stored, and an unset
			// field yields its default Value.
			get => (QueryBuilderParameter<ICollection<RoleAssignmentReadEntityFilterInput>>)_or.Value;
			// Assigning Or replaces the whole InputPropertyInfo, so a second assignment discards
			// the first collection rather than merging with it.
			set => _or = new InputPropertyInfo { Name = "or", Value = value };
		}
	
		/// <summary>
		/// User filters through a nested user filter object, while UserId compares the key directly
		/// through UUID operators. Both may be set at once, and both are then yielded.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UserReadEntityFilterInput>))]
		public QueryBuilderParameter<UserReadEntityFilterInput> User
		{
			get => (QueryBuilderParameter<UserReadEntityFilterInput>)_user.Value;
			// Assigning null still stores Name "User", so the field counts as set and is yielded
			// with a null Value. This is different from never assigning it.
			set => _user = new InputPropertyInfo { Name = "User", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> UserId
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_userId.Value;
			set => _userId = new InputPropertyInfo { Name = "UserId", Value = value };
		}
	
		/// <summary>
		/// Tenant, Role and Company follow the same pairing as User and UserId: a nested entity
		/// filter next to a UUID filter on the matching key.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
		public QueryBuilderParameter<TenantReadEntityFilterInput> Tenant
		{
			get => (QueryBuilderParameter<TenantReadEntityFilterInput>)_tenant.Value;
			set => _tenant = new InputPropertyInfo { Name = "Tenant", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> TenantId
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_tenantId.Value;
			set => _tenantId = new InputPropertyInfo { Name = "TenantId", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> RoleId
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_roleId.Value;
			set => _roleId = new InputPropertyInfo { Name = "RoleId", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<RoleReadEntityFilterInput>))]
		public QueryBuilderParameter<RoleReadEntityFilterInput> Role
		{
			get => (QueryBuilderParameter<RoleReadEntityFilterInput>)_role.Value;
			set => _role = new InputPropertyInfo { Name = "Role", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyReadEntityFilterInput>))]
		public QueryBuilderParameter<CompanyReadEntityFilterInput> Company
		{
			get => (QueryBuilderParameter<CompanyReadEntityFilterInput>)_company.Value;
			set => _company = new InputPropertyInfo { Name = "Company", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value;
			set => _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> Id
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
			set => _id = new InputPropertyInfo { Name = "Id", Value = value };
		}
	
		/// <summary>
		/// Timestamp fields (CreatedAt, ModifiedAt) use date-time operation filters, and the "By"
		/// fields (CreatedBy, ModifiedBy) use string operation filters.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
		{
			get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
			set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
		{
			get => (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
			set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
		{
			get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
			set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
		}
	
		/// <summary>
		/// ModifiedBy is the last field declared, so GetPropertyValues also yields it last.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
		{
			get => (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
			set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
		}
	
		/// <summary>
		/// Explicit interface implementation, so it can only be called through an
		/// IGraphQlInputObject reference. As an iterator it runs lazily: the fields are read during
		/// enumeration, not when the method is called. For example, setting Id, then And, then Id
		/// again yields "and" first and then "Id" with the second value, because the output follows
		/// this fixed order and each field keeps only its latest assignment.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			// Checking Name rather than Value is what lets an explicit null through while still
			// skipping fields that were never assigned.
			if (_and.Name != null)
				yield return _and;
			if (_or.Name != null)
				yield return _or;
			if (_user.Name != null)
				yield return _user;
			if (_userId.Name != null)
				yield return _userId;
			if (_tenant.Name != null)
				yield return _tenant;
			if (_tenantId.Name != null)
				yield return _tenantId;
			if (_roleId.Name != null)
				yield return _roleId;
			if (_role.Name != null)
				yield return _role;
			if (_company.Name != null)
				yield return _company;
			if (_companyId.Name != null)
				yield return _companyId;
			if (_id.Name != null)
				yield return _id;
			if (_createdAt.Name != null)
				yield return _createdAt;
			if (_createdBy.Name != null)
				yield return _createdBy;
			if (_modifiedAt.Name != null)
				yield return _modifiedAt;
			// Adding a new property needs its own field, setter and check here. A field with no
			// check is never yielded, however it is set.
			if (_modifiedBy.Name != null)
				yield return _modifiedBy;
		}
	}

	/// <summary>
	/// Filter on company availability records with the same And/Or nesting and audit fields as the
	/// role-assignment filter. Its Company property takes CompanyFilterInput rather than
	/// CompanyReadEntityFilterInput, so the two Company filters are different types and cannot be
	/// swapped.
	/// </summary>
	public class CloudServiceAvailabilityCompanyFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Ten fields, each matched by one property and one Name check in GetPropertyValues, which
		/// yields at most ten entries.
		/// </summary>
		private InputPropertyInfo _and;
		private InputPropertyInfo _or;
		private InputPropertyInfo _company;
		private InputPropertyInfo _companyId;
		private InputPropertyInfo _cloudModuleType;
		private InputPropertyInfo _id;
		private InputPropertyInfo _createdAt;
		private InputPropertyInfo _createdBy;
		private InputPropertyInfo _modifiedAt;
		private InputPropertyInfo _modifiedBy;
	
		/// <summary>
		/// And and Or nest collections of this same type, so a subfilter can set its own And or Or
		/// in turn.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CloudServiceAvailabilityCompanyFilterInput>>))]
		public QueryBuilderParameter<ICollection<CloudServiceAvailabilityCompanyFilterInput>> And
		{
			get => (QueryBuilderParameter<ICollection<CloudServiceAvailabilityCompanyFilterInput>>)_and.Value;
			set => _and = new InputPropertyInfo { Name = "and", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CloudServiceAvailabilityCompanyFilterInput>>))]
		public QueryBuilderParameter<ICollection<CloudServiceAvailabilityCompanyFilterInput>> Or
		{
			get => (QueryBuilderParameter<ICollection<CloudServiceAvailabilityCompanyFilterInput>>)_or.Value;
			set => _or = new InputPropertyInfo { Name = "or", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<CompanyFilterInput>))]
		public QueryBuilderParameter<CompanyFilterInput> Company
		{
			get => (QueryBuilderParameter<CompanyFilterInput>)_company.Value;
			set => _company = new InputPropertyInfo { Name = "Company", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value;
			set => _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
		}
	
		/// <summary>
		/// CloudModuleType is compared with string operations, so the caller supplies it as text
		/// inside a StringOperationFilterInput.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> CloudModuleType
		{
			get => (QueryBuilderParameter<StringOperationFilterInput>)_cloudModuleType.Value;
			set => _cloudModuleType = new InputPropertyInfo { Name = "CloudModuleType", Value = value };
		}
	
		/// <summary>
		/// The Description attributes attach text that can be read through System.ComponentModel.
		/// They do not change the Name strings or what GetPropertyValues yields.
		/// </summary>
		[System.ComponentModel.Description(@"Unikalny Id rekordu")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> Id
		{
			get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
			set => _id = new InputPropertyInfo { Name = "Id", Value = value };
		}
	
		[System.ComponentModel.Description(@"Data utworzenia rekordu")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt
		{
			get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
			set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
		}
	
		[System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> CreatedBy
		{
			get => (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
			set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
		}
	
		[System.ComponentModel.Description(@"Data modyfikacji rekordu")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt
		{
			get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
			set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
		}
	
		[System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy
		{
			get => (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
			set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
		}
	
		/// <summary>
		/// Yields the set fields in declaration order, from "and" through "ModifiedBy". For
		/// example, if only CompanyId and ModifiedAt are set, exactly those two are produced, in
		/// that order.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_and.Name != null)
				yield return _and;
			if (_or.Name != null)
				yield return _or;
			if (_company.Name != null)
				yield return _company;
			if (_companyId.Name != null)
				yield return _companyId;
			if (_cloudModuleType.Name != null)
				yield return _cloudModuleType;
			if (_id.Name != null)
				yield return _id;
			if (_createdAt.Name != null)
				yield return _createdAt;
			if (_createdBy.Name != null)
				yield return _createdBy;
			if (_modifiedAt.Name != null)
				yield return _modifiedAt;
			if (_modifiedBy.Name != null)
				yield return _modifiedBy;
		}
	}

	/// <summary>
	/// Comparison operators over a single enum value type. Eq and Neq each take one nullable value,
	/// while In and Nin take collections of non-nullable values.
	/// </summary>
	public class AppStreamProvisioningStatusOperationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// Field names are lowercase operator names, matching the Name strings the setters assign.
		/// </summary>
		private InputPropertyInfo _eq;
		private InputPropertyInfo _neq;
		private InputPropertyInfo _in;
		private InputPropertyInfo _nin;
	
		/// <summary>
		/// The nullable type lets Eq carry a null value. Because setting it to null still stores
		/// Name "eq", that null is yielded as a set field.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamProvisioningStatus?>))]
		public QueryBuilderParameter<AppStreamProvisioningStatus?> Eq
		{
			get => (QueryBuilderParameter<AppStreamProvisioningStatus?>)_eq.Value;
			set => _eq = new InputPropertyInfo { Name = "eq", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamProvisioningStatus?>))]
		public QueryBuilderParameter<AppStreamProvisioningStatus?> Neq
		{
			get => (QueryBuilderParameter<AppStreamProvisioningStatus?>)_neq.Value;
			set => _neq = new InputPropertyInfo { Name = "neq", Value = value };
		}
	
		/// <summary>
		/// In and Nin hold ICollection&lt;AppStreamProvisioningStatus&gt;, whose element type is
		/// not nullable, so a null element cannot be put into the collection. The collection
		/// reference itself can still be null.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamProvisioningStatus>>))]
		public QueryBuilderParameter<ICollection<AppStreamProvisioningStatus>> In
		{
			get => (QueryBuilderParameter<ICollection<AppStreamProvisioningStatus>>)_in.Value;
			set => _in = new InputPropertyInfo { Name = "in", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamProvisioningStatus>>))]
		public QueryBuilderParameter<ICollection<AppStreamProvisioningStatus>> Nin
		{
			get => (QueryBuilderParameter<ICollection<AppStreamProvisioningStatus>>)_nin.Value;
			set => _nin = new InputPropertyInfo { Name = "nin", Value = value };
		}
	
		/// <summary>
		/// Yields at most four entries, in the order eq, neq, in, nin. Nothing in this class
		/// prevents setting Eq and In together; both are then yielded.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_eq.Name != null)
				yield return _eq;
			if (_neq.Name != null)
				yield return _neq;
			if (_in.Name != null)
				yield return _in;
			if (_nin.Name != null)
				yield return _nin;
		}
	}

	/// <summary>
	/// List filter whose All, None and Some each take one subscription filter, while Any takes a
	/// nullable bool. This shape is repeated below for backups and tenants with only the element
	/// filter type changed.
	/// </summary>
	public class ListFilterInputTypeOfAppStreamSubscriptionFilterInput : IGraphQlInputObject
	{
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;
	
		/// <summary>
		/// The element filter is a separate object, which may itself use And/Or nesting if its type
		/// offers it.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamSubscriptionFilterInput>))]
		public QueryBuilderParameter<AppStreamSubscriptionFilterInput> All
		{
			get => (QueryBuilderParameter<AppStreamSubscriptionFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamSubscriptionFilterInput>))]
		public QueryBuilderParameter<AppStreamSubscriptionFilterInput> None
		{
			get => (QueryBuilderParameter<AppStreamSubscriptionFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamSubscriptionFilterInput>))]
		public QueryBuilderParameter<AppStreamSubscriptionFilterInput> Some
		{
			get => (QueryBuilderParameter<AppStreamSubscriptionFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
	
		/// <summary>
		/// Any is the only member here that is not a filter object. Assigning null marks it as set
		/// and yields a null Value.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any
		{
			get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
	
		/// <summary>
		/// Same skip-unset rule as the other classes, in the order all, none, some, any.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
				yield return _all;
			if (_none.Name != null)
				yield return _none;
			if (_some.Name != null)
				yield return _some;
			if (_any.Name != null)
				yield return _any;
		}
	}

	/// <summary>
	/// Same four-field list filter as above, applied to database backup filters.
	/// </summary>
	public class ListFilterInputTypeOfAppStreamDbBackupFilterInput : IGraphQlInputObject
	{
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamDbBackupFilterInput>))]
		public QueryBuilderParameter<AppStreamDbBackupFilterInput> All
		{
			get => (QueryBuilderParameter<AppStreamDbBackupFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamDbBackupFilterInput>))]
		public QueryBuilderParameter<AppStreamDbBackupFilterInput> None
		{
			get => (QueryBuilderParameter<AppStreamDbBackupFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamDbBackupFilterInput>))]
		public QueryBuilderParameter<AppStreamDbBackupFilterInput> Some
		{
			get => (QueryBuilderParameter<AppStreamDbBackupFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any
		{
			get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
	
		/// <summary>
		/// Fields are read when the enumeration runs, so changes made between two enumerations show
		/// up in the second one.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
				yield return _all;
			if (_none.Name != null)
				yield return _none;
			if (_some.Name != null)
				yield return _some;
			if (_any.Name != null)
				yield return _any;
		}
	}

	/// <summary>
	/// Same list filter shape for tenant read filters. Its element type is the same
	/// TenantReadEntityFilterInput that the role-assignment filter uses for its Tenant property.
	/// </summary>
	public class ListFilterInputTypeOfTenantReadEntityFilterInput : IGraphQlInputObject
	{
		private InputPropertyInfo _all;
		private InputPropertyInfo _none;
		private InputPropertyInfo _some;
		private InputPropertyInfo _any;
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
		public QueryBuilderParameter<TenantReadEntityFilterInput> All
		{
			get => (QueryBuilderParameter<TenantReadEntityFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
		public QueryBuilderParameter<TenantReadEntityFilterInput> None
		{
			get => (QueryBuilderParameter<TenantReadEntityFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
	
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<TenantReadEntityFilterInput>))]
		public QueryBuilderParameter<TenantReadEntityFilterInput> Some
		{
			get => (QueryBuilderParameter<TenantReadEntityFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
	
		/// <summary>
		/// As in the other list filters, Any is a nullable bool rather than an element filter.
		/// </summary>
		[Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any
		{
			get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
	
		/// <summary>
		/// Yields all, none, some, any in that order, each only when its setter has run.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_all.Name != null)
				yield return _all;
			if (_none.Name != null)
				yield return _none;
			if (_some.Name != null)
				yield return _some;
			if (_any.Name != null)
				yield return _any;
		}
	}
}
