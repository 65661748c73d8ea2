using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "UserTenantProfileViewModel". It has the same scalar fields as the company
	/// variant, but its object field is UserProfiles.
	/// </summary>
	public class UserTenantProfileViewModelQueryBuilder : GraphQlQueryBuilder<UserTenantProfileViewModelQueryBuilder>
	{
		protected override string TypeName => "UserTenantProfileViewModel";

		/// <summary>
		/// All instances share one static metadata array.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> with added <c>UserId</c> field.<para>  </para>
        ///
		/// </summary>
		public UserTenantProfileViewModelQueryBuilder WithUserId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("UserId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> without optional <c>UserId</c> field.
        /// </summary>
		public UserTenantProfileViewModelQueryBuilder ExceptUserId()
		{
			return ExceptField("UserId");
		}

		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> with added <c>Email</c> field.<para>  </para>
        ///
		/// </summary>
		public UserTenantProfileViewModelQueryBuilder WithEmail(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Email", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> without optional <c>Email</c> field.
        /// </summary>
		public UserTenantProfileViewModelQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> with added <c>UserProfiles</c> field.<para>  </para>
        /// Client's profiles for particular company
		/// </summary>
		public UserTenantProfileViewModelQueryBuilder WithUserProfiles(ApplicationProfileViewModelQueryBuilder applicationProfileViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// UserProfiles is selected through an ApplicationProfileViewModelQueryBuilder. Without
			// it the field has no sub-selection.
			return WithObjectField("UserProfiles", alias, applicationProfileViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="UserTenantProfileViewModelQueryBuilder" /> without optional <c>UserProfiles</c> field.
        /// </summary>
		public UserTenantProfileViewModelQueryBuilder ExceptUserProfiles()
		{
			return ExceptField("UserProfiles");
		}

		public UserTenantProfileViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// UserProfiles is the only complex entry. Its QueryBuilderType must match the
		/// WithUserProfiles parameter type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "UserId"},
			new GraphQlFieldMetadata(){Name = "Email"},
			new GraphQlFieldMetadata(){Name = "UserProfiles", IsComplex = true, QueryBuilderType = typeof(ApplicationProfileViewModelQueryBuilder)},
		};
	}
}
