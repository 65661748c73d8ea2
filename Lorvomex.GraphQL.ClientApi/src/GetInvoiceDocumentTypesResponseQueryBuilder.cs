/*
 * Builds selections for the GraphQL type "GetInvoiceDocumentTypesResponse", whose only field,
 * DocumentTypeResponse, is an object field shaped by InvoiceDocumentTypeResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetInvoiceDocumentTypesResponseQueryBuilder : GraphQlQueryBuilder<GetInvoiceDocumentTypesResponseQueryBuilder>
    {
        protected override string TypeName => "GetInvoiceDocumentTypesResponse";
        /// <summary>
        /// The metadata ties the name DocumentTypeResponse to
        /// InvoiceDocumentTypeResponseQueryBuilder, the same type WithDocumentTypeResponse
        /// requires. Nothing here keeps the two in step.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "DocumentTypeResponse", IsComplex = true, QueryBuilderType = typeof(InvoiceDocumentTypeResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include are passed as a two-item array in that order; either may be null.
        /// </summary>
        public GetInvoiceDocumentTypesResponseQueryBuilder WithDocumentTypeResponse(InvoiceDocumentTypeResponseQueryBuilder invoiceDocumentTypeResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("DocumentTypeResponse", alias, invoiceDocumentTypeResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetInvoiceDocumentTypesResponseQueryBuilder ExceptDocumentTypeResponse()
        {
            return this.ExceptField("DocumentTypeResponse");
        }
    }
}
