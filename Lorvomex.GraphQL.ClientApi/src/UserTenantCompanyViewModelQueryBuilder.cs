using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "UserTenantCompanyViewModel": two scalar fields plus a nested Companies
	/// selection.
	/// </summary>
	public class UserTenantCompanyViewModelQueryBuilder : GraphQlQueryBuilder<UserTenantCompanyViewModelQueryBuilder>
	{
		protected override string TypeName => "UserTenantCompanyViewModel";

		/// <summary>
		/// The shared static metadata is returned for every instance.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> with added <c>UserId</c> field.<para>  </para>
        ///
		/// </summary>
		public UserTenantCompanyViewModelQueryBuilder WithUserId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("UserId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> without optional <c>UserId</c> field.
        /// </summary>
		public UserTenantCompanyViewModelQueryBuilder ExceptUserId()
		{
			return ExceptField("UserId");
		}

		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> with added <c>Email</c> field.<para>  </para>
        ///
		/// </summary>
		public UserTenantCompanyViewModelQueryBuilder WithEmail(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Email", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> without optional <c>Email</c> field.
        /// </summary>
		public UserTenantCompanyViewModelQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> with added <c>Companies</c> field.<para>  </para>
        /// Accounting office's profiles for particular client
		/// </summary>
		public UserTenantCompanyViewModelQueryBuilder WithCompanies(CompanyDetailsViewModelQueryBuilder companyDetailsViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// Companies is an object field. The CompanyDetailsViewModelQueryBuilder argument
			// chooses its sub-fields.
			return WithObjectField("Companies", alias, companyDetailsViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantCompanyViewModelQueryBuilder" /> without optional <c>Companies</c> field.
        /// </summary>
		public UserTenantCompanyViewModelQueryBuilder ExceptCompanies()
		{
			return ExceptField("Companies");
		}

		public UserTenantCompanyViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// UserId and Email are scalars. Only Companies carries IsComplex and a builder type, and
		/// that type must stay in step with WithCompanies' parameter.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "UserId"},
			new GraphQlFieldMetadata(){Name = "Email"},
			new GraphQlFieldMetadata(){Name = "Companies", IsComplex = true, QueryBuilderType = typeof(CompanyDetailsViewModelQueryBuilder)},
		};
	}
}
