/*
 * Builds a GraphQL selection for GetIssuerInvoicesSegment, which pairs an Items object field with
 * a TotalCount scalar. WithItems takes an IssuerQueryBuilder for the nested selection and passes
 * it to WithObjectField. WithTotalCount and both Except methods forward only a field name to the
 * base.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetIssuerInvoicesSegmentQueryBuilder : GraphQlQueryBuilder<GetIssuerInvoicesSegmentQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// Items is marked complex and linked to IssuerQueryBuilder, the same type WithItems
		/// accepts; TotalCount is a plain scalar.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(IssuerQueryBuilder) }, new GraphQlFieldMetadata { Name = "TotalCount" } };
		
		protected override string TypeName
		{
			get
			{
				return "GetIssuerInvoicesSegment";
			}
		}
		
		/// <summary>
		/// skip and include always land in a two-entry directive array, in that order, even when
		/// both are null.
		/// </summary>
		public GetIssuerInvoicesSegmentQueryBuilder WithItems(IssuerQueryBuilder issuerQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Items", alias, issuerQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetIssuerInvoicesSegmentQueryBuilder ExceptItems()
		{
			return ExceptField("Items");
		}
		
		public GetIssuerInvoicesSegmentQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TotalCount", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetIssuerInvoicesSegmentQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}
		
		public GetIssuerInvoicesSegmentQueryBuilder()
			: base(null, null)
		{
		}
	}
}
