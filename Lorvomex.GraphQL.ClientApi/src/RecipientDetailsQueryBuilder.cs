/*
 * Builds the field selection for the RecipientDetails GraphQL type on the generic
 * GraphQlQueryBuilder base. It has three scalar fields, each added by its exact schema name
 * through WithScalarField or removed through ExceptField, and the methods return this builder's
 * type for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RecipientDetailsQueryBuilder : GraphQlQueryBuilder<RecipientDetailsQueryBuilder>
	{
		/// <summary>
		/// This table is static and shared by all instances, and none of its three fields is
		/// complex.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "Id" },
			new GraphQlFieldMetadata { Name = "Email" },
			new GraphQlFieldMetadata { Name = "SharedAt" },
		};
		
		protected override string TypeName
		{
			get { return "RecipientDetails"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		public RecipientDetailsQueryBuilder() : base(null, null)
		{
		}

		public RecipientDetailsQueryBuilder WithId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Id, Email and SharedAt use PascalCase strings, which must match the schema as
			// written.
			return WithScalarField(fieldName: "Id", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public RecipientDetailsQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		public RecipientDetailsQueryBuilder WithEmail(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "Email", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public RecipientDetailsQueryBuilder ExceptEmail()
		{
			return ExceptField("Email");
		}

		public RecipientDetailsQueryBuilder WithSharedAt(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// SharedAt is requested as a plain scalar, and the builder applies no date handling.
			return WithScalarField(fieldName: "SharedAt", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public RecipientDetailsQueryBuilder ExceptSharedAt()
		{
			return ExceptField("SharedAt");
		}
	}
}
