/*
 * Builds the selection for a GraphQL object type whose only two fields are both nested objects,
 * each selected through a child query builder. A With method adds its field under an optional
 * alias with skip and include directives, and the matching Except method drops it again by name.
 * AllFields exposes the static metadata table below, where both entries are flagged complex and
 * name their builder types.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TenantAvailableProfileViewModelQueryBuilder : GraphQlQueryBuilder<TenantAvailableProfileViewModelQueryBuilder>
	{
		protected override string TypeName => "TenantAvailableProfileViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="TenantAvailableProfileViewModelQueryBuilder" /> with added <c>AvailableApplication</c> field.<para>  </para>
        ///
		/// </summary>
		public TenantAvailableProfileViewModelQueryBuilder WithAvailableApplication(AvailableApplicationViewModelQueryBuilder availableApplicationViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// Skip and include always go in as a two-element array, even when left at their
			// defaults; no field arguments are sent, so argumentTypes is null.
			return WithObjectField("AvailableApplication", alias, availableApplicationViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="TenantAvailableProfileViewModelQueryBuilder" /> without optional <c>AvailableApplication</c> field.
        /// </summary>
		public TenantAvailableProfileViewModelQueryBuilder ExceptAvailableApplication()
		{
			// Removal is by field name, so this string has to stay identical to the one passed in
			// WithAvailableApplication and listed in AllFieldMetadata.
			return ExceptField("AvailableApplication");
		}

		/// <summary>
        /// Returns new instance of <see cref="TenantAvailableProfileViewModelQueryBuilder" /> with added <c>AvailableProfiles</c> field.<para>  </para>
        ///
		/// </summary>
		public TenantAvailableProfileViewModelQueryBuilder WithAvailableProfiles(AvailableApplicationProfileViewModelQueryBuilder availableApplicationProfileViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithObjectField("AvailableProfiles", alias, availableApplicationProfileViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="TenantAvailableProfileViewModelQueryBuilder" /> without optional <c>AvailableProfiles</c> field.
        /// </summary>
		public TenantAvailableProfileViewModelQueryBuilder ExceptAvailableProfiles()
		{
			// Must match the "AvailableProfiles" name used in WithAvailableProfiles and in the
			// metadata table.
			return ExceptField("AvailableProfiles");
		}

		public TenantAvailableProfileViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// AllFields returns these entries in this order; QueryBuilderType records which builder
		/// type selects each nested field.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "AvailableApplication", IsComplex = true, QueryBuilderType = typeof(AvailableApplicationViewModelQueryBuilder)},
			new GraphQlFieldMetadata(){Name = "AvailableProfiles", IsComplex = true, QueryBuilderType = typeof(AvailableApplicationProfileViewModelQueryBuilder)},
		};
	}
}
