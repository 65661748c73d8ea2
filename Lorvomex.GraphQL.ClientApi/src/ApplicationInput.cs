/*
 * Holds the optional fields of an application input object for a GraphQL request, each wrapped as
 * a QueryBuilderParameter and tagged with a Newtonsoft.Json converter for that type. Every public
 * setter stores its value together with a fixed wire name in a private InputPropertyInfo slot, and
 * each getter casts the stored object back to the property's type. The explicit
 * IGraphQlInputObject.GetPropertyValues walks the eleven slots in declaration order and yields
 * only those whose Name a setter has filled in. Callers therefore assign the properties they want
 * sent and enumerate afterwards; untouched properties are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description(@"Aplikacja w systemie PDP")]
	public class ApplicationInput: IGraphQlInputObject
	{
		/// <summary>
		/// Backing slot for Key; it counts as set only once the setter has written a Name into it,
		/// which is the test GetPropertyValues relies on.
		/// </summary>
		private InputPropertyInfo _key;
		
		/// <summary>
		/// Klucz aplikacji
		/// </summary>
		[Description(@"Klucz aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Key
		{
			get { return (QueryBuilderParameter<string>)_key.Value; }
			// The setter replaces the whole slot, so assigning null still records Name "Key" and
			// the field is still yielded as set; this property offers no way to return the slot to
			// the unset state.
			set { _key = new InputPropertyInfo { Name = "Key", Value = value }; }
		}

		private InputPropertyInfo _name;
		
		/// <summary>
		/// Nazwa aplikacji
		/// </summary>
		[Description(@"Nazwa aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> Name
		{
			get { return (QueryBuilderParameter<string>)_name.Value; }
			set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
		}

		/// <summary>
		/// Collection-valued slots such as this one follow the same rule as scalars: the parameter
		/// is held as given, and the slot is yielded whenever its setter has run.
		/// </summary>
		private InputPropertyInfo _permissions;
		
		/// <summary>
		/// Uprawnienia przypisane do aplikacji
		/// </summary>
		[Description(@"Uprawnienia przypisane do aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<PermissionInput>>))]
		public QueryBuilderParameter<ICollection<PermissionInput>> Permissions
		{
			get { return (QueryBuilderParameter<ICollection<PermissionInput>>)_permissions.Value; }
			set { _permissions = new InputPropertyInfo { Name = "Permissions", Value = value }; }
		}

		private InputPropertyInfo _roles;
		
		/// <summary>
		/// Role przypisane do aplikacji
		/// </summary>
		[Description(@"Role przypisane do aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<RoleInput>>))]
		public QueryBuilderParameter<ICollection<RoleInput>> Roles
		{
			get { return (QueryBuilderParameter<ICollection<RoleInput>>)_roles.Value; }
			set { _roles = new InputPropertyInfo { Name = "Roles", Value = value }; }
		}

		private InputPropertyInfo _profiles;
		
		/// <summary>
		/// Profile przypisane do aplikacji
		/// </summary>
		[Description(@"Profile przypisane do aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<ProfileInput>>))]
		public QueryBuilderParameter<ICollection<ProfileInput>> Profiles
		{
			get { return (QueryBuilderParameter<ICollection<ProfileInput>>)_profiles.Value; }
			set { _profiles = new InputPropertyInfo { Name = "Profiles", Value = value }; }
		}

		/// <summary>
		/// The wire name stored here matches the property name exactly; GetPropertyValues emits
		/// these stored names, not the C# identifiers, so renaming the property alone does not
		/// change what is sent.
		/// </summary>
		private InputPropertyInfo _tenantApplications;
		
		/// <summary>
		/// Konta przypisane do aplikacji
		/// </summary>
		[Description(@"Konta przypisane do aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantApplicationInput>>))]
		public QueryBuilderParameter<ICollection<TenantApplicationInput>> TenantApplications
		{
			get { return (QueryBuilderParameter<ICollection<TenantApplicationInput>>)_tenantApplications.Value; }
			set { _tenantApplications = new InputPropertyInfo { Name = "TenantApplications", Value = value }; }
		}

		private InputPropertyInfo _id;
		
		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[Description(@"Unikalny Id rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> Id
		{
			get { return (QueryBuilderParameter<Guid?>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		/// <summary>
		/// Unlike the date slots in DateRangeSchemaModelInput, this one is stored without a
		/// FormatMask, so the DateTime? value carries no date-only format.
		/// </summary>
		private InputPropertyInfo _createdAt;
		
		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[Description(@"Data utworzenia rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> CreatedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_createdAt.Value; }
			set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
		}

		private InputPropertyInfo _createdBy;
		
		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[Description(@"E-mail użytkownika, który utworzył rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CreatedBy
		{
			get { return (QueryBuilderParameter<string>)_createdBy.Value; }
			set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
		}

		private InputPropertyInfo _modifiedAt;
		
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[Description(@"Data modyfikacji rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> ModifiedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_modifiedAt.Value; }
			set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
		}

		private InputPropertyInfo _modifiedBy;
		
		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> ModifiedBy
		{
			get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
			set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
		}

		/// <summary>
		/// Explicit interface implementation, reachable only through an IGraphQlInputObject
		/// reference. As an iterator it runs lazily, reading the slots when enumerated, so a
		/// property set after the call but before iteration is still included. Example: setting
		/// only Id and then Name yields two entries, Name first and Id second, because output
		/// follows field order, not assignment order.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			// A null Name marks a slot whose setter never ran; every check below applies the same
			// rule to its own slot.
			if (_key.Name != null)
				yield return _key;
			if (_name.Name != null)
				yield return _name;
			if (_permissions.Name != null)
				yield return _permissions;
			if (_roles.Name != null)
				yield return _roles;
			if (_profiles.Name != null)
				yield return _profiles;
			if (_tenantApplications.Name != null)
				yield return _tenantApplications;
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
}
