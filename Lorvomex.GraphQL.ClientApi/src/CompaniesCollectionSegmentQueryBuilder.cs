/*
 * Builds the selection for a CompaniesCollectionSegment through chained calls. pageInfo and items
 * take nested builders, with CompanyQueryBuilder for items, and totalCount is a scalar. Each With
 * method forwards its name, alias and a skip/include array to the base class, and each Except
 * method forwards the same name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class CompaniesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<CompaniesCollectionSegmentQueryBuilder>
    {
        /// <summary>
        /// The Name strings must match the literals in the With and Except methods below exactly,
        /// including case. Renaming one without the others breaks the link between the metadata and
        /// those methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "pageInfo", IsComplex = true, QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder) }, new GraphQlFieldMetadata { Name = "items", IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) }, new GraphQlFieldMetadata { Name = "totalCount" } };

        protected override string TypeName { get; } = "CompaniesCollectionSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Directives go in a fixed two-slot array, skip then include; unset ones stay null.
        /// </summary>
        public CompaniesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public CompaniesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }

        /// <summary>
        /// The nested builder's type matches the QueryBuilderType recorded for items.
        /// </summary>
        public CompaniesCollectionSegmentQueryBuilder WithItems(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, companyQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public CompaniesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }

        public CompaniesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CompaniesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }
    }
}
