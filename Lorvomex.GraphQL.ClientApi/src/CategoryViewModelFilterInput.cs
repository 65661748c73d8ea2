/*
 * Holds a filter for category queries as a set of optional named conditions, each kept in an
 * InputPropertyInfo field that pairs a name string with the assigned parameter. Each property
 * setter overwrites its field with a fresh name/value pair, and each getter casts the stored value
 * back to the property's parameter type. GetPropertyValues walks the fields in declaration order
 * and yields only those a setter has filled, so conditions never assigned are left out. And and Or
 * hold further filters of this same class, so conditions can nest.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class CategoryViewModelFilterInput : IGraphQlInputObject {
        /// <summary>
        /// Each field is written only by its own property setter, which always stores a non-null
        /// Name, and GetPropertyValues relies on that Name to tell assigned conditions from ones
        /// never set.
        /// </summary>
        private InputPropertyInfo _and;
        private InputPropertyInfo _or;
        private InputPropertyInfo _id;
        private InputPropertyInfo _mlKey;
        private InputPropertyInfo _name;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _isArchived;
        private InputPropertyInfo _invoiceTypeGroup;
        private InputPropertyInfo _type;
        private InputPropertyInfo _financialYearId;
        private InputPropertyInfo _accounts;
        private InputPropertyInfo _previousCategoryRules;
        private InputPropertyInfo _currentCategoryRules;

        /// <summary>
        /// And and Or each take a collection whose entries are themselves
        /// CategoryViewModelFilterInput objects, so filters can nest to any depth; their names are
        /// lowercase "and" and "or", unlike the PascalCase names of the conditions below.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CategoryViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<CategoryViewModelFilterInput>> And {
            get => (QueryBuilderParameter<ICollection<CategoryViewModelFilterInput>>)_and.Value;
            // Assigning replaces the whole name/value pair rather than updating it, and stores the
            // name even when value is null, so an explicit null still counts as set and is yielded
            // by GetPropertyValues.
            set => _and = new InputPropertyInfo {Name = "and", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<CategoryViewModelFilterInput>>))]
        public QueryBuilderParameter<ICollection<CategoryViewModelFilterInput>> Or {
            get => (QueryBuilderParameter<ICollection<CategoryViewModelFilterInput>>)_or.Value;
            set => _or = new InputPropertyInfo {Name = "or", Value = value};
        }

        /// <summary>
        /// Id, CompanyId and FinancialYearId share the UUID operation filter type but keep separate
        /// fields, so setting one leaves the other two unset and unreported.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> Id {
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_id.Value;
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> MlKey {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_mlKey.Value;
            set => _mlKey = new InputPropertyInfo {Name = "MlKey", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<StringOperationFilterInput>))]
        public QueryBuilderParameter<StringOperationFilterInput> Name {
            get => (QueryBuilderParameter<StringOperationFilterInput>)_name.Value;
            set => _name = new InputPropertyInfo {Name = "Name", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<DateTimeOperationFilterInput>))]
        public QueryBuilderParameter<DateTimeOperationFilterInput> ModifiedAt {
            get => (QueryBuilderParameter<DateTimeOperationFilterInput>)_modifiedAt.Value;
            set => _modifiedAt = new InputPropertyInfo {Name = "ModifiedAt", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> CompanyId {
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_companyId.Value;
            set => _companyId = new InputPropertyInfo {Name = "CompanyId", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<BooleanOperationFilterInput>))]
        public QueryBuilderParameter<BooleanOperationFilterInput> IsArchived {
            get => (QueryBuilderParameter<BooleanOperationFilterInput>)_isArchived.Value;
            set => _isArchived = new InputPropertyInfo {Name = "IsArchived", Value = value};
        }

        /// <summary>
        /// InvoiceTypeGroup and Type each use their own enum-specific operation filter type rather
        /// than a shared one.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceTypeGroupEnumOperationFilterInput>))]
        public QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput> InvoiceTypeGroup {
            get => (QueryBuilderParameter<InvoiceTypeGroupEnumOperationFilterInput>)_invoiceTypeGroup.Value;
            set => _invoiceTypeGroup = new InputPropertyInfo {Name = "InvoiceTypeGroup", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<CategoryTypeEnumOperationFilterInput>))]
        public QueryBuilderParameter<CategoryTypeEnumOperationFilterInput> Type {
            get => (QueryBuilderParameter<CategoryTypeEnumOperationFilterInput>)_type.Value;
            set => _type = new InputPropertyInfo {Name = "Type", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<UuidOperationFilterInput>))]
        public QueryBuilderParameter<UuidOperationFilterInput> FinancialYearId {
            get => (QueryBuilderParameter<UuidOperationFilterInput>)_financialYearId.Value;
            set => _financialYearId = new InputPropertyInfo {Name = "FinancialYearId", Value = value};
        }

        /// <summary>
        /// Accounts and the two category rule properties take list filter types that wrap another
        /// filter input rather than a direct value; PreviousCategoryRules and CurrentCategoryRules
        /// share one type but are reported separately.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfAccountViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput> Accounts {
            get => (QueryBuilderParameter<ListFilterInputTypeOfAccountViewModelFilterInput>)_accounts.Value;
            set => _accounts = new InputPropertyInfo {Name = "Accounts", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput> PreviousCategoryRules {
            get => (QueryBuilderParameter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput>)_previousCategoryRules.Value;
            set => _previousCategoryRules = new InputPropertyInfo {Name = "PreviousCategoryRules", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput>))]
        public QueryBuilderParameter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput> CurrentCategoryRules {
            get => (QueryBuilderParameter<ListFilterInputTypeOfCategoryRuleViewModelFilterInput>)_currentCategoryRules.Value;
            set => _currentCategoryRules = new InputPropertyInfo {Name = "CurrentCategoryRules", Value = value};
        }

        /// <summary>
        /// As an explicit interface implementation, this is callable only through an
        /// IGraphQlInputObject reference. The output order is set by this sequence of checks, not
        /// by the order properties were assigned: assigning IsArchived and then Name yields Name
        /// first, then IsArchived, and assigning nothing yields an empty sequence. Being an
        /// iterator, it reads the fields while it is enumerated, so assignments made after the call
        /// but before iterating are seen.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Only Name decides inclusion; Value is never inspected, so a condition assigned null
            // still passes this test.
            if (_and.Name != null) {
                yield return _and;
            }

            if (_or.Name != null) {
                yield return _or;
            }

            if (_id.Name != null) {
                yield return _id;
            }

            if (_mlKey.Name != null) {
                yield return _mlKey;
            }

            if (_name.Name != null) {
                yield return _name;
            }

            if (_modifiedAt.Name != null) {
                yield return _modifiedAt;
            }

            if (_companyId.Name != null) {
                yield return _companyId;
            }

            if (_isArchived.Name != null) {
                yield return _isArchived;
            }

            if (_invoiceTypeGroup.Name != null) {
                yield return _invoiceTypeGroup;
            }

            if (_type.Name != null) {
                yield return _type;
            }

            if (_financialYearId.Name != null) {
                yield return _financialYearId;
            }

            if (_accounts.Name != null) {
                yield return _accounts;
            }

            if (_previousCategoryRules.Name != null) {
                yield return _previousCategoryRules;
            }

            if (_currentCategoryRules.Name != null) {
                yield return _currentCategoryRules;
            }
        }
    }
}
