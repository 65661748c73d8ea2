/*
 * Builds a GraphQL selection for KSeFInvoiceDTOV2Type with a single InvoiceId scalar. Its metadata
 * and methods mirror KSeFInvoiceDtoTypeQueryBuilder; only the TypeName it reports differs.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class KSeFInvoiceDtov2TypeQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceDtov2TypeQueryBuilder>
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
				// Spelled DTOV2 in capitals, unlike Dtov2 in the class name. This string is the
				// only member that sets this builder apart from the other InvoiceId builders.
				return "KSeFInvoiceDTOV2Type";
			}
		}
		
		public KSeFInvoiceDtov2TypeQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
		}
		
		public KSeFInvoiceDtov2TypeQueryBuilder ExceptInvoiceId()
		{
			return ExceptField("InvoiceId");
		}
		
		public KSeFInvoiceDtov2TypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
