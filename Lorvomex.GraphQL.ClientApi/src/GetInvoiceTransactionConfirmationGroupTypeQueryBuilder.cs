/*
 * Builds a GraphQL selection for GetInvoiceTransactionConfirmationGroupType. Callers chain With
 * and Except methods to choose among the ZipName, ZipContent and MimeType scalars and the nested
 * Errors object. Each method hands a string field name to the generic GraphQlQueryBuilder base. A
 * static metadata table, shared by every instance and exposed through AllFields, lists the same
 * four names, with Errors marked complex and linked to ErrorItemQueryBuilder.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetInvoiceTransactionConfirmationGroupTypeQueryBuilder : GraphQlQueryBuilder<GetInvoiceTransactionConfirmationGroupTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// The names in this table must match the string literals in the With and Except methods
		/// below. The entries run ZipName, ZipContent, MimeType, Errors, and only Errors carries
		/// IsComplex and a QueryBuilderType.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "ZipName" }, new GraphQlFieldMetadata { Name = "ZipContent" }, new GraphQlFieldMetadata { Name = "MimeType" }, new GraphQlFieldMetadata { Name = "Errors", IsComplex = true, QueryBuilderType = typeof(ErrorItemQueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				return "GetInvoiceTransactionConfirmationGroupType";
			}
		}
		
		/// <summary>
		/// Passes the optional alias and a two-element directive array holding skip, then include;
		/// either slot stays null when the caller leaves that argument out.
		/// </summary>
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder WithZipName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipName", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder ExceptZipName()
		{
			return ExceptField("ZipName");
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder WithZipContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ZipContent", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder ExceptZipContent()
		{
			return ExceptField("ZipContent");
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder ExceptMimeType()
		{
			return ExceptField("MimeType");
		}
		
		/// <summary>
		/// Errors is an object field, so the caller supplies an ErrorItemQueryBuilder for the
		/// sub-selection, which goes to WithObjectField together with the alias and the
		/// skip/include pair.
		/// </summary>
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder WithErrors(ErrorItemQueryBuilder errorItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Errors", alias, errorItemQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder ExceptErrors()
		{
			return ExceptField("Errors");
		}
		
		public GetInvoiceTransactionConfirmationGroupTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
