/*
 * Builds GraphQL selections for the "DaneFaKorygowanej" type. Three field names live in a static
 * table exposed as AllFields, and each With/Except method forwards one of them to the generic
 * base, returning this builder type for chaining.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class DaneFaKorygowanejQueryBuilder : GraphQlQueryBuilder<DaneFaKorygowanejQueryBuilder> 
	{
		protected override string TypeName => "DaneFaKorygowanej";

		/// <summary>
		/// Only Name is set on each entry. The names are kept identical, case included, to the
		/// literals passed by the With/Except methods below.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "DataWystFaKorygowanej"
			},
			new GraphQlFieldMetadata
			{
				Name = "NrFaKorygowanej"
			},
			new GraphQlFieldMetadata
			{
				Name = "NrKSeFFaKorygowanej"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public DaneFaKorygowanejQueryBuilder WithDataWystFaKorygowanej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DataWystFaKorygowanej", alias, new GraphQlDirective[] { skip, include });
		}

		public DaneFaKorygowanejQueryBuilder ExceptDataWystFaKorygowanej()
		{
			return ExceptField("DataWystFaKorygowanej");
		}

		public DaneFaKorygowanejQueryBuilder WithNrFaKorygowanej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NrFaKorygowanej", alias, new GraphQlDirective[] { skip, include });
		}

		public DaneFaKorygowanejQueryBuilder ExceptNrFaKorygowanej()
		{
			return ExceptField("NrFaKorygowanej");
		}

		/// <summary>
		/// Alias and directives default to null, so a bare call passes a null alias and the array {
		/// null, null }. Without an alias, GraphQL keys the result by the field name itself.
		/// </summary>
		public DaneFaKorygowanejQueryBuilder WithNrKSeFFaKorygowanej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NrKSeFFaKorygowanej", alias, new GraphQlDirective[] { skip, include });
		}

		public DaneFaKorygowanejQueryBuilder ExceptNrKSeFFaKorygowanej()
		{
			return ExceptField("NrKSeFFaKorygowanej");
		}
	}
}
