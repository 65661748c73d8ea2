/*
 * Builds the selection for an ApplicationsCollectionSegment in a GraphQL query through chained
 * calls. The metadata array lists three fields: pageInfo and items are object fields that take a
 * nested builder, and totalCount is a scalar. Each With method passes its field name, an optional
 * alias and a two-slot skip/include directive array to the inherited WithScalarField or
 * WithObjectField. Each Except method passes the same name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class ApplicationsCollectionSegmentQueryBuilder : GraphQlQueryBuilder<ApplicationsCollectionSegmentQueryBuilder>
    {
        /// <summary>
        /// Entries with IsComplex and a QueryBuilderType are the object fields, and the type they
        /// name is the one the matching With method accepts. totalCount has neither, so it goes
        /// through WithScalarField. The array is static, so all instances share it.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "pageInfo", IsComplex = true, QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder) }, new GraphQlFieldMetadata { Name = "items", IsComplex = true, QueryBuilderType = typeof(ApplicationQueryBuilder) }, new GraphQlFieldMetadata { Name = "totalCount" } };

        protected override string TypeName { get; } = "ApplicationsCollectionSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// The directive array always has skip first and include second, and either slot may be
        /// null. For example, WithPageInfo(b) sends "pageInfo", a null alias, b and { null, null }.
        /// </summary>
        public ApplicationsCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public ApplicationsCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }

        public ApplicationsCollectionSegmentQueryBuilder WithItems(ApplicationQueryBuilder applicationQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, applicationQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public ApplicationsCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }

        /// <summary>
        /// WithTotalCount("count") sends "totalCount" with alias "count" and a directive array of {
        /// null, null }.
        /// </summary>
        public ApplicationsCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public ApplicationsCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }
    }
}
