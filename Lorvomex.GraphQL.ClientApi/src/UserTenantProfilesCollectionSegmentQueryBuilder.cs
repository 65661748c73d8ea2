using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantProfilesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<UserTenantProfilesCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "UserTenantProfilesCollectionSegment";
        /// <summary>
        /// One static array serves every instance. QueryBuilderType on each complex entry must
        /// match the corresponding With parameter type, and each Name must match the method
        /// literals.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata
            {
                Name = "pageInfo",
                IsComplex = true,
                QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "items",
                IsComplex = true,
                QueryBuilderType = typeof(UserTenantProfileViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The nested paging fields come from the passed builder. The directives form a two-slot
        /// array, skip then include, null where omitted.
        /// </summary>
        public UserTenantProfilesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public UserTenantProfilesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Profile items take their nested selection from the supplied
        /// UserTenantProfileViewModelQueryBuilder.
        /// </summary>
        public UserTenantProfilesCollectionSegmentQueryBuilder WithItems(UserTenantProfileViewModelQueryBuilder userTenantProfileViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, userTenantProfileViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public UserTenantProfilesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is the scalar path, with no child builder.
        /// </summary>
        public UserTenantProfilesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public UserTenantProfilesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
