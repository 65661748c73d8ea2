using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyVehiclesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<CompanyVehiclesCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "CompanyVehiclesCollectionSegment";
        /// <summary>
        /// Each complex entry's QueryBuilderType must equal the parameter type of the matching With
        /// method. Each Name must equal the literal used in the With and Except calls, so a rename
        /// has to touch both places.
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
                QueryBuilderType = typeof(CompanyVehicleViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The caller's child builder supplies the nested selection. Skip and include go into a
        /// two-element array in that order, null where omitted.
        /// </summary>
        public CompanyVehiclesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public CompanyVehiclesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        public CompanyVehiclesCollectionSegmentQueryBuilder WithItems(CompanyVehicleViewModelQueryBuilder companyVehicleViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, companyVehicleViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public CompanyVehiclesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// totalCount has no QueryBuilderType in the metadata, so it goes through the scalar path
        /// without a child builder.
        /// </summary>
        public CompanyVehiclesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        public CompanyVehiclesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
