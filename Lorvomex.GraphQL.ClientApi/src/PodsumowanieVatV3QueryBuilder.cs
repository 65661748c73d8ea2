/*
 * Lets a caller choose which of the four scalar fields of PodsumowanieVatV3 a GraphQL query
 * selects, through GraphQlQueryBuilder<PodsumowanieVatV3QueryBuilder>. Every field is scalar, so
 * each With method passes only the name, an optional alias and a two-slot skip and include array
 * to the base. Each Except method drops the field by name.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class PodsumowanieVatV3QueryBuilder : GraphQlQueryBuilder<PodsumowanieVatV3QueryBuilder>
	{
		protected override string TypeName => "PodsumowanieVatV3";
		
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// No entry sets IsComplex, so no nested builder types appear, and all four fields go
		/// through WithScalarField.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "StawkaPodatku", },
			new GraphQlFieldMetadata { Name = "WartoscNetto", },
			new GraphQlFieldMetadata { Name = "KwotaVat", },
			new GraphQlFieldMetadata { Name = "KwotaVatKurs", },
		};

		/// <summary>
		/// Alias, skip and include default to null, and the array keeps two slots whether or not
		/// they are given.
		/// </summary>
		public PodsumowanieVatV3QueryBuilder WithStawkaPodatku(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include });
		}

		public PodsumowanieVatV3QueryBuilder ExceptStawkaPodatku()
		{
			return ExceptField("StawkaPodatku");
		}

		public PodsumowanieVatV3QueryBuilder WithWartoscNetto(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include });
		}

		public PodsumowanieVatV3QueryBuilder ExceptWartoscNetto()
		{
			return ExceptField("WartoscNetto");
		}

		public PodsumowanieVatV3QueryBuilder WithKwotaVat(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KwotaVat", alias, new GraphQlDirective[] { skip, include });
		}

		public PodsumowanieVatV3QueryBuilder ExceptKwotaVat()
		{
			return ExceptField("KwotaVat");
		}

		public PodsumowanieVatV3QueryBuilder WithKwotaVatKurs(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KwotaVatKurs", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Drops KwotaVatKurs by name. KwotaVat is a separate field with its own pair of methods.
		/// </summary>
		public PodsumowanieVatV3QueryBuilder ExceptKwotaVatKurs()
		{
			return ExceptField("KwotaVatKurs");
		}
	}
}
