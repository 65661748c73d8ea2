/*
 * Builds the KorektaV2 selection of a GraphQL query on top of
 * GraphQlQueryBuilder<KorektaV2QueryBuilder>, with one pair of methods per field. Scalar fields
 * are added by name with an optional alias and optional skip or include directives. The three
 * object fields, Sprzedawca, Nabywca and FaKorygowana, also need a nested builder that carries
 * their own sub-selection. Except methods drop a field by name. The static metadata table lists
 * all nine fields and records the nested builder type for each object field.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class KorektaV2QueryBuilder : GraphQlQueryBuilder<KorektaV2QueryBuilder>
	{
		/// <summary>
		/// Fixed schema type name reported to the base through this override.
		/// </summary>
		protected override string TypeName => "KorektaV2";
		
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Sprzedawca and Nabywca share the PodmiotV2QueryBuilder type, so the same builder class
		/// shapes both fields, while each With method takes its own argument. The entries are kept
		/// in declaration order.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "Sprzedawca", IsComplex = true, QueryBuilderType = typeof(PodmiotV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = "Nabywca", IsComplex = true, QueryBuilderType = typeof(PodmiotV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = "KursWalutyKorektyFakturyZaliczkowej", },
			new GraphQlFieldMetadata { Name = "KwotaPrzedKorektaFakturyZaliczkowej", },
			new GraphQlFieldMetadata { Name = "PrzyczynaKorekty", },
			new GraphQlFieldMetadata { Name = "TypKorekty", },
			new GraphQlFieldMetadata { Name = "FaKorygowana", IsComplex = true, QueryBuilderType = typeof(DaneFaKorygowanejQueryBuilder) },
			new GraphQlFieldMetadata { Name = "OkresFaKorygowanej", },
			new GraphQlFieldMetadata { Name = "NrFaKorygowany", },
		};

		/// <summary>
		/// Requires a PodmiotV2QueryBuilder for the nested fields. Alias and both directives are
		/// optional, and the directives reach the base as a two-slot array with skip first.
		/// </summary>
		public KorektaV2QueryBuilder WithSprzedawca(
			PodmiotV2QueryBuilder podmiotV2QueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			return WithObjectField("Sprzedawca", alias, podmiotV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptSprzedawca()
		{
			return ExceptField("Sprzedawca");
		}

		/// <summary>
		/// Takes the same nested builder type as WithSprzedawca but sends the field name Nabywca.
		/// </summary>
		public KorektaV2QueryBuilder WithNabywca(
			PodmiotV2QueryBuilder podmiotV2QueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			return WithObjectField("Nabywca", alias, podmiotV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptNabywca()
		{
			return ExceptField("Nabywca");
		}

		/// <summary>
		/// Scalar fields take no nested builder. Only the name, the optional alias and the two
		/// directive slots are passed to WithScalarField.
		/// </summary>
		public KorektaV2QueryBuilder WithKursWalutyKorektyFakturyZaliczkowej(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KursWalutyKorektyFakturyZaliczkowej", alias, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptKursWalutyKorektyFakturyZaliczkowej()
		{
			return ExceptField("KursWalutyKorektyFakturyZaliczkowej");
		}

		public KorektaV2QueryBuilder WithKwotaPrzedKorektaFakturyZaliczkowej(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("KwotaPrzedKorektaFakturyZaliczkowej", alias, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptKwotaPrzedKorektaFakturyZaliczkowej()
		{
			return ExceptField("KwotaPrzedKorektaFakturyZaliczkowej");
		}

		public KorektaV2QueryBuilder WithPrzyczynaKorekty(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("PrzyczynaKorekty", alias, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptPrzyczynaKorekty()
		{
			return ExceptField("PrzyczynaKorekty");
		}

		public KorektaV2QueryBuilder WithTypKorekty(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("TypKorekty", alias, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptTypKorekty()
		{
			return ExceptField("TypKorekty");
		}

		/// <summary>
		/// FaKorygowana is the third object field and takes a DaneFaKorygowanejQueryBuilder for its
		/// sub-selection.
		/// </summary>
		public KorektaV2QueryBuilder WithFaKorygowana(
			DaneFaKorygowanejQueryBuilder daneFaKorygowanejQueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			return WithObjectField("FaKorygowana", alias, daneFaKorygowanejQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Excluding an object field needs only its name, just as excluding a scalar does.
		/// </summary>
		public KorektaV2QueryBuilder ExceptFaKorygowana()
		{
			return ExceptField("FaKorygowana");
		}

		public KorektaV2QueryBuilder WithOkresFaKorygowanej(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("OkresFaKorygowanej", alias, new GraphQlDirective[] { skip, include });
		}

		public KorektaV2QueryBuilder ExceptOkresFaKorygowanej()
		{
			return ExceptField("OkresFaKorygowanej");
		}

		public KorektaV2QueryBuilder WithNrFaKorygowany(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("NrFaKorygowany", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes NrFaKorygowany by name; it is the last of the nine fields in the table.
		/// </summary>
		public KorektaV2QueryBuilder ExceptNrFaKorygowany()
		{
			return ExceptField("NrFaKorygowany");
		}
	}
}
