/*
 * Declares the GetInvoicesSegment GraphQL type: Items shaped by an InvoiceDtoQueryBuilder, the
 * scalars TotalCount and FilteredCount, and the object fields DateRange and TotalSummary with
 * their own nested builders. Object fields go to the base's WithObjectField along with the
 * caller's builder, scalars go to WithScalarField, and each Except call goes to ExceptField with
 * the name alone. Each With and Except method returns this builder type, so a selection is one
 * chain, such as new GetInvoicesSegmentQueryBuilder().WithItems(invoices).WithTotalCount(). Only
 * TypeName sets this builder apart from the extended segment builder, whose fields and nested
 * builder types are the same.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetInvoicesSegmentQueryBuilder : GraphQlQueryBuilder<GetInvoicesSegmentQueryBuilder>
    {
        protected override string TypeName => "GetInvoicesSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Static and readonly, so all instances share it, and the entry order is the order
        /// AllFields reports.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "Items",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.InvoiceDtoQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "TotalCount"
            },
            new GraphQlFieldMetadata
            {
                Name = "FilteredCount"
            },
            new GraphQlFieldMetadata
            {
                Name = "DateRange",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.DateRangeSchemaModelQueryBuilder)
            },
            new GraphQlFieldMetadata
            {
                Name = "TotalSummary",
                IsComplex = true,
                QueryBuilderType = typeof(global::Lorvomex.GraphQL.ClientApi.InvoiceTotalSummaryQueryBuilder)
            },
        };

		public GetInvoicesSegmentQueryBuilder WithItems(global::Lorvomex.GraphQL.ClientApi.InvoiceDtoQueryBuilder invoiceDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The caller builds the InvoiceDtoQueryBuilder selection before passing it in; skip
			// and include fill the directive array in that order and stay null when omitted.
			return WithObjectField("Items", alias, invoiceDtoQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesSegmentQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}

		public GetInvoicesSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TotalCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesSegmentQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}

		public GetInvoicesSegmentQueryBuilder WithFilteredCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Scalar fields take no nested builder.
			return WithScalarField("FilteredCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesSegmentQueryBuilder ExceptFilteredCount()
		{
			return ExceptField("FilteredCount");
		}

		public GetInvoicesSegmentQueryBuilder WithDateRange(global::Lorvomex.GraphQL.ClientApi.DateRangeSchemaModelQueryBuilder dateRangeSchemaModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("DateRange", alias, dateRangeSchemaModelQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesSegmentQueryBuilder ExceptDateRange()
		{
			return ExceptField("DateRange");
		}

		public GetInvoicesSegmentQueryBuilder WithTotalSummary(global::Lorvomex.GraphQL.ClientApi.InvoiceTotalSummaryQueryBuilder invoiceTotalSummaryQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("TotalSummary", alias, invoiceTotalSummaryQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesSegmentQueryBuilder ExceptTotalSummary()
		{
			// The literal must equal the metadata Name, because the string is the only link
			// between them.
			return ExceptField("TotalSummary");
		}

        public GetInvoicesSegmentQueryBuilder() : base(null, null)
        {
        }
    }
}
