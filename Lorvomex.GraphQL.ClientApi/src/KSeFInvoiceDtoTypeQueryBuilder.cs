/*
 * Builds a GraphQL selection for KSeFInvoiceDTOType, whose only field is the InvoiceId scalar.
 * WithInvoiceId forwards the name, alias and skip and include directives to WithScalarField, and
 * ExceptInvoiceId forwards the name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class KSeFInvoiceDtoTypeQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceDtoTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "InvoiceId" } };
		
		protected override string TypeName
		{
			get
			{
				// The returned name writes DTO in capitals, unlike the Dto in the class name.
				return "KSeFInvoiceDTOType";
			}
		}
		
		public KSeFInvoiceDtoTypeQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
		}
		
		public KSeFInvoiceDtoTypeQueryBuilder ExceptInvoiceId()
		{
			return ExceptField("InvoiceId");
		}
		
		public KSeFInvoiceDtoTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
