/*
 * Builds a GraphQL selection for GetKSeFSettingsResponse. It covers the Authorized, AuthorizedBy,
 * AuthorizedAt and CertificateId scalars, a Credentials field and a nested CertificateType2
 * object. Each With method forwards its field name, alias and skip/include pair to the base, and
 * each Except method forwards the name to ExceptField. All of them return the concrete builder, so
 * they chain. CertificateType2 is the only field whose method takes a nested builder.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetKSeFSettingsResponseQueryBuilder : GraphQlQueryBuilder<GetKSeFSettingsResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// The table has six entries. Credentials and CertificateType2 are both flagged IsComplex,
		/// but only CertificateType2 names a QueryBuilderType.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Authorized" }, new GraphQlFieldMetadata { Name = "Credentials", IsComplex = true }, new GraphQlFieldMetadata { Name = "AuthorizedBy" }, new GraphQlFieldMetadata { Name = "AuthorizedAt" }, new GraphQlFieldMetadata { Name = "CertificateId" }, new GraphQlFieldMetadata { Name = "CertificateType2", IsComplex = true, QueryBuilderType = typeof(CertificateType2QueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				return "GetKSeFSettingsResponse";
			}
		}
		
		public GetKSeFSettingsResponseQueryBuilder WithAuthorized(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Authorized", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptAuthorized()
		{
			return ExceptField("Authorized");
		}
		
		/// <summary>
		/// Credentials is selected through WithScalarField with no nested builder, even though its
		/// metadata entry is marked complex.
		/// </summary>
		public GetKSeFSettingsResponseQueryBuilder WithCredentials(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Credentials", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptCredentials()
		{
			return ExceptField("Credentials");
		}
		
		public GetKSeFSettingsResponseQueryBuilder WithAuthorizedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("AuthorizedBy", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptAuthorizedBy()
		{
			return ExceptField("AuthorizedBy");
		}
		
		public GetKSeFSettingsResponseQueryBuilder WithAuthorizedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("AuthorizedAt", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptAuthorizedAt()
		{
			return ExceptField("AuthorizedAt");
		}
		
		public GetKSeFSettingsResponseQueryBuilder WithCertificateId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CertificateId", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptCertificateId()
		{
			return ExceptField("CertificateId");
		}
		
		/// <summary>
		/// The CertificateType2QueryBuilder argument describes the nested selection and is handed
		/// to WithObjectField with the alias and directives.
		/// </summary>
		public GetKSeFSettingsResponseQueryBuilder WithCertificateType2(CertificateType2QueryBuilder certificateType2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("CertificateType2", alias, certificateType2QueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetKSeFSettingsResponseQueryBuilder ExceptCertificateType2()
		{
			return ExceptField("CertificateType2");
		}
		
		/// <summary>
		/// Both base constructor arguments are null, as in each of these builders.
		/// </summary>
		public GetKSeFSettingsResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
