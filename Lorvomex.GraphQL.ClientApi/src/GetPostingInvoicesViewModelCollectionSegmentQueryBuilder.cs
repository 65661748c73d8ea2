using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetPostingInvoicesViewModelCollectionSegmentQueryBuilder : GraphQlQueryBuilder<GetPostingInvoicesViewModelCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "GetPostingInvoicesViewModelCollectionSegment";
        /// <summary>
        /// The items entry names DecreeViewModelQueryBuilder, which is also the parameter type of
        /// WithItems. The two must change together, and so must each Name and its string literals
        /// below.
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
                QueryBuilderType = typeof(DecreeViewModelQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The child builder supplies the nested selection. The directives form a two-element
        /// array, skip then include, where either may be null.
        /// </summary>
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Items are selected through a DecreeViewModelQueryBuilder, the type named in the metadata
        /// entry above.
        /// </summary>
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder WithItems(DecreeViewModelQueryBuilder decreeViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, decreeViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is the scalar path, with no child builder and the same two-slot directive array.
        /// </summary>
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        /// <summary>
        /// This literal has to equal the metadata Name.
        /// </summary>
        public GetPostingInvoicesViewModelCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
