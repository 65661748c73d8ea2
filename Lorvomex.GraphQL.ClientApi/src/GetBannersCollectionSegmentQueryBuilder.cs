/*
 * Builds the selection for a GetBannersCollectionSegment through chained calls. pageInfo and items
 * are object fields, with BannerResponseQueryBuilder for items, and totalCount is a scalar. Each
 * With method passes its name, alias and a skip/include array to the base, and each Except method
 * passes the same name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class GetBannersCollectionSegmentQueryBuilder : GraphQlQueryBuilder<GetBannersCollectionSegmentQueryBuilder>
    {
        /// <summary>
        /// The field names are camelCase and must match the With and Except literals exactly.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "pageInfo", IsComplex = true, QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder) }, new GraphQlFieldMetadata { Name = "items", IsComplex = true, QueryBuilderType = typeof(BannerResponseQueryBuilder) }, new GraphQlFieldMetadata { Name = "totalCount" } };

        protected override string TypeName { get; } = "GetBannersCollectionSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// The directive array holds skip then include, and either slot may be null.
        /// </summary>
        public GetBannersCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannersCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }

        /// <summary>
        /// The parameter type matches the QueryBuilderType given for items.
        /// </summary>
        public GetBannersCollectionSegmentQueryBuilder WithItems(BannerResponseQueryBuilder bannerResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, bannerResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannersCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }

        /// <summary>
        /// WithTotalCount("total") sends "totalCount" with alias "total" and { null, null }.
        /// </summary>
        public GetBannersCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetBannersCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }
    }
}
