using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "CategoryViewModel". Accounts is the only field in these files that takes
	/// an argument, the where filter.
	/// </summary>
	public class CategoryViewModelQueryBuilder : GraphQlQueryBuilder<CategoryViewModelQueryBuilder>
	{
		protected override string TypeName => "CategoryViewModel";

		/// <summary>
		/// The static array is shared across instances.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>Id</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Id", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>Id</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>MlKey</c> field.<para>  </para>
        /// The guid value representing multi-language key of the Category (just like one is used in datasets)
		/// </summary>
		public CategoryViewModelQueryBuilder WithMlKey(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// MlKey is requested as a scalar like the other plain fields.
			return WithScalarField("MlKey", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>MlKey</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptMlKey()
		{
			return ExceptField("MlKey");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>Name</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Name", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>Name</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>ModifiedAt</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ModifiedAt", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>ModifiedAt</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>CompanyId</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("CompanyId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>CompanyId</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptCompanyId()
		{
			return ExceptField("CompanyId");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>IsArchived</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithIsArchived(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("IsArchived", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>IsArchived</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptIsArchived()
		{
			return ExceptField("IsArchived");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>InvoiceTypeGroup</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithInvoiceTypeGroup(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("InvoiceTypeGroup", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>InvoiceTypeGroup</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptInvoiceTypeGroup()
		{
			return ExceptField("InvoiceTypeGroup");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>Type</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithType(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Type", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>Type</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptType()
		{
			return ExceptField("Type");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>FinancialYearId</c> field.<para>  </para>
        ///
		/// </summary>
		public CategoryViewModelQueryBuilder WithFinancialYearId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("FinancialYearId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>FinancialYearId</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptFinancialYearId()
		{
			return ExceptField("FinancialYearId");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>Accounts</c> field.<para>  </para>
        /// Account assigned to category
		/// </summary>
		public CategoryViewModelQueryBuilder WithAccounts(AccountViewModelQueryBuilder accountViewModelQueryBuilder, QueryBuilderParameter<AccountViewModelFilterInput> where = default(QueryBuilderParameter<AccountViewModelFilterInput>), string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// The argument list is created even when no filter is given, so WithObjectField
			// receives an empty list rather than null in that case.
			var arguments = new List<QueryBuilderArgumentInfo>();
			// A "where" argument is added only when a filter parameter was supplied. Leaving it at
			// its default sends Accounts without arguments.
			if (where != null)
			{
				// The argument name "where" is sent as written, so it has to match the server's
				// argument name exactly.
				arguments.Add(new QueryBuilderArgumentInfo { ArgumentName = "where", ArgumentValue = where });
			}

			return WithObjectField("Accounts", alias, accountViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: arguments);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>Accounts</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptAccounts()
		{
			return ExceptField("Accounts");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>PreviousCategoryRules</c> field.<para>  </para>
        /// List of rules from previous year for Category
		/// </summary>
		public CategoryViewModelQueryBuilder WithPreviousCategoryRules(CategoryRuleViewModelQueryBuilder categoryRuleViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// PreviousCategoryRules and CurrentCategoryRules share the same nested builder type
			// but are distinct fields. Each needs its own With call.
			return WithObjectField("PreviousCategoryRules", alias, categoryRuleViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>PreviousCategoryRules</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptPreviousCategoryRules()
		{
			return ExceptField("PreviousCategoryRules");
		}

		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> with added <c>CurrentCategoryRules</c> field.<para>  </para>
        /// List of rules from current year for Category
		/// </summary>
		public CategoryViewModelQueryBuilder WithCurrentCategoryRules(CategoryRuleViewModelQueryBuilder categoryRuleViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithObjectField("CurrentCategoryRules", alias, categoryRuleViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CategoryViewModelQueryBuilder" /> without optional <c>CurrentCategoryRules</c> field.
        /// </summary>
		public CategoryViewModelQueryBuilder ExceptCurrentCategoryRules()
		{
			return ExceptField("CurrentCategoryRules");
		}

		public CategoryViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// Twelve fields in total, of which the last three are complex. Accounts,
		/// PreviousCategoryRules and CurrentCategoryRules must keep their builder types aligned
		/// with the With method parameters.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "Id"},
			new GraphQlFieldMetadata(){Name = "MlKey"},
			new GraphQlFieldMetadata(){Name = "Name"},
			new GraphQlFieldMetadata(){Name = "ModifiedAt"},
			new GraphQlFieldMetadata(){Name = "CompanyId"},
			new GraphQlFieldMetadata(){Name = "IsArchived"},
			new GraphQlFieldMetadata(){Name = "InvoiceTypeGroup"},
			new GraphQlFieldMetadata(){Name = "Type"},
			new GraphQlFieldMetadata(){Name = "FinancialYearId"},
			new GraphQlFieldMetadata(){Name = "Accounts", IsComplex = true, QueryBuilderType = typeof(AccountViewModelQueryBuilder)},
			new GraphQlFieldMetadata(){Name = "PreviousCategoryRules", IsComplex = true, QueryBuilderType = typeof(CategoryRuleViewModelQueryBuilder)},
			new GraphQlFieldMetadata(){Name = "CurrentCategoryRules", IsComplex = true, QueryBuilderType = typeof(CategoryRuleViewModelQueryBuilder)},
		};
	}
}
