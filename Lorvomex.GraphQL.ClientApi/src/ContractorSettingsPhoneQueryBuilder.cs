/*
 * Selects fields of the ContractorSettingsPhone schema type. It has the same shape as the email
 * builder, with Phone in place of Email: nine scalar fields and one object field,
 * ContractorSettings. Scalar With methods go through WithScalarField. The object field goes
 * through WithObjectField with a caller-built ContractorSettingsQueryBuilder. Except methods hand
 * a bare name to ExceptField. Each call returns this builder so selections chain, and the static
 * metadata records every name in method order.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ContractorSettingsPhoneQueryBuilder : GraphQlQueryBuilder<ContractorSettingsPhoneQueryBuilder>
	{
		protected override string TypeName => "ContractorSettingsPhone";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Both the alias and the skip and include directives default to null. The directives are
		/// always wrapped in a two-element array before forwarding.
		/// </summary>
		public ContractorSettingsPhoneQueryBuilder WithPhone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Phone", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptPhone()
			=> ExceptField("Phone");

		public ContractorSettingsPhoneQueryBuilder WithPersistent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Persistent", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptPersistent()
			=> ExceptField("Persistent");

		public ContractorSettingsPhoneQueryBuilder WithPreferred(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Preferred", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptPreferred()
			=> ExceptField("Preferred");

		/// <summary>
		/// This scalar and the ContractorSettings object below are separate schema fields, selected
		/// and deselected by separate methods.
		/// </summary>
		public ContractorSettingsPhoneQueryBuilder WithContractorSettingsId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ContractorSettingsId", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptContractorSettingsId()
			=> ExceptField("ContractorSettingsId");

		/// <summary>
		/// The caller must pass a ContractorSettingsQueryBuilder, which has no default value, to
		/// describe the nested selection. It is forwarded after the alias and before the directive
		/// array.
		/// </summary>
		public ContractorSettingsPhoneQueryBuilder WithContractorSettings(ContractorSettingsQueryBuilder contractorSettingsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithObjectField("ContractorSettings", alias, contractorSettingsQueryBuilder, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Only the field name is needed to deselect the object field, whatever nested builder was
		/// used to add it.
		/// </summary>
		public ContractorSettingsPhoneQueryBuilder ExceptContractorSettings()
			=> ExceptField("ContractorSettings");

		public ContractorSettingsPhoneQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptId()
			=> ExceptField("Id");

		public ContractorSettingsPhoneQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptCreatedAt()
			=> ExceptField("CreatedAt");

		public ContractorSettingsPhoneQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptCreatedBy()
			=> ExceptField("CreatedBy");

		public ContractorSettingsPhoneQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptModifiedAt()
			=> ExceptField("ModifiedAt");

		public ContractorSettingsPhoneQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsPhoneQueryBuilder ExceptModifiedBy()
			=> ExceptField("ModifiedBy");

		/// <summary>
		/// Takes nothing and gives null for both base-class constructor parameters.
		/// </summary>
		public ContractorSettingsPhoneQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Shared static metadata. Only the ContractorSettings entry is complex, and its
		/// QueryBuilderType is the parameter type of WithContractorSettings, so the two must name
		/// the same builder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Phone"
			},
			new GraphQlFieldMetadata
			{
				Name = "Persistent"
			},
			new GraphQlFieldMetadata
			{
				Name = "Preferred"
			},
			new GraphQlFieldMetadata
			{
				Name = "ContractorSettingsId"
			},
			new GraphQlFieldMetadata
			{
				Name = "ContractorSettings",
				IsComplex = true,
				QueryBuilderType = typeof(ContractorSettingsQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "Id"
			},
			new GraphQlFieldMetadata
			{
				Name = "CreatedAt"
			},
			new GraphQlFieldMetadata
			{
				Name = "CreatedBy"
			},
			new GraphQlFieldMetadata
			{
				Name = "ModifiedAt"
			},
			new GraphQlFieldMetadata
			{
				Name = "ModifiedBy"
			}
		};
	}
}
