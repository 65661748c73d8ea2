/*
 * Describes how category query results are ordered, with one optional sort direction per field,
 * each held as a name/value pair in its own InputPropertyInfo field. Setters replace the pair for
 * their field, getters cast the stored value back, and GetPropertyValues reports the filled fields
 * in declaration order. Unlike the filter input there is no And/Or nesting, and every property
 * shares the nullable SortEnumType parameter type.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi {
    public class CategoryViewModelSortInput : IGraphQlInputObject {
        /// <summary>
        /// Each field is written only by its matching setter, which always stores a non-null Name
        /// that GetPropertyValues tests for.
        /// </summary>
        private InputPropertyInfo _id;
        private InputPropertyInfo _mlKey;
        private InputPropertyInfo _name;
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _isArchived;
        private InputPropertyInfo _invoiceTypeGroup;
        private InputPropertyInfo _type;
        private InputPropertyInfo _financialYearId;

        /// <summary>
        /// The name string in each setter matches its property name exactly, including case, so
        /// renaming a property does not change the Name reported by GetPropertyValues unless the
        /// string literal is changed too.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Id {
            get => (QueryBuilderParameter<SortEnumType?>)_id.Value;
            set => _id = new InputPropertyInfo {Name = "Id", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> MlKey {
            get => (QueryBuilderParameter<SortEnumType?>)_mlKey.Value;
            set => _mlKey = new InputPropertyInfo {Name = "MlKey", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Name {
            get => (QueryBuilderParameter<SortEnumType?>)_name.Value;
            set => _name = new InputPropertyInfo {Name = "Name", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> ModifiedAt {
            get => (QueryBuilderParameter<SortEnumType?>)_modifiedAt.Value;
            set => _modifiedAt = new InputPropertyInfo {Name = "ModifiedAt", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> CompanyId {
            get => (QueryBuilderParameter<SortEnumType?>)_companyId.Value;
            set => _companyId = new InputPropertyInfo {Name = "CompanyId", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> IsArchived {
            get => (QueryBuilderParameter<SortEnumType?>)_isArchived.Value;
            set => _isArchived = new InputPropertyInfo {Name = "IsArchived", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> InvoiceTypeGroup {
            get => (QueryBuilderParameter<SortEnumType?>)_invoiceTypeGroup.Value;
            set => _invoiceTypeGroup = new InputPropertyInfo {Name = "InvoiceTypeGroup", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> Type {
            get => (QueryBuilderParameter<SortEnumType?>)_type.Value;
            set => _type = new InputPropertyInfo {Name = "Type", Value = value};
        }

        [JsonConverter(typeof(QueryBuilderParameterConverter<SortEnumType?>))]
        public QueryBuilderParameter<SortEnumType?> FinancialYearId {
            get => (QueryBuilderParameter<SortEnumType?>)_financialYearId.Value;
            set => _financialYearId = new InputPropertyInfo {Name = "FinancialYearId", Value = value};
        }

        /// <summary>
        /// Yields assigned fields lazily in the fixed order Id, MlKey, Name, ModifiedAt, CompanyId,
        /// IsArchived, InvoiceTypeGroup, Type, FinancialYearId, regardless of assignment order.
        /// Example: setting FinancialYearId and then Id yields Id first, then FinancialYearId.
        /// Because the fields are read during enumeration, assignments made after the call but
        /// before iterating are included.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Name alone decides inclusion; Value is never looked at here.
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
        }
    }
}
