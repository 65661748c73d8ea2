/*
 * Declares the GetInvoiceFileContentActionGroupType GraphQL type, whose three fields ZipName,
 * ZipContent and MimeType are all scalars, so no method here takes a nested builder. Each With
 * method passes its field name, optional alias and a two-slot skip and include directive array to
 * the base's WithScalarField, and each Except method passes the name to ExceptField. All return
 * this builder type, so a caller can chain calls such as WithZipName().WithMimeType().
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public  class GetInvoiceFileContentActionGroupTypeQueryBuilder : GraphQlQueryBuilder<GetInvoiceFileContentActionGroupTypeQueryBuilder>
    {
        protected override string TypeName => "GetInvoiceFileContentActionGroupType";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// No entry sets IsComplex or QueryBuilderType, which agrees with each With method using
        /// WithScalarField.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata
            {
                Name = "ZipName"
            },
            new GraphQlFieldMetadata
            {
                Name = "ZipContent"
            },
            new GraphQlFieldMetadata
            {
                Name = "MimeType"
            },
        };

		public GetInvoiceFileContentActionGroupTypeQueryBuilder WithZipName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipName", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentActionGroupTypeQueryBuilder ExceptZipName()
		{
			return ExceptField("ZipName");
		}

		public GetInvoiceFileContentActionGroupTypeQueryBuilder WithZipContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipContent", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentActionGroupTypeQueryBuilder ExceptZipContent()
		{
			return ExceptField("ZipContent");
		}

		/// <summary>
		/// MimeType also appears on the single-type builder, and each builder keeps its own
		/// metadata entry for it.
		/// </summary>
		public GetInvoiceFileContentActionGroupTypeQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[]{skip, include});
		}

		public GetInvoiceFileContentActionGroupTypeQueryBuilder ExceptMimeType()
		{
			return ExceptField("MimeType");
		}

        public GetInvoiceFileContentActionGroupTypeQueryBuilder() : base(null, null)
        {
        }
    }
}
