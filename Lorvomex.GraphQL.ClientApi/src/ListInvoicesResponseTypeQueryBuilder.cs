/*
 * Builds a GraphQL selection for ListInvoicesResponseType, whose only field Items is an object
 * described by InvoiceQueryBuilder. WithItems hands that builder, an alias and the skip and
 * include directives to WithObjectField, and ExceptItems forwards the field name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ListInvoicesResponseTypeQueryBuilder : GraphQlQueryBuilder<ListInvoicesResponseTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(InvoiceQueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				return "ListInvoicesResponseType";
			}
		}
		
		/// <summary>
		/// The InvoiceQueryBuilder argument matches the QueryBuilderType recorded for Items in the
		/// metadata table above.
		/// </summary>
		public ListInvoicesResponseTypeQueryBuilder WithItems(InvoiceQueryBuilder invoiceQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Items", alias, invoiceQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public ListInvoicesResponseTypeQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}
		
		public ListInvoicesResponseTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
