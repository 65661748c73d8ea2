/*
 * Builds the selection for a RoleAssignmentsCollectionSegment through chained calls. pageInfo and
 * items take nested builders, with RoleAssignmentQueryBuilder for items, and totalCount is a
 * scalar. Each With method forwards its name, alias and a skip/include array to the base class,
 * and each Except method forwards the same name to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class RoleAssignmentsCollectionSegmentQueryBuilder : GraphQlQueryBuilder<RoleAssignmentsCollectionSegmentQueryBuilder>
    {
        /// <summary>
        /// The IsComplex entries name the builder types their With methods accept, and totalCount
        /// has no type, so it is selected as a scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "pageInfo", IsComplex = true, QueryBuilderType = typeof(CollectionSegmentInfoQueryBuilder) }, new GraphQlFieldMetadata { Name = "items", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentQueryBuilder) }, new GraphQlFieldMetadata { Name = "totalCount" } };

        protected override string TypeName { get; } = "RoleAssignmentsCollectionSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Skip and include are always placed in a two-slot array in that order, with nulls for
        /// those not given.
        /// </summary>
        public RoleAssignmentsCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public RoleAssignmentsCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }

        /// <summary>
        /// Items are selected through the given RoleAssignmentQueryBuilder.
        /// </summary>
        public RoleAssignmentsCollectionSegmentQueryBuilder WithItems(RoleAssignmentQueryBuilder roleAssignmentQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, roleAssignmentQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public RoleAssignmentsCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }

        /// <summary>
        /// totalCount needs no nested builder, only an optional alias and directives.
        /// </summary>
        public RoleAssignmentsCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public RoleAssignmentsCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }
    }
}
