/*
 * Builds a filter for tenant-application records that the GraphQL query builder reads through
 * IGraphQlInputObject. Field conditions use nested operation filters: UuidOperationFilterInput for
 * ids, DateTimeOperationFilterInput for timestamps, and StringOperationFilterInput for CreatedBy
 * and ModifiedBy. Application and Tenant take whole nested filters, and And and Or take lists of
 * this same type, so conditions can nest. Each setter stores its value and field name in a backing
 * InputPropertyInfo, and GetPropertyValues yields only the assigned ones in declaration order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{

	///<summary>
	/// Związek między tenantem i aplikacją w systemie PDP
	///</summary>
	[Description("Związek między tenantem i aplikacją w systemie PDP")]
	public class TenantApplicationFilterInput : IGraphQlInputObject
	{
		/// <summary>
		/// There are eleven backing fields, one per property. Each keeps a null Name until its
		/// setter runs, which is how GetPropertyValues tells set from unset.
		/// </summary>
		private InputPropertyInfo _and;
		private InputPropertyInfo _or;
		private InputPropertyInfo _applicationId;
		private InputPropertyInfo _application;
		private InputPropertyInfo _tenantId;
		private InputPropertyInfo _tenant;
		private InputPropertyInfo _id;
		private InputPropertyInfo _createdAt;
		private InputPropertyInfo _createdBy;
		private InputPropertyInfo _modifiedAt;
		private InputPropertyInfo _modifiedBy;

		/// <summary>
		/// Gets or sets the "and" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantApplicationFilterInput>>))]
		public QueryBuilderParameter<ICollection<TenantApplicationFilterInput>> And { 
            // Returns the stored list of nested filters, cast back to its parameter type.
            get {
				return (QueryBuilderParameter<ICollection<TenantApplicationFilterInput>>)_and.Value;
			} 
			set {
				// The elements are TenantApplicationFilterInput objects themselves, so an And
				// entry can hold further And or Or entries to any depth.
				_and = new InputPropertyInfo { Name="and", Value = value };
			} 
		}

		/// <summary>
		/// Gets or sets the "or" value
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<TenantApplicationFilterInput>>))]
		public QueryBuilderParameter<ICollection<TenantApplicationFilterInput>> Or { 
            get {
				return (QueryBuilderParameter<ICollection<TenantApplicationFilterInput>>)_or.Value;
			} 
			set {
				// Or holds the same kind of list as And, and when both are set, both are yielded.
				_or = new InputPropertyInfo { Name="or", Value = value };
			} 
		}

		///<summary>
		/// ID aplikacji
		///</summary>
		[Description("ID aplikacji")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> ApplicationId { 
            get {
				return (QueryBuilderParameter<UuidOperationFilterInput>)_applicationId.Value;
			} 
			set {
				// The recorded name is PascalCase "ApplicationId", unlike the lowercase "and" and
				// "or". GetPropertyValues hands over this Name string, not the C# property name.
				_applicationId = new InputPropertyInfo { Name="ApplicationId", Value = value };
			} 
		}

		///<summary>
		/// Aplikacja
		///</summary>
		[Description("Aplikacja")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<ApplicationFilterInput>))]
		public QueryBuilderParameter<ApplicationFilterInput> Application { 
            get {
				return (QueryBuilderParameter<ApplicationFilterInput>)_application.Value;
			} 
			set {
				// Takes a full ApplicationFilterInput, so a query can match on fields inside that
				// nested filter rather than only on ApplicationId.
				_application = new InputPropertyInfo { Name="Application", Value = value };
			} 
		}

		///<summary>
		/// ID konta
		///</summary>
		[Description("ID konta")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> TenantId { 
            get {
				return (QueryBuilderParameter<UuidOperationFilterInput>)_tenantId.Value;
			} 
			set {
				_tenantId = new InputPropertyInfo { Name="TenantId", Value = value };
			} 
		}

		///<summary>
		/// Konto
		///</summary>
		[Description("Konto")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<TenantFilterInput>))]
		public QueryBuilderParameter<TenantFilterInput> Tenant { 
            get {
				return (QueryBuilderParameter<TenantFilterInput>)_tenant.Value;
			} 
			set {
				// Tenant pairs with TenantId the same way Application pairs with ApplicationId: a
				// nested filter set against a filter on the id alone.
				_tenant = new InputPropertyInfo { Name="Tenant", Value = value };
			} 
		}

		///<summary>
		/// Unikalny Id rekordu
		///</summary>
		[Description("Unikalny Id rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> Id { 
            get {
				return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
			} 
			set {
				_id = new InputPropertyInfo { Name="Id", Value = value };
			} 
		}

		///<summary>
		/// Data utworzenia rekordu
		///</summary>
		[Description("Data utworzenia rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt { 
            get {
				return (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
			} 
			set {
				// CreatedAt and ModifiedAt take DateTimeOperationFilterInput, so date comparisons
				// are expressed inside that nested object.
				_createdAt = new InputPropertyInfo { Name="CreatedAt", Value = value };
			} 
		}

		///<summary>
		/// E-mail użytkownika, który utworzył rekord
		///</summary>
		[Description("E-mail użytkownika, który utworzył rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> CreatedBy { 
            get {
				return (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
			} 
			set {
				// CreatedBy and ModifiedBy use StringOperationFilterInput for their text
				// conditions.
				_createdBy = new InputPropertyInfo { Name="CreatedBy", Value = value };
			} 
		}

		///<summary>
		/// Data modyfikacji rekordu
		///</summary>
		[Description("Data modyfikacji rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt { 
            get {
				return (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
			} 
			set {
				_modifiedAt = new InputPropertyInfo { Name="ModifiedAt", Value = value };
			} 
		}

		///<summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		///</summary>
		[Description("E-mail użytkownika, który zmodyfikował rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy { 
            get {
				return (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
			} 
			set {
				_modifiedBy = new InputPropertyInfo { Name="ModifiedBy", Value = value };
			} 
		}

        /// <summary>
        /// Walks all eleven fields in declaration order and yields each assigned one. With Tenant,
        /// Or and CreatedAt set, it yields or, Tenant, CreatedAt, whatever order they were set in.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A property assigned null still passes this check, because the setter always fills
            // Name.
            if (this._and.Name != null)
            {
                yield return this._and;
            }

            if (this._or.Name != null)
            {
                yield return this._or;
            }

            if (this._applicationId.Name != null)
            {
                yield return this._applicationId;
            }

            if (this._application.Name != null)
            {
                yield return this._application;
            }

            if (this._tenantId.Name != null)
            {
                yield return this._tenantId;
            }

            if (this._tenant.Name != null)
            {
                yield return this._tenant;
            }

            if (this._id.Name != null)
            {
                yield return this._id;
            }

            if (this._createdAt.Name != null)
            {
                yield return this._createdAt;
            }

            if (this._createdBy.Name != null)
            {
                yield return this._createdBy;
            }

            if (this._modifiedAt.Name != null)
            {
                yield return this._modifiedAt;
            }

            // This is the last field checked. If no setter ran, the iterator finishes having
            // yielded nothing.
            if (this._modifiedBy.Name != null)
            {
                yield return this._modifiedBy;
            }

        }
	}
}
