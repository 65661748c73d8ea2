using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoicesCollectionSegmentQueryBuilder : GraphQlQueryBuilder<InvoicesCollectionSegmentQueryBuilder>
    {
        protected override string TypeName => "InvoicesCollectionSegment";
        /// <summary>
        /// The static array is shared across instances. Complex entries name their child builder
        /// type, which must match the With parameter. Names must match the method literals.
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
                QueryBuilderType = typeof(InvoiceQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "totalCount",
            },
        };
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The nested paging selection comes from the argument. Skip and include are placed in a
        /// two-slot array in that order, null when omitted.
        /// </summary>
        public InvoicesCollectionSegmentQueryBuilder WithPageInfo(CollectionSegmentInfoQueryBuilder collectionSegmentInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("pageInfo", alias, collectionSegmentInfoQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public InvoicesCollectionSegmentQueryBuilder ExceptPageInfo()
        {
            return ExceptField("pageInfo");
        }
        /// <summary>
        /// Each invoice's selection is whatever the passed InvoiceQueryBuilder holds.
        /// </summary>
        public InvoicesCollectionSegmentQueryBuilder WithItems(InvoiceQueryBuilder invoiceQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("items", alias, invoiceQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public InvoicesCollectionSegmentQueryBuilder ExceptItems()
        {
            return ExceptField("items");
        }
        /// <summary>
        /// This is a scalar field, so no child builder is used.
        /// </summary>
        public InvoicesCollectionSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("totalCount", alias, new GraphQlDirective[] { skip, include });
        }
        /// <summary>
        /// This literal must stay equal to the metadata Name.
        /// </summary>
        public InvoicesCollectionSegmentQueryBuilder ExceptTotalCount()
        {
            return ExceptField("totalCount");
        }

    }
}
