/*
 * Builds a GraphQL selection for GetKSeFCertificatesResponse, whose only field, Certificates, is
 * an object field described by a CertificateInfoQueryBuilder. WithCertificates passes that nested
 * builder, an optional alias and the skip and include directives to WithObjectField.
 * ExceptCertificates forwards the field name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetKSeFCertificatesResponseQueryBuilder : GraphQlQueryBuilder<GetKSeFCertificatesResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Certificates", IsComplex = true, QueryBuilderType = typeof(CertificateInfoQueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				return "GetKSeFCertificatesResponse";
			}
		}
		
		/// <summary>
		/// The caller builds the CertificateInfoQueryBuilder first; it is passed through as the
		/// sub-selection builder for Certificates.
		/// </summary>
		public GetKSeFCertificatesResponseQueryBuilder WithCertificates(CertificateInfoQueryBuilder certificateInfoQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("Certificates", alias, certificateInfoQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFCertificatesResponseQueryBuilder ExceptCertificates()
		{
			return ExceptField("Certificates");
		}
		
		public GetKSeFCertificatesResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
