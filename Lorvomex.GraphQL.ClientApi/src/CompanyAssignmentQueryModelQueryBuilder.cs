/*
 * Selects fields of the CompanyAssignmentQueryModel schema type. Three With methods each forward a
 * scalar field name, an optional alias and a skip/include pair to WithScalarField. Three Except
 * methods pass the name alone to ExceptField. Every call returns this builder, so calls chain.
 * AllFields hands out the one static metadata array, typed as a read-only list.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class CompanyAssignmentQueryModelQueryBuilder : GraphQlQueryBuilder<CompanyAssignmentQueryModelQueryBuilder>
	{
		protected override string TypeName => "CompanyAssignmentQueryModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public CompanyAssignmentQueryModelQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Takes no alias or directives; only the schema name reaches ExceptField.
		/// </summary>
		public CompanyAssignmentQueryModelQueryBuilder ExceptCompanyId()
			=> ExceptField("CompanyId");

		public CompanyAssignmentQueryModelQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyName", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentQueryModelQueryBuilder ExceptCompanyName()
			=> ExceptField("CompanyName");

		public CompanyAssignmentQueryModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentQueryModelQueryBuilder ExceptRoleName()
			=> ExceptField("RoleName");

		public CompanyAssignmentQueryModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Entries follow the order of the With methods. All three are plain scalars, with no
		/// IsComplex flag and no nested builder type.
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
				Name = "RoleName"
			}
		};
	}
}
