/*
 * Builds a GraphQL selection for GetInvoiceTransactionConfirmationSingleType, whose four fields
 * PdfName, PdfContent, HtmlContent and MimeType are all scalars. Each With method forwards the
 * field name, an optional alias and the skip and include directives to WithScalarField on the
 * GraphQlQueryBuilder base. Each Except method forwards the name to ExceptField. Every method
 * returns the concrete builder type, so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetInvoiceTransactionConfirmationSingleTypeQueryBuilder : GraphQlQueryBuilder<GetInvoiceTransactionConfirmationSingleTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// No entry is marked IsComplex, so no method in this builder takes a nested query builder.
		/// Keep these names in step with the string literals in the methods below.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "PdfName" }, new GraphQlFieldMetadata { Name = "PdfContent" }, new GraphQlFieldMetadata { Name = "HtmlContent" }, new GraphQlFieldMetadata { Name = "MimeType" } };
		
		protected override string TypeName
		{
			get
			{
				return "GetInvoiceTransactionConfirmationSingleType";
			}
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder WithPdfName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PdfName", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder ExceptPdfName()
		{
			return ExceptField("PdfName");
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder WithPdfContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PdfContent", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder ExceptPdfContent()
		{
			return ExceptField("PdfContent");
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder WithHtmlContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("HtmlContent", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder ExceptHtmlContent()
		{
			return ExceptField("HtmlContent");
		}
		
		/// <summary>
		/// MimeType also appears in the group builder; each builder keeps its own metadata entry
		/// and its own literal for it.
		/// </summary>
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder ExceptMimeType()
		{
			return ExceptField("MimeType");
		}
		
		public GetInvoiceTransactionConfirmationSingleTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
