/*
 * Selects fields of the ContractorSettingsEmail schema type: nine scalars plus one object field,
 * ContractorSettings, which needs a nested builder. Scalar With methods forward a name, an alias
 * and a skip/include pair to WithScalarField. WithContractorSettings sends the same data plus the
 * caller's ContractorSettingsQueryBuilder to WithObjectField. Except methods pass only a name to
 * ExceptField. Every method returns this builder, so one chain describes the whole selection. The
 * static metadata lists all ten names, with the object field marked complex.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class ContractorSettingsEmailQueryBuilder : GraphQlQueryBuilder<ContractorSettingsEmailQueryBuilder>
	{
		protected override string TypeName => "ContractorSettingsEmail";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Alias and both directives are optional and default to null. Omitting all of them still
		/// builds a two-slot directive array of nulls.
		/// </summary>
		public ContractorSettingsEmailQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Email", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptEmail()
			=> ExceptField("Email");

		public ContractorSettingsEmailQueryBuilder WithPersistent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Persistent", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptPersistent()
			=> ExceptField("Persistent");

		public ContractorSettingsEmailQueryBuilder WithPreferred(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Preferred", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptPreferred()
			=> ExceptField("Preferred");

		/// <summary>
		/// The scalar ContractorSettingsId and the object field ContractorSettings are distinct
		/// names, each with its own With and Except method.
		/// </summary>
		public ContractorSettingsEmailQueryBuilder WithContractorSettingsId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ContractorSettingsId", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptContractorSettingsId()
			=> ExceptField("ContractorSettingsId");

		/// <summary>
		/// The nested builder is a required parameter with no default, and it decides which fields
		/// of the linked settings object are selected. Arguments reach WithObjectField in the order
		/// name, alias, builder, directives, with a trailing null as in the scalar calls.
		/// </summary>
		public ContractorSettingsEmailQueryBuilder WithContractorSettings(ContractorSettingsQueryBuilder contractorSettingsQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithObjectField("ContractorSettings", alias, contractorSettingsQueryBuilder, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// Deselecting the object field needs only its name; no nested builder is involved.
		/// </summary>
		public ContractorSettingsEmailQueryBuilder ExceptContractorSettings()
			=> ExceptField("ContractorSettings");

		public ContractorSettingsEmailQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptId()
			=> ExceptField("Id");

		public ContractorSettingsEmailQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptCreatedAt()
			=> ExceptField("CreatedAt");

		public ContractorSettingsEmailQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptCreatedBy()
			=> ExceptField("CreatedBy");

		public ContractorSettingsEmailQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptModifiedAt()
			=> ExceptField("ModifiedAt");

		public ContractorSettingsEmailQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include }, null);

		public ContractorSettingsEmailQueryBuilder ExceptModifiedBy()
			=> ExceptField("ModifiedBy");

		/// <summary>
		/// Parameterless; both base-class constructor arguments are null.
		/// </summary>
		public ContractorSettingsEmailQueryBuilder() : base(null, null) { }

		/// <summary>
		/// One static array serves every instance. The ContractorSettings entry sets IsComplex and
		/// names, as QueryBuilderType, the same builder type that WithContractorSettings accepts.
		/// If the nested type changes, both places have to change together.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Email"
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
