/*
 * Builds a GraphQL selection for KSeFInvoiceXMLType, which has Content and FileName scalars. Each
 * With method forwards a field name, an alias and a skip/include pair to WithScalarField, and each
 * Except method forwards the name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class KSeFInvoiceXmlTypeQueryBuilder : GraphQlQueryBuilder<KSeFInvoiceXmlTypeQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// Two scalar entries; neither is complex, so no nested builder type is recorded.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Content" }, new GraphQlFieldMetadata { Name = "FileName" } };
		
		protected override string TypeName
		{
			get
			{
				// XML is capitalised in the returned name but written Xml in the class name.
				return "KSeFInvoiceXMLType";
			}
		}
		
		public KSeFInvoiceXmlTypeQueryBuilder WithContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Content", alias, new GraphQlDirective[] { skip, include });
		}
		
		public KSeFInvoiceXmlTypeQueryBuilder ExceptContent()
		{
			return ExceptField("Content");
		}
		
		public KSeFInvoiceXmlTypeQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include });
		}
		
		public KSeFInvoiceXmlTypeQueryBuilder ExceptFileName()
		{
			return ExceptField("FileName");
		}
		
		public KSeFInvoiceXmlTypeQueryBuilder()
			: base(null, null)
		{
		}
	}
}
