/*
 * Selects fields of the UserCompanyViewModel schema type: seven scalar fields and one object
 * field, Address. Scalar With methods forward a name, an alias and a skip/include pair to
 * WithScalarField. WithAddress also passes a caller-supplied UserAddressViewModelQueryBuilder to
 * WithObjectField. Except methods pass only the field name to ExceptField. Every method returns
 * this builder so calls chain, and one static metadata array, shared by all instances, backs
 * AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class UserCompanyViewModelQueryBuilder : GraphQlQueryBuilder<UserCompanyViewModelQueryBuilder>
	{
		protected override string TypeName => "UserCompanyViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The directive array is built with two slots even when neither directive is given. The
		/// last WithScalarField argument is null in every call in this class.
		/// </summary>
		public UserCompanyViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptId()
			=> ExceptField("Id");

		public UserCompanyViewModelQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptTenantId()
			=> ExceptField("TenantId");

		public UserCompanyViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptName()
			=> ExceptField("Name");

		public UserCompanyViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptIdentifier()
			=> ExceptField("Identifier");

		public UserCompanyViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptIdentifierType()
			=> ExceptField("IdentifierType");

		public UserCompanyViewModelQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptIsDemo()
			=> ExceptField("IsDemo");

		public UserCompanyViewModelQueryBuilder WithIsMainCompany(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IsMainCompany", alias, new GraphQlDirective[] { skip, include }, null);

		public UserCompanyViewModelQueryBuilder ExceptIsMainCompany()
			=> ExceptField("IsMainCompany");

		/// <summary>
		/// Address is the one object field here. Its fields are chosen through the required
		/// UserAddressViewModelQueryBuilder argument, which is passed after the alias and before
		/// the directives.
		/// </summary>
		public UserCompanyViewModelQueryBuilder WithAddress(UserAddressViewModelQueryBuilder userAddressViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithObjectField("Address", alias, userAddressViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Deselecting Address takes only the name, no nested builder.
		/// </summary>
		public UserCompanyViewModelQueryBuilder ExceptAddress()
			=> ExceptField("Address");

		/// <summary>
		/// Parameterless constructor; both base-class arguments are null.
		/// </summary>
		public UserCompanyViewModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Entries follow the With-method order. Only the final Address entry sets IsComplex, and
		/// its QueryBuilderType matches the parameter type of WithAddress.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Id"
			},
			new GraphQlFieldMetadata
			{
				Name = "TenantId"
			},
			new GraphQlFieldMetadata
			{
				Name = "Name"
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
			},
			new GraphQlFieldMetadata
			{
				Name = "IsMainCompany"
			},
			new GraphQlFieldMetadata
			{
				Name = "Address",
				IsComplex = true,
				QueryBuilderType = typeof(UserAddressViewModelQueryBuilder)
			}
		};
	}
}
