using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TenantsCollectionSegmentQueryBuilder : GraphQlQueryBuilder<TenantsCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "TenantsCollectionSegment";
        /// <summary>
        /// The array is static and shared. Each complex entry's QueryBuilderType must match the
        /// matching With parameter type, and each Name must match the literals in the methods.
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
                QueryBuilderType = typeof(TenantResponseQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The caller's child builder supplies the nested paging fields. Skip and include form a
        /// two-slot array in that order, null when not given.
        /// </summary>
        public TenantsCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public TenantsCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Tenant items use the selection held by the supplied TenantResponseQueryBuilder.
        /// </summary>
        public TenantsCollectionSegmentQueryBuilder WithItems(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, tenantResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public TenantsCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is the scalar path, so no child builder is needed.
        /// </summary>
        public TenantsCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public TenantsCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
