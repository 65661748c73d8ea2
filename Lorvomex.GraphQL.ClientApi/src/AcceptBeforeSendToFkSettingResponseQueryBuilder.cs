/*
 * Builds the field selection for the GraphQL type named AcceptBeforeSendToFKSettingResponse, on
 * top of the generic GraphQlQueryBuilder base. A static metadata table lists the six fields the
 * type exposes. Each With method adds one of them by its exact schema name, and each Except method
 * removes one by the same name, both through base-class helpers. Every With and Except method
 * returns this builder's own type, so a selection is written as one chain. The nested Params
 * selection comes from a separate AcceptBeforeSendToFkParamsQueryBuilder that the caller builds
 * and passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AcceptBeforeSendToFkSettingResponseQueryBuilder : GraphQlQueryBuilder<AcceptBeforeSendToFkSettingResponseQueryBuilder>
	{
		/// <summary>
		/// This table is static and shared by every instance. Params is the only entry flagged
		/// complex, and it names the builder type that describes its sub-fields.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "Params", IsComplex = true, QueryBuilderType = typeof(AcceptBeforeSendToFkParamsQueryBuilder) },
			new GraphQlFieldMetadata { Name = "SettingId" },
			new GraphQlFieldMetadata { Name = "SettingType" },
			new GraphQlFieldMetadata { Name = "IsActive" },
			new GraphQlFieldMetadata { Name = "ModifiedAt" },
			new GraphQlFieldMetadata { Name = "ModifiedBy" },
		};
		
		protected override string TypeName
		{
			// The schema type name spells FK in capitals, unlike the Fk in the class name, so any
			// edit must follow the schema spelling.
			get { return "AcceptBeforeSendToFKSettingResponse"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null is passed for both base constructor arguments.
		/// </summary>
		public AcceptBeforeSendToFkSettingResponseQueryBuilder() : base(null, null)
		{
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithParams(AcceptBeforeSendToFkParamsQueryBuilder acceptBeforeSendToFkParamsQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The two directives always go in as a two-slot array, null slots included, and the
			// final argument is passed as null.
			return WithObjectField("Params", alias, acceptBeforeSendToFkParamsQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptParams()
		{
			return ExceptField("Params");
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithSettingId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field string must match the schema exactly, including its PascalCase. The same
			// holds for the other scalar With methods below.
			return WithScalarField(fieldName: "SettingId", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptSettingId()
		{
			return ExceptField("SettingId");
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithSettingType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "SettingType", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptSettingType()
		{
			return ExceptField("SettingType");
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithIsActive(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "IsActive", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptIsActive()
		{
			return ExceptField("IsActive");
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithModifiedAt(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "ModifiedAt", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder WithModifiedBy(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "ModifiedBy", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AcceptBeforeSendToFkSettingResponseQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}
	}
}
