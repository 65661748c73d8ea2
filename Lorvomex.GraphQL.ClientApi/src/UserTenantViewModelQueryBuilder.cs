/*
 * Selects fields of the UserTenantViewModel schema type: six scalars and one object field,
 * Address. Scalars go through WithScalarField with an optional alias and a skip/include pair.
 * Address goes through WithObjectField with a caller-built UserAddressViewModelQueryBuilder.
 * Except methods pass the name to ExceptField. All methods return this builder for chaining, and a
 * single static array lists the seven fields for AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class UserTenantViewModelQueryBuilder : GraphQlQueryBuilder<UserTenantViewModelQueryBuilder>
	{
		protected override string TypeName => "UserTenantViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public UserTenantViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptId()
			=> ExceptField("Id");

		public UserTenantViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptName()
			=> ExceptField("Name");

		public UserTenantViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptIdentifier()
			=> ExceptField("Identifier");

		public UserTenantViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptIdentifierType()
			=> ExceptField("IdentifierType");

		/// <summary>
		/// Like every scalar With method here, it forwards the name, the alias and a two-slot
		/// directive array, plus a trailing null.
		/// </summary>
		public UserTenantViewModelQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptStatus()
			=> ExceptField("Status");

		public UserTenantViewModelQueryBuilder WithAccountOffice(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("AccountOffice", alias, new GraphQlDirective[] { skip, include }, null);

		public UserTenantViewModelQueryBuilder ExceptAccountOffice()
			=> ExceptField("AccountOffice");

		/// <summary>
		/// Takes the same nested builder type as the Address field of the company builder. The
		/// required argument decides which address fields are selected.
		/// </summary>
		public UserTenantViewModelQueryBuilder WithAddress(UserAddressViewModelQueryBuilder userAddressViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithObjectField("Address", alias, userAddressViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Needs only the field name; no nested builder is passed.
		/// </summary>
		public UserTenantViewModelQueryBuilder ExceptAddress()
			=> ExceptField("Address");

		/// <summary>
		/// No parameters; null goes to both base-class constructor arguments.
		/// </summary>
		public UserTenantViewModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Shared by all instances. Address is the only complex entry, and its QueryBuilderType
		/// must stay equal to the WithAddress parameter type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Id"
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
				Name = "Status"
			},
			new GraphQlFieldMetadata
			{
				Name = "AccountOffice"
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
