/*
 * Declares the GetInvoicesExtendedSegment GraphQL type: an Items object field shaped by an
 * InvoiceDtoQueryBuilder, TotalCount and FilteredCount scalars, and DateRange and TotalSummary
 * object fields shaped by their own nested builders. Object-field With methods pass the caller's
 * builder to the base's WithObjectField, scalar ones use WithScalarField, and each Except method
 * gives ExceptField the name alone. Each returns this builder type, so a selection chains, for
 * example WithItems(invoices).WithFilteredCount().WithTotalSummary(summary). The fields, nested
 * builder types and method shapes match GetInvoicesSegmentQueryBuilder entry for entry, and only
 * TypeName differs.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetInvoicesExtendedSegmentQueryBuilder : GraphQlQueryBuilder<GetInvoicesExtendedSegmentQueryBuilder>
    {
        protected override string TypeName => "GetInvoicesExtendedSegment";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Each complex entry names in QueryBuilderType the same type its With method takes, so
        /// change both if a field's schema type changes.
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

		public GetInvoicesExtendedSegmentQueryBuilder WithItems(global::Lorvomex.GraphQL.ClientApi.InvoiceDtoQueryBuilder invoiceDtoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Items", alias, invoiceDtoQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesExtendedSegmentQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}

		public GetInvoicesExtendedSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Scalars take no nested builder; skip and include fill the directive array in that
			// order and stay null when omitted.
			return WithScalarField("TotalCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesExtendedSegmentQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}

		public GetInvoicesExtendedSegmentQueryBuilder WithFilteredCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("FilteredCount", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesExtendedSegmentQueryBuilder ExceptFilteredCount()
		{
			return ExceptField("FilteredCount");
		}

		public GetInvoicesExtendedSegmentQueryBuilder WithDateRange(global::Lorvomex.GraphQL.ClientApi.DateRangeSchemaModelQueryBuilder dateRangeSchemaModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// DateRange and TotalSummary each need a nested builder that the caller prepares
			// beforehand.
			return WithObjectField("DateRange", alias, dateRangeSchemaModelQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesExtendedSegmentQueryBuilder ExceptDateRange()
		{
			return ExceptField("DateRange");
		}

		public GetInvoicesExtendedSegmentQueryBuilder WithTotalSummary(global::Lorvomex.GraphQL.ClientApi.InvoiceTotalSummaryQueryBuilder invoiceTotalSummaryQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("TotalSummary", alias, invoiceTotalSummaryQueryBuilder, new GraphQlDirective[]{skip, include});
		}

		public GetInvoicesExtendedSegmentQueryBuilder ExceptTotalSummary()
		{
			// The literal matches the metadata Name, which is the only link between them.
			return ExceptField("TotalSummary");
		}

        public GetInvoicesExtendedSegmentQueryBuilder() : base(null, null)
        {
        }
    }
}
