/*
 * Declares the GetInvoiceFileContentSingleType GraphQL type, with four scalar fields: PdfName,
 * PdfContent, HtmlContent and MimeType. Each With method sends its field name, an optional alias
 * and a two-slot skip and include array to the base's WithScalarField, and each Except method
 * sends the name alone to ExceptField. The methods return this builder type, so a selection such
 * as WithPdfName().WithPdfContent().WithMimeType() is one chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetInvoiceFileContentSingleTypeQueryBuilder : GraphQlQueryBuilder<GetInvoiceFileContentSingleTypeQueryBuilder>
    {
        protected override string TypeName => "GetInvoiceFileContentSingleType";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// All four entries are plain scalars with neither IsComplex nor QueryBuilderType, and the
        /// array is static, so every instance shares it.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "PdfName"
            },
            new GraphQlFieldMetadata
            {
                Name = "PdfContent"
            },
            new GraphQlFieldMetadata
            {
                Name = "HtmlContent"
            },
            new GraphQlFieldMetadata
            {
                Name = "MimeType"
            },
        };

		public GetInvoiceFileContentSingleTypeQueryBuilder WithPdfName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PdfName", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder ExceptPdfName()
		{
			return ExceptField("PdfName");
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder WithPdfContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PdfContent", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder ExceptPdfContent()
		{
			return ExceptField("PdfContent");
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder WithHtmlContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// HtmlContent has its own With and Except pair like the PDF fields, so any subset of
			// the four fields can be selected.
			return WithScalarField("HtmlContent", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder ExceptHtmlContent()
		{
			return ExceptField("HtmlContent");
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentSingleTypeQueryBuilder ExceptMimeType()
		{
			// The literal matches the metadata Name, so keep the two the same.
			return ExceptField("MimeType");
		}

        public GetInvoiceFileContentSingleTypeQueryBuilder() : base(null, null)
        {
        }
    }
}
