/*
 * Builds a GraphQL selection for KSeFInvoiceDTOV3Type with a single InvoiceId scalar. Its metadata
 * and methods mirror KSeFInvoiceDtoTypeQueryBuilder; only the TypeName it reports differs.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class KSeFInvoiceDtov3TypeQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceDtov3TypeQueryBuilder>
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
				// Spelled DTOV3 in capitals, unlike Dtov3 in the class name. This string is the
				// only member that sets this builder apart from the other InvoiceId builders.
				return "KSeFInvoiceDTOV3Type";
			}
		}
		
		public KSeFInvoiceDtov3TypeQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
		}
		
		public KSeFInvoiceDtov3TypeQueryBuilder ExceptInvoiceId()
		{
			return ExceptField("InvoiceId");
		}
		
		public KSeFInvoiceDtov3TypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
