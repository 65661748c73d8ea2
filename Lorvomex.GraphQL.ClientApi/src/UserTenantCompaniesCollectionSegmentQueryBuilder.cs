using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserTenantCompaniesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<UserTenantCompaniesCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "UserTenantCompaniesCollectionSegment";
        /// <summary>
        /// Static metadata shared across instances. The complex entries' QueryBuilderType must
        /// match the With parameter types, and each Name must match the string literals used below.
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
                QueryBuilderType = typeof(UserTenantCompanyViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The argument supplies the nested paging selection. Skip and include go into a
        /// two-element array, skip first, either possibly null.
        /// </summary>
        public UserTenantCompaniesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public UserTenantCompaniesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Each company item is selected through the passed UserTenantCompanyViewModelQueryBuilder.
        /// </summary>
        public UserTenantCompaniesCollectionSegmentQueryBuilder WithItems(UserTenantCompanyViewModelQueryBuilder userTenantCompanyViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, userTenantCompanyViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public UserTenantCompaniesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is a scalar field: no child builder, and the same two-slot directive array.
        /// </summary>
        public UserTenantCompaniesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public UserTenantCompaniesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
