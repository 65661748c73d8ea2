/*
 * Selects fields of the CompanyInfoViewModel schema type: six scalars and no object fields. With
 * methods forward a field name, an alias and a skip/include pair to WithScalarField. Except
 * methods pass the name to ExceptField. All of them return this builder for chaining. RoleName
 * carries two independent markers, an Obsolete attribute for the compiler and IsDeprecated in the
 * static metadata exposed through AllFields.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class CompanyInfoViewModelQueryBuilder : GraphQlQueryBuilder<CompanyInfoViewModelQueryBuilder>
	{
		protected override string TypeName => "CompanyInfoViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public CompanyInfoViewModelQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyInfoViewModelQueryBuilder ExceptCompanyId()
			=> ExceptField("CompanyId");

		public CompanyInfoViewModelQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyName", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyInfoViewModelQueryBuilder ExceptCompanyName()
			=> ExceptField("CompanyName");

		/// <summary>
		/// Calls compile with a warning. The field name and directive array are forwarded the same
		/// way as for any other scalar here.
		/// </summary>
		[Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
		public CompanyInfoViewModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Not marked obsolete, so deselecting RoleName raises no warning.
		/// </summary>
		public CompanyInfoViewModelQueryBuilder ExceptRoleName()
			=> ExceptField("RoleName");

		public CompanyInfoViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyInfoViewModelQueryBuilder ExceptIdentifier()
			=> ExceptField("Identifier");

		public CompanyInfoViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyInfoViewModelQueryBuilder ExceptIdentifierType()
			=> ExceptField("IdentifierType");

		public CompanyInfoViewModelQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyInfoViewModelQueryBuilder ExceptIsDemo()
			=> ExceptField("IsDemo");

		/// <summary>
		/// No arguments; both base-class parameters receive null.
		/// </summary>
		public CompanyInfoViewModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// One shared array of six entries, in With-method order. Only RoleName sets IsDeprecated,
		/// and no entry is complex.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "CompanyId"
			},
			new GraphQlFieldMetadata
			{
				Name = "CompanyName"
			},
			new GraphQlFieldMetadata
			{
				Name = "RoleName",
				IsDeprecated = true
			},
			new GraphQlFieldMetadata
			{
				Name = "Identifier"
			},
			new GraphQlFieldMetadata
			{
				Name = "IdentifierType"
			},
			new GraphQlFieldMetadata
			{
				Name = "IsDemo"
			}
		};
	}
}
