/*
 * Builds typed filter objects for GraphQL queries: each class keeps one InputPropertyInfo slot per
 * input field and exposes it through a typed QueryBuilderParameter property. A setter writes the
 * field's wire name and the assigned value into its slot together, and the matching getter casts
 * the stored value back to the declared parameter type. GetPropertyValues, reachable only through
 * IGraphQlInputObject, yields just the slots whose setter has run, in declaration order, so fields
 * never assigned are left out of the emitted object. Filters nest: UserFilterInput uses
 * UuidOperationFilterInput for Id, and its And and Or take collections of UserFilterInput itself.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Equality filter for a nullable boolean with two operators, Eq and Neq. A caller may set
	/// either, both or neither, and only the ones set reach GetPropertyValues' output; with neither
	/// set the sequence is empty.
	/// </summary>
	public class BooleanOperationFilterInput
		:IGraphQlInputObject
	{
		/// <summary>
		/// Slot backing Eq. Its Name stays null until Eq is assigned, and GetPropertyValues relies
		/// on that null to tell an untouched field from an assigned one.
		/// </summary>
		private InputPropertyInfo _eq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Eq 
        { 
            // Returns whatever the setter stored, cast to the declared type; the getter does no
            // conversion, so the slot's Value must only ever be written by this property's setter.
            get => (QueryBuilderParameter<bool?>)_eq.Value;
			// Name is set to the literal even when value is null, so assigning Eq = null still
			// emits an "eq" entry carrying a null value, whereas never assigning Eq emits nothing.
			set => _eq = new InputPropertyInfo { Name = "eq", Value = value };
		}
		
		private InputPropertyInfo _neq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Neq 
        { 
            get => (QueryBuilderParameter<bool?>)_neq.Value;
			set => _neq = new InputPropertyInfo { Name = "neq", Value = value };
		}
		
        /// <summary>
        /// Explicit interface implementation, so it is callable only through an IGraphQlInputObject
        /// reference. As an iterator it reads the slots lazily while being enumerated, so an
        /// assignment made after the sequence is obtained but before enumeration reaches that slot
        /// is seen.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name marks a slot whose setter never ran; for example, with only Neq = true
            // assigned, this test fails, the next one passes, and the sequence holds the single
            // "neq" entry.
            if (_eq.Name != null)
            {
                 yield return _eq;
            }
		
            if (_neq.Name != null)
            {
                 yield return _neq;
            }
		
		}
	}

	/// <summary>
	/// Operator filter for a nullable Guid with twelve members. Ten of them take a single Guid? and
	/// In and Nin take a collection of Guid?; all use the same slot mechanism, so any combination
	/// can be set at once and each set one is emitted.
	/// </summary>
	public class UuidOperationFilterInput
		:IGraphQlInputObject
	{
		/// <summary>
		/// Each slot's Name is the lowercase literal its setter writes, which is the key that
		/// appears in the emitted object.
		/// </summary>
		private InputPropertyInfo _eq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Eq 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_eq.Value;
			set => _eq = new InputPropertyInfo { Name = "eq", Value = value };
		}
		
		private InputPropertyInfo _neq;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Neq 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_neq.Value;
			set => _neq = new InputPropertyInfo { Name = "neq", Value = value };
		}
		
		/// <summary>
		/// In carries a collection rather than one value. Because GetPropertyValues tests only
		/// Name, an empty collection assigned here still counts as set and is emitted as an "in"
		/// entry.
		/// </summary>
		private InputPropertyInfo _in;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<System.Guid?>>))]
		public QueryBuilderParameter<ICollection<System.Guid?>> In 
        { 
            get => (QueryBuilderParameter<ICollection<System.Guid?>>)_in.Value;
			set => _in = new InputPropertyInfo { Name = "in", Value = value };
		}
		
		/// <summary>
		/// Nin mirrors In with the same collection type and the same rule: any assignment,
		/// including an empty or null collection, makes the "nin" entry appear.
		/// </summary>
		private InputPropertyInfo _nin;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<System.Guid?>>))]
		public QueryBuilderParameter<ICollection<System.Guid?>> Nin 
        { 
            get => (QueryBuilderParameter<ICollection<System.Guid?>>)_nin.Value;
			set => _nin = new InputPropertyInfo { Name = "nin", Value = value };
		}
		
		/// <summary>
		/// Gt and the ordering members after it each take a single Guid?, typed the same as Eq.
		/// </summary>
		private InputPropertyInfo _gt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Gt 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_gt.Value;
			set => _gt = new InputPropertyInfo { Name = "gt", Value = value };
		}
		
		private InputPropertyInfo _ngt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Ngt 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_ngt.Value;
			set => _ngt = new InputPropertyInfo { Name = "ngt", Value = value };
		}
		
		private InputPropertyInfo _gte;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Gte 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_gte.Value;
			set => _gte = new InputPropertyInfo { Name = "gte", Value = value };
		}
		
		private InputPropertyInfo _ngte;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Ngte 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_ngte.Value;
			set => _ngte = new InputPropertyInfo { Name = "ngte", Value = value };
		}
		
		private InputPropertyInfo _lt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Lt 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_lt.Value;
			set => _lt = new InputPropertyInfo { Name = "lt", Value = value };
		}
		
		private InputPropertyInfo _nlt;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Nlt 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_nlt.Value;
			set => _nlt = new InputPropertyInfo { Name = "nlt", Value = value };
		}
		
		private InputPropertyInfo _lte;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Lte 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_lte.Value;
			set => _lte = new InputPropertyInfo { Name = "lte", Value = value };
		}
		
		private InputPropertyInfo _nlte;
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Guid?>))]
		public QueryBuilderParameter<System.Guid?> Nlte 
        { 
            get => (QueryBuilderParameter<System.Guid?>)_nlte.Value;
			set => _nlte = new InputPropertyInfo { Name = "nlte", Value = value };
		}
		
        /// <summary>
        /// Yields up to twelve entries in the fixed order eq, neq, in, nin, gt, ngt, gte, ngte, lt,
        /// nlt, lte, nlte. Assignment order does not matter: setting Lt first and Eq second still
        /// yields "eq" before "lt".
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_eq.Name != null)
            {
                 yield return _eq;
            }
		
            if (_neq.Name != null)
            {
                 yield return _neq;
            }
		
            // The collection-valued slots are checked exactly like the scalar ones, by Name alone.
            if (_in.Name != null)
            {
                 yield return _in;
            }
		
            if (_nin.Name != null)
            {
                 yield return _nin;
            }
		
            if (_gt.Name != null)
            {
                 yield return _gt;
            }
		
            if (_ngt.Name != null)
            {
                 yield return _ngt;
            }
		
            if (_gte.Name != null)
            {
                 yield return _gte;
            }
		
            if (_ngte.Name != null)
            {
                 yield return _ngte;
            }
		
            if (_lt.Name != null)
            {
                 yield return _lt;
            }
		
            if (_nlt.Name != null)
            {
                 yield return _nlt;
            }
		
            if (_lte.Name != null)
            {
                 yield return _lte;
            }
		
            // Last check; if none of the twelve setters ran, the iterator ends without yielding
            // anything.
            if (_nlte.Name != null)
            {
                 yield return _nlte;
            }
		
		}
	}

	/// <summary>
	/// List filter whose All, None and Some each take one AvailableProfileFilterInputType as the
	/// filter for list elements, while Any takes a nullable boolean. Members are independent, so
	/// setting Some and Any together emits both.
	/// </summary>
	public class ListFilterInputTypeOfProfileFilterInput
		:IGraphQlInputObject
	{
		/// <summary>
		/// Slot for "all"; like every slot here it is empty until All is assigned.
		/// </summary>
		private InputPropertyInfo _all;
        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableProfileFilterInputType>))]
		public QueryBuilderParameter<AvailableProfileFilterInputType> All 
        { 
            get => (QueryBuilderParameter<AvailableProfileFilterInputType>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
		
		private InputPropertyInfo _none;
        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableProfileFilterInputType>))]
		public QueryBuilderParameter<AvailableProfileFilterInputType> None 
        { 
            get => (QueryBuilderParameter<AvailableProfileFilterInputType>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
		
		private InputPropertyInfo _some;
        [JsonConverter(typeof(QueryBuilderParameterConverter<AvailableProfileFilterInputType>))]
		public QueryBuilderParameter<AvailableProfileFilterInputType> Some 
        { 
            get => (QueryBuilderParameter<AvailableProfileFilterInputType>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
		
		/// <summary>
		/// Any is the only member of this class typed bool? instead of the element filter type; its
		/// slot is tested in GetPropertyValues exactly like the other three.
		/// </summary>
		private InputPropertyInfo _any;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any 
        { 
            get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
		
        /// <summary>
        /// Yields up to four entries, always in the order all, none, some, any; with only Any =
        /// false set, the result is the single "any" entry whose value is false.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null)
            {
                 yield return _all;
            }
		
            if (_none.Name != null)
            {
                 yield return _none;
            }
		
            if (_some.Name != null)
            {
                 yield return _some;
            }
		
            if (_any.Name != null)
            {
                 yield return _any;
            }
		
		}
	}

	/// <summary>
	/// Same four-member list filter shape as the profile variant, with PermissionFilterInput as the
	/// element filter for All, None and Some.
	/// </summary>
	public class ListFilterInputTypeOfPermissionFilterInput
		:IGraphQlInputObject
	{
		private InputPropertyInfo _all;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PermissionFilterInput>))]
		public QueryBuilderParameter<PermissionFilterInput> All 
        { 
            get => (QueryBuilderParameter<PermissionFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
		
		private InputPropertyInfo _none;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PermissionFilterInput>))]
		public QueryBuilderParameter<PermissionFilterInput> None 
        { 
            get => (QueryBuilderParameter<PermissionFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
		
		private InputPropertyInfo _some;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PermissionFilterInput>))]
		public QueryBuilderParameter<PermissionFilterInput> Some 
        { 
            get => (QueryBuilderParameter<PermissionFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
		
		/// <summary>
		/// Any again takes a nullable boolean, not a PermissionFilterInput.
		/// </summary>
		private InputPropertyInfo _any;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any 
        { 
            get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
		
        /// <summary>
        /// Emits the set members among all, none, some and any in that order; an object with
        /// nothing assigned yields an empty sequence.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null)
            {
                 yield return _all;
            }
		
            if (_none.Name != null)
            {
                 yield return _none;
            }
		
            if (_some.Name != null)
            {
                 yield return _some;
            }
		
            if (_any.Name != null)
            {
                 yield return _any;
            }
		
		}
	}

	/// <summary>
	/// Same four-member list filter, here with PdpRoleFilterInput as the element filter type for
	/// All, None and Some.
	/// </summary>
	public class ListFilterInputTypeOfRoleFilterInput
		:IGraphQlInputObject
	{
		private InputPropertyInfo _all;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PdpRoleFilterInput>))]
		public QueryBuilderParameter<PdpRoleFilterInput> All 
        { 
            get => (QueryBuilderParameter<PdpRoleFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
		
		private InputPropertyInfo _none;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PdpRoleFilterInput>))]
		public QueryBuilderParameter<PdpRoleFilterInput> None 
        { 
            get => (QueryBuilderParameter<PdpRoleFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
		
		private InputPropertyInfo _some;
        [JsonConverter(typeof(QueryBuilderParameterConverter<PdpRoleFilterInput>))]
		public QueryBuilderParameter<PdpRoleFilterInput> Some 
        { 
            get => (QueryBuilderParameter<PdpRoleFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
		
		/// <summary>
		/// Any is typed bool? as in the other list filters.
		/// </summary>
		private InputPropertyInfo _any;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any 
        { 
            get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
		
        /// <summary>
        /// Yields the assigned members in the order all, none, some, any, skipping any slot whose
        /// Name is still null.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null)
            {
                 yield return _all;
            }
		
            if (_none.Name != null)
            {
                 yield return _none;
            }
		
            if (_some.Name != null)
            {
                 yield return _some;
            }
		
            if (_any.Name != null)
            {
                 yield return _any;
            }
		
		}
	}

	/// <summary>
	/// Same four-member list filter, with TenantApplicationFilterInput as the element filter type
	/// for All, None and Some.
	/// </summary>
	public class ListFilterInputTypeOfTenantApplicationFilterInput
		:IGraphQlInputObject
	{
		private InputPropertyInfo _all;
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantApplicationFilterInput>))]
		public QueryBuilderParameter<TenantApplicationFilterInput> All 
        { 
            get => (QueryBuilderParameter<TenantApplicationFilterInput>)_all.Value;
			set => _all = new InputPropertyInfo { Name = "all", Value = value };
		}
		
		private InputPropertyInfo _none;
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantApplicationFilterInput>))]
		public QueryBuilderParameter<TenantApplicationFilterInput> None 
        { 
            get => (QueryBuilderParameter<TenantApplicationFilterInput>)_none.Value;
			set => _none = new InputPropertyInfo { Name = "none", Value = value };
		}
		
		private InputPropertyInfo _some;
        [JsonConverter(typeof(QueryBuilderParameterConverter<TenantApplicationFilterInput>))]
		public QueryBuilderParameter<TenantApplicationFilterInput> Some 
        { 
            get => (QueryBuilderParameter<TenantApplicationFilterInput>)_some.Value;
			set => _some = new InputPropertyInfo { Name = "some", Value = value };
		}
		
		/// <summary>
		/// Any takes a nullable boolean; assigning null still emits an "any" entry, because Name is
		/// set regardless of value.
		/// </summary>
		private InputPropertyInfo _any;
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
		public QueryBuilderParameter<bool?> Any 
        { 
            get => (QueryBuilderParameter<bool?>)_any.Value;
			set => _any = new InputPropertyInfo { Name = "any", Value = value };
		}
		
        /// <summary>
        /// Yields up to four entries in the order all, none, some, any.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_all.Name != null)
            {
                 yield return _all;
            }
		
            if (_none.Name != null)
            {
                 yield return _none;
            }
		
            if (_some.Name != null)
            {
                 yield return _some;
            }
		
            if (_any.Name != null)
            {
                 yield return _any;
            }
		
		}
	}

	/// <summary>
    /// Użytkownik organizacji
    /// </summary>
    [System.ComponentModel.Description(@"Użytkownik organizacji")]
	public class UserFilterInput
		:IGraphQlInputObject
	{
		/// <summary>
		/// And and Or take collections of UserFilterInput, so filters nest recursively; for
		/// example, an Or holding two filters, one with Email set and one with PhoneNumber set,
		/// emits an "or" entry whose value contains two nested filters, each emitting only its own
		/// single field.
		/// </summary>
		private InputPropertyInfo _and;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<UserFilterInput>>))]
		public QueryBuilderParameter<ICollection<UserFilterInput>> And 
        { 
            get => (QueryBuilderParameter<ICollection<UserFilterInput>>)_and.Value;
			// The wire names "and" and "or" are lowercase while the other members of this class
			// use capitalized names; the literal is the key written out, so changing its case
			// changes the field sent.
			set => _and = new InputPropertyInfo { Name = "and", Value = value };
		}
		
		private InputPropertyInfo _or;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<UserFilterInput>>))]
		public QueryBuilderParameter<ICollection<UserFilterInput>> Or 
        { 
            get => (QueryBuilderParameter<ICollection<UserFilterInput>>)_or.Value;
			set => _or = new InputPropertyInfo { Name = "or", Value = value };
		}
		
		private InputPropertyInfo _email;
        /// <summary>
        /// Adres email użytkownika
        /// </summary>
        [System.ComponentModel.Description(@"Adres email użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> Email 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_email.Value;
			// Email and the text members below take StringOperationFilterInput, an operator
			// object, rather than a plain string.
			set => _email = new InputPropertyInfo { Name = "Email", Value = value };
		}
		
		private InputPropertyInfo _firstName;
        /// <summary>
        /// Imię użytkownika
        /// </summary>
        [System.ComponentModel.Description(@"Imię użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> FirstName 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_firstName.Value;
			set => _firstName = new InputPropertyInfo { Name = "FirstName", Value = value };
		}
		
		private InputPropertyInfo _lastName;
        /// <summary>
        /// Nazwisko użytkownika
        /// </summary>
        [System.ComponentModel.Description(@"Nazwisko użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> LastName 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_lastName.Value;
			set => _lastName = new InputPropertyInfo { Name = "LastName", Value = value };
		}
		
		private InputPropertyInfo _phoneNumber;
        /// <summary>
        /// Numer telefonu użytkownika
        /// </summary>
        [System.ComponentModel.Description(@"Numer telefonu użytkownika")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> PhoneNumber 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_phoneNumber.Value;
			set => _phoneNumber = new InputPropertyInfo { Name = "PhoneNumber", Value = value };
		}
		
		/// <summary>
		/// CheckedUserDataDate uses the same DateTimeOperationFilterInput type as CreatedAt and
		/// ModifiedAt.
		/// </summary>
		private InputPropertyInfo _checkedUserDataDate;
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> CheckedUserDataDate 
        { 
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_checkedUserDataDate.Value;
			set => _checkedUserDataDate = new InputPropertyInfo { Name = "CheckedUserDataDate", Value = value };
		}
		
		/// <summary>
		/// Tenants takes a list filter object rather than a scalar operator filter, which adds one
		/// more level of nesting in the emitted value.
		/// </summary>
		private InputPropertyInfo _tenants;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfTenantFilterInput>))]
		public QueryBuilderParameter<ListFilterInputTypeOfTenantFilterInput> Tenants 
        { 
            get => (QueryBuilderParameter<ListFilterInputTypeOfTenantFilterInput>)_tenants.Value;
			set => _tenants = new InputPropertyInfo { Name = "Tenants", Value = value };
		}
		
		/// <summary>
		/// Companies follows the same list-filter pattern as Tenants, with its own list filter
		/// type.
		/// </summary>
		private InputPropertyInfo _companies;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCompanyFilterInput>))]
		public QueryBuilderParameter<ListFilterInputTypeOfCompanyFilterInput> Companies 
        { 
            get => (QueryBuilderParameter<ListFilterInputTypeOfCompanyFilterInput>)_companies.Value;
			set => _companies = new InputPropertyInfo { Name = "Companies", Value = value };
		}
		
		/// <summary>
		/// RoleAssignments is also a list filter, so conditions on assigned roles are expressed
		/// through a nested list filter object.
		/// </summary>
		private InputPropertyInfo _roleAssignments;
        /// <summary>
        /// Przypisane role
        /// </summary>
        [System.ComponentModel.Description(@"Przypisane role")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfRoleAssignmentFilterInput>))]
		public QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentFilterInput> RoleAssignments 
        { 
            get => (QueryBuilderParameter<ListFilterInputTypeOfRoleAssignmentFilterInput>)_roleAssignments.Value;
			set => _roleAssignments = new InputPropertyInfo { Name = "RoleAssignments", Value = value };
		}
		
		/// <summary>
		/// MfaMethod has its own operator filter type, distinct from the string and date filters
		/// used elsewhere in this class.
		/// </summary>
		private InputPropertyInfo _mfaMethod;
        /// <summary>
        /// Metoda MFA
        /// </summary>
        [System.ComponentModel.Description(@"Metoda MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<MfaMethodOperationFilterInput>))]
		public QueryBuilderParameter<MfaMethodOperationFilterInput> MfaMethod 
        { 
            get => (QueryBuilderParameter<MfaMethodOperationFilterInput>)_mfaMethod.Value;
			set => _mfaMethod = new InputPropertyInfo { Name = "MfaMethod", Value = value };
		}
		
		private InputPropertyInfo _mfaPhoneNumber;
        /// <summary>
        /// Numer telefonu dla typu Sms MFA
        /// </summary>
        [System.ComponentModel.Description(@"Numer telefonu dla typu Sms MFA")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> MfaPhoneNumber 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_mfaPhoneNumber.Value;
			set => _mfaPhoneNumber = new InputPropertyInfo { Name = "MfaPhoneNumber", Value = value };
		}
		
		/// <summary>
		/// Id is filtered through UuidOperationFilterInput, so any of that class's twelve operators
		/// can be applied to it, e.g. In with a collection of Guids.
		/// </summary>
		private InputPropertyInfo _id;
        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Unikalny Id rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> Id 
        { 
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
			set => _id = new InputPropertyInfo { Name = "Id", Value = value };
		}
		
		private InputPropertyInfo _createdAt;
        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data utworzenia rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> CreatedAt 
        { 
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_createdAt.Value;
			set => _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
		}
		
		/// <summary>
		/// CreatedBy and ModifiedBy are string filters, matched through StringOperationFilterInput
		/// like Email.
		/// </summary>
		private InputPropertyInfo _createdBy;
        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który utworzył rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> CreatedBy 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_createdBy.Value;
			set => _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
		}
		
		private InputPropertyInfo _modifiedAt;
        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [System.ComponentModel.Description(@"Data modyfikacji rekordu")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
		public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt 
        { 
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
			set => _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
		}
		
		private InputPropertyInfo _modifiedBy;
        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [System.ComponentModel.Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> ModifiedBy 
        { 
            get => (QueryBuilderParameter<StringOperationFilterInput>)_modifiedBy.Value;
			set => _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
		}
		
        /// <summary>
        /// Yields up to seventeen entries in declaration order, starting with and and or and ending
        /// with modifiedBy. Nested filters are yielded as values here; whatever consumes this
        /// sequence must enumerate them in turn.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The logical combinators come first in the sequence because their slots are checked
            // first, regardless of when And or Or was assigned.
            if (_and.Name != null)
            {
                 yield return _and;
            }
		
            if (_or.Name != null)
            {
                 yield return _or;
            }
		
            if (_email.Name != null)
            {
                 yield return _email;
            }
		
            if (_firstName.Name != null)
            {
                 yield return _firstName;
            }
		
            if (_lastName.Name != null)
            {
                 yield return _lastName;
            }
		
            if (_phoneNumber.Name != null)
            {
                 yield return _phoneNumber;
            }
		
            if (_checkedUserDataDate.Name != null)
            {
                 yield return _checkedUserDataDate;
            }
		
            if (_tenants.Name != null)
            {
                 yield return _tenants;
            }
		
            if (_companies.Name != null)
            {
                 yield return _companies;
            }
		
            if (_roleAssignments.Name != null)
            {
                 yield return _roleAssignments;
            }
		
            if (_mfaMethod.Name != null)
            {
                 yield return _mfaMethod;
            }
		
            if (_mfaPhoneNumber.Name != null)
            {
                 yield return _mfaPhoneNumber;
            }
		
            // Id is emitted after the user-specific fields and before the audit fields, following
            // the declaration order.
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
		
            // Last check; with only ModifiedBy assigned, every earlier test fails and the sequence
            // holds the single "ModifiedBy" entry.
            if (_modifiedBy.Name != null)
            {
                 yield return _modifiedBy;
            }
		
		}
	}

}
#pragma warning restore
