using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantAvailableProfilesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<TenantAvailableProfilesCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "TenantAvailableProfilesCollectionSegment";
        /// <summary>
        /// One static array is shared by all instances. The complex entries' QueryBuilderType must
        /// agree with the parameter types of WithPageInfo and WithItems, and each Name must agree
        /// with the string literals used below.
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
                QueryBuilderType = typeof(TenantAvailableProfileViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The nested paging selection comes from the argument. Skip and include are packed, in
        /// that order, into a two-element array that may contain nulls.
        /// </summary>
        public TenantAvailableProfilesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public TenantAvailableProfilesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Each available-profile item is selected through the passed
        /// TenantAvailableProfileViewModelQueryBuilder.
        /// </summary>
        public TenantAvailableProfilesCollectionSegmentQueryBuilder WithItems(TenantAvailableProfileViewModelQueryBuilder tenantAvailableProfileViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, tenantAvailableProfileViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public TenantAvailableProfilesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is a scalar field, so no child builder is taken.
        /// </summary>
        public TenantAvailableProfilesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public TenantAvailableProfilesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
