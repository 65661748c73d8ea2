/*
 * Collects optional filter conditions on account fields and reports the ones that were assigned
 * through IGraphQlInputObject.GetPropertyValues. Each public property is backed by a private
 * InputPropertyInfo field. Its setter stores the value together with a fixed field name, and its
 * getter casts the stored value back. GetPropertyValues walks the fields in declaration order and
 * yields only those whose name has been filled in. And and Or take further instances of this same
 * class, so conditions can be nested to any depth.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
#pragma warning disable

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Only properties that have been assigned are reported. Leaving a property untouched is
    /// therefore different from assigning it null: a null assignment still stores a name, and the
    /// field is yielded with a null value.
    /// </summary>
    public class AccountViewModelFilterInput : IGraphQlInputObject
    {
        /// <summary>
        /// Backing slot for And. It counts as set only after the setter below has written a Name
        /// into it, because nothing else in the class writes this field.
        /// </summary>
        private InputPropertyInfo _and;
        /// <summary>
        /// Json.NET serializes this property through the named converter instead of its default
        /// handling. Every property in the class names a converter matching its own parameter type.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AccountViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<AccountViewModelFilterInput>> And
        {
            // The cast matches what was stored, because the setter is the only writer of _and and
            // it accepts only this parameter type.
            get { return (QueryBuilderParameter<ICollection<AccountViewModelFilterInput>>)_and.Value; }
            // Each assignment replaces the whole slot, so assigning twice keeps only the last
            // value and the field is still yielded once. The name here is lower-case "and", while
            // the per-field names further down copy their property names exactly.
            set { _and = new InputPropertyInfo { Name = "and", Value = value }; }
        }

        /// <summary>
        /// Like And, Or takes a collection of filters of this same class. Each element can carry
        /// its own field conditions and its own nested And or Or.
        /// </summary>
        private InputPropertyInfo _or;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AccountViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<AccountViewModelFilterInput>> Or
        {
            get { return (QueryBuilderParameter<ICollection<AccountViewModelFilterInput>>)_or.Value; }
            // Uses the lower-case name "or", matching "and" above rather than the capitalised
            // field names below.
            set { _or = new InputPropertyInfo { Name = "or", Value = value }; }
        }

        private InputPropertyInfo _id;
        /// <summary>
        /// Id, FinancialYearId, ParentId and CompanyId all take a UUID operation filter. Name and
        /// Number take a string operation filter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value; }
            set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
        }

        private InputPropertyInfo _name;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_name.Value; }
            set { _name = new InputPropertyInfo { Name = "Name", Value = value }; }
        }

        private InputPropertyInfo _number;
        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Number
        {
            get { return (QueryBuilderParameter<StringOperationFilterInput>)_number.Value; }
            set { _number = new InputPropertyInfo { Name = "Number", Value = value }; }
        }

        private InputPropertyInfo _financialYearId;
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> FinancialYearId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_financialYearId.Value; }
            set { _financialYearId = new InputPropertyInfo { Name = "FinancialYearId", Value = value }; }
        }

        private InputPropertyInfo _isFinal;
        /// <summary>
        /// IsFinal and IsDisabled take a Boolean operation filter, and AccountType takes an
        /// operation filter over the account type enum.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsFinal
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isFinal.Value; }
            set { _isFinal = new InputPropertyInfo { Name = "IsFinal", Value = value }; }
        }

        private InputPropertyInfo _isDisabled;
        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsDisabled
        {
            get { return (QueryBuilderParameter<BooleanOperationFilterInput>)_isDisabled.Value; }
            set { _isDisabled = new InputPropertyInfo { Name = "IsDisabled", Value = value }; }
        }

        private InputPropertyInfo _accountType;
        [JsonConverter(typeof(QueryBuilderParameterConverter<AccountTypeEnumOperationFilterInput>))]
        public QueryBuilderParameter<AccountTypeEnumOperationFilterInput> AccountType
        {
            get { return (QueryBuilderParameter<AccountTypeEnumOperationFilterInput>)_accountType.Value; }
            set { _accountType = new InputPropertyInfo { Name = "AccountType", Value = value }; }
        }

        private InputPropertyInfo _parentId;
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> ParentId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_parentId.Value; }
            set { _parentId = new InputPropertyInfo { Name = "ParentId", Value = value }; }
        }

        private InputPropertyInfo _companyId;
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CompanyId
        {
            get { return (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value; }
            set { _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value }; }
        }

        /// <summary>
        /// Children takes a list filter whose element type is AccountViewModelFilterInput, so a
        /// condition on child accounts is built from this same class again.
        /// </summary>
        private InputPropertyInfo _children;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAccountViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput> Children
        {
            get { return (QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput>)_children.Value; }
            set { _children = new InputPropertyInfo { Name = "Children", Value = value }; }
        }

        private InputPropertyInfo _categories;
        /// <summary>
        /// Categories and Settlements take list filters over other view-model filter types, in the
        /// same pattern as Children.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCategoryViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCategoryViewModelFilterInput> Categories
        {
            get { return (QueryBuilderParameter<ListFilterInputTypeOfCategoryViewModelFilterInput>)_categories.Value; }
            set { _categories = new InputPropertyInfo { Name = "Categories", Value = value }; }
        }

        private InputPropertyInfo _settlements;
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfSettlementsViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfSettlementsViewModelFilterInput> Settlements
        {
            get { return (QueryBuilderParameter<ListFilterInputTypeOfSettlementsViewModelFilterInput>)_settlements.Value; }
            set { _settlements = new InputPropertyInfo { Name = "Settlements", Value = value }; }
        }

        /// <summary>
        /// Runs lazily: no field is read until the sequence is enumerated. Assignments made after
        /// calling this method but before enumerating are therefore still seen. As an explicit
        /// interface implementation, it is reachable only through an IGraphQlInputObject reference.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A null Name means the And setter never ran. Such slots are skipped, so only chosen
            // conditions are reported.
            if (_and.Name != null)
            {
                yield return _and;
            }

            if (_or.Name != null)
            {
                yield return _or;
            }

            if (_id.Name != null)
            {
                yield return _id;
            }

            if (_name.Name != null)
            {
                yield return _name;
            }

            if (_number.Name != null)
            {
                yield return _number;
            }

            if (_financialYearId.Name != null)
            {
                yield return _financialYearId;
            }

            if (_isFinal.Name != null)
            {
                yield return _isFinal;
            }

            if (_isDisabled.Name != null)
            {
                yield return _isDisabled;
            }

            if (_accountType.Name != null)
            {
                yield return _accountType;
            }

            if (_parentId.Name != null)
            {
                yield return _parentId;
            }

            if (_companyId.Name != null)
            {
                yield return _companyId;
            }

            if (_children.Name != null)
            {
                yield return _children;
            }

            if (_categories.Name != null)
            {
                yield return _categories;
            }

            // Settlements is checked last, so the output follows declaration order rather than
            // assignment order. For example, setting Settlements and then Id still yields Id
            // first, then Settlements.
            if (_settlements.Name != null)
            {
                yield return _settlements;
            }

        }
    }
}
