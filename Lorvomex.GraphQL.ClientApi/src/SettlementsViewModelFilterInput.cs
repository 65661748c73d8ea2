/*
 * Builds a filter over settlement records. Field slots such as Id, Name, IsRequired,
 * InvoiceTypeGroup and SettlementType each take an operation filter of the matching kind, Accounts
 * takes a list filter, and and/or take collections of this same filter type, so conditions nest
 * recursively. Each setter stores a key with its value, and GetPropertyValues yields only the
 * slots that were assigned, in declaration order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class SettlementsViewModelFilterInput : IGraphQlInputObject
	{

		/// <summary>
		/// And and Or hold collections of this same class, so a tree such as an or of two ands is
		/// built by nesting instances; each nested instance reports its own assigned slots.
		/// </summary>
		private InputPropertyInfo _and;
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SettlementsViewModelFilterInput>>))]
		public QueryBuilderParameter<ICollection<SettlementsViewModelFilterInput>> And
		{
			get { return (QueryBuilderParameter<ICollection<SettlementsViewModelFilterInput>>)_and.Value; }
			// The logical keys are lowercase "and" and "or" while the field keys below are
			// PascalCase, and each is reported exactly as written.
			set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
		}

		private InputPropertyInfo _or;
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<SettlementsViewModelFilterInput>>))]
		public QueryBuilderParameter<ICollection<SettlementsViewModelFilterInput>> Or
		{
			get { return (QueryBuilderParameter<ICollection<SettlementsViewModelFilterInput>>)_or.Value; }
			set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
		}

		private InputPropertyInfo _id;
		[JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
		public QueryBuilderParameter<UuidOperationFilterInput> Id
		{
			get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		/// <summary>
		/// The property named Name and the InputPropertyInfo member Name are distinct; inside the
		/// setter's object initializer, Name refers to the InputPropertyInfo member, which receives
		/// the key string "Name".
		/// </summary>
		private InputPropertyInfo _name;
		[JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
		public QueryBuilderParameter<StringOperationFilterInput> Name
		{
			get { return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value; }
			set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
		}

		private InputPropertyInfo _isRequired;
		[JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
		public QueryBuilderParameter<BooleanOperationFilterInput> IsRequired
		{
			get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isRequired.Value; }
			set { _isRequired = new InputPropertyInfo { Name = "IsRequired", Value = value }; }
		}

		private InputPropertyInfo _invoiceTypeGroup;
		[JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceTypeGroupEnumOperationFilterInput>))]
		public QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput> InvoiceTypeGroup
		{
			get { return (QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput>)_invoiceTypeGroup.Value; }
			set { _invoiceTypeGroup = new InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value }; }
		}

		private InputPropertyInfo _settlementType;
		[JsonConverter(typeof(QueryBuilderParameterConverter<SettlementTypeEnumOperationFilterInput>))]
		public QueryBuilderParameter<SettlementTypeEnumOperationFilterInput> SettlementType
		{
			get { return (QueryBuilderParameter<SettlementTypeEnumOperationFilterInput>)_settlementType.Value; }
			set { _settlementType = new InputPropertyInfo { Name = "SettlementType", Value = value }; }
		}

		private InputPropertyInfo _accounts;
		/// <summary>
		/// Accounts takes a list filter with all, none, some and any over account elements, not a
		/// single account filter.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAccountViewModelFilterInput>))]
		public QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput> Accounts
		{
			get { return (QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput>)_accounts.Value; }
			set { _accounts = new InputPropertyInfo { Name = "Accounts", Value = value }; }
		}

		/// <summary>
		/// Only the slots whose setters ran are yielded, so an instance with no properties assigned
		/// yields nothing at all.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_and.Name != null)
				yield return _and;
			if (_or.Name != null)
				yield return _or;
			if (_id.Name != null)
				yield return _id;
			if (_name.Name != null)
				yield return _name;
			if (_isRequired.Name != null)
				yield return _isRequired;
			if (_invoiceTypeGroup.Name != null)
				yield return _invoiceTypeGroup;
			if (_settlementType.Name != null)
				yield return _settlementType;
			if (_accounts.Name != null)
				yield return _accounts;
		}
	}
}
