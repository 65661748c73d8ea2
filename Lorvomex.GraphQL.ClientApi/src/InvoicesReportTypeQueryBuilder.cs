/*
 * Builds a GraphQL selection for InvoicesReportType, which has FileName, FileContent and MimeType
 * scalars. Each With method passes its field name, an optional alias and the skip and include
 * directives to WithScalarField on the base. Each Except method passes the name to ExceptField.
 * Every method returns the concrete builder, so selections chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class InvoicesReportTypeQueryBuilder : GraphQlQueryBuilder<InvoicesReportTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// All three entries are scalars, listed in the same order as the methods below.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "FileName" }, new GraphQlFieldMetadata { Name = "FileContent" }, new GraphQlFieldMetadata { Name = "MimeType" } };
		
		protected override string TypeName
		{
			get
			{
				// This name differs from the class name only by the missing QueryBuilder suffix.
				return "InvoicesReportType";
			}
		}
		
		public InvoicesReportTypeQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include });
		}
		
		public InvoicesReportTypeQueryBuilder ExceptFileName()
		{
			return ExceptField("FileName");
		}
		
		public InvoicesReportTypeQueryBuilder WithFileContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("FileContent", alias, new GraphQlDirective[] { skip, include });
		}
		
		public InvoicesReportTypeQueryBuilder ExceptFileContent()
		{
			return ExceptField("FileContent");
		}
		
		public InvoicesReportTypeQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("MimeType", alias, new GraphQlDirective[] { skip, include });
		}
		
		public InvoicesReportTypeQueryBuilder ExceptMimeType()
		{
			return ExceptField("MimeType");
		}
		
		public InvoicesReportTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
