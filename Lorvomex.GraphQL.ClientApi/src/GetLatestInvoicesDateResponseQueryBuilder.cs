/*
 * Builds a GraphQL selection for GetLatestInvoicesDateResponse, which holds three scalars:
 * LatestInternalInvoiceDate, LatestExternalInvoiceDate and LatestThirdSubjectInvoiceDate. The With
 * methods forward a field name, an optional alias and the skip and include directives to
 * WithScalarField. The Except methods forward the name to ExceptField. All of them return the
 * concrete builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetLatestInvoicesDateResponseQueryBuilder : GraphQlQueryBuilder<GetLatestInvoicesDateResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// None of the three entries is complex, so no method in this builder accepts a nested
		/// builder. The names must match the literals in the With and Except methods.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "LatestInternalInvoiceDate" }, new GraphQlFieldMetadata { Name = "LatestExternalInvoiceDate" }, new GraphQlFieldMetadata { Name = "LatestThirdSubjectInvoiceDate" } };
		
		protected override string TypeName
		{
			get
			{
				return "GetLatestInvoicesDateResponse";
			}
		}
		
		/// <summary>
		/// For example, WithLatestInternalInvoiceDate("internal") passes "internal" as the alias
		/// and an array of two nulls as the directives.
		/// </summary>
		public GetLatestInvoicesDateResponseQueryBuilder WithLatestInternalInvoiceDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LatestInternalInvoiceDate", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder ExceptLatestInternalInvoiceDate()
		{
			return ExceptField("LatestInternalInvoiceDate");
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder WithLatestExternalInvoiceDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LatestExternalInvoiceDate", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder ExceptLatestExternalInvoiceDate()
		{
			return ExceptField("LatestExternalInvoiceDate");
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder WithLatestThirdSubjectInvoiceDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("LatestThirdSubjectInvoiceDate", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder ExceptLatestThirdSubjectInvoiceDate()
		{
			return ExceptField("LatestThirdSubjectInvoiceDate");
		}
		
		public GetLatestInvoicesDateResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
