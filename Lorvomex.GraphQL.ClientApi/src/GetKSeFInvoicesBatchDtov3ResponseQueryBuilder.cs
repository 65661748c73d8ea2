/*
 * Builds a GraphQL selection for GetKSeFInvoicesBatchDTOV3Response, with ZipName, ZipContent and
 * MimeType scalars and an Errors object field. Scalar fields go through WithScalarField, and
 * Errors goes through WithObjectField with a BatchDtov3ErrorItemQueryBuilder. Every method returns
 * the concrete builder type, so calls chain. The field names match the transaction confirmation
 * group builder, but the error item builder differs.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetKSeFInvoicesBatchDtov3ResponseQueryBuilder : GraphQlQueryBuilder<GetKSeFInvoicesBatchDtov3ResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// Errors is the only complex entry and points at BatchDtov3ErrorItemQueryBuilder, the same
		/// type WithErrors accepts.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "ZipName" }, new GraphQlFieldMetadata { Name = "ZipContent" }, new GraphQlFieldMetadata { Name = "MimeType" }, new GraphQlFieldMetadata { Name = "Errors", IsComplex = true, QueryBuilderType = typeof(BatchDtov3ErrorItemQueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				// The returned name spells DTOV3 in capitals, unlike the Dtov3 in the class name,
				// so it cannot be produced by stripping the class name's suffix.
				return "GetKSeFInvoicesBatchDTOV3Response";
			}
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder WithZipName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipName", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder ExceptZipName()
		{
			return ExceptField("ZipName");
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder WithZipContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipContent", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder ExceptZipContent()
		{
			return ExceptField("ZipContent");
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder ExceptMimeType()
		{
			return ExceptField("MimeType");
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder WithErrors(BatchDtov3ErrorItemQueryBuilder batchDtov3ErrorItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Errors", alias, batchDtov3ErrorItemQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder ExceptErrors()
		{
			return ExceptField("Errors");
		}
		
		public GetKSeFInvoicesBatchDtov3ResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
