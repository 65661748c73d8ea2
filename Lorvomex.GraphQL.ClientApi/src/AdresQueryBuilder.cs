/*
 * Builds GraphQL field selections for the "Adres" type. The static AllFieldMetadata table names
 * its eleven fields, and AllFields hands that table to the generic GraphQlQueryBuilder base. Each
 * With/Except pair forwards one of those same names, as a string literal, to the base's
 * WithScalarField or ExceptField. Because the base is parameterised with AdresQueryBuilder, those
 * calls come back typed as this class, so selections chain, as in
 * builder.WithUlica().WithNrDomu().
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AdresQueryBuilder : GraphQlQueryBuilder<AdresQueryBuilder> 
	{
		/// <summary>
		/// Literal type name handed to the base; it is not derived from the class name, so renaming
		/// the class leaves it unchanged.
		/// </summary>
		protected override string TypeName => "Adres";

		/// <summary>
		/// Static, so every AdresQueryBuilder instance shares this one table. Each entry sets only
		/// Name, and each name reappears as the literal in its With/Except pair, so adding or
		/// renaming a field means editing both places.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "KodKraju"
			},
			new GraphQlFieldMetadata
			{
				Name = "Wojewodztwo"
			},
			new GraphQlFieldMetadata
			{
				Name = "Powiat"
			},
			new GraphQlFieldMetadata
			{
				Name = "Gmina"
			},
			new GraphQlFieldMetadata
			{
				Name = "Ulica"
			},
			new GraphQlFieldMetadata
			{
				Name = "NrDomu"
			},
			new GraphQlFieldMetadata
			{
				Name = "NrLokalu"
			},
			new GraphQlFieldMetadata
			{
				Name = "Miejscowosc"
			},
			new GraphQlFieldMetadata
			{
				Name = "KodPocztowy"
			},
			new GraphQlFieldMetadata
			{
				Name = "Poczta"
			},
			new GraphQlFieldMetadata
			{
				Name = "GLN"
			}
		};
		/// <summary>
		/// Returns the shared static array itself, typed as IReadOnlyList, rather than building a
		/// list per instance.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Both directives are optional. The array always has two slots, skip first and include
		/// second, and holds null for any directive not passed. Under GraphQL rules, a field
		/// carrying both is returned only when the skip condition is false and the include
		/// condition is true.
		/// </summary>
		public AdresQueryBuilder WithKodKraju(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("KodKraju", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Passes the same literal as WithKodKraju, so the pair stays keyed to one field name.
		/// </summary>
		public AdresQueryBuilder ExceptKodKraju()
		{
			return ExceptField("KodKraju");
		}

		public AdresQueryBuilder WithWojewodztwo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Wojewodztwo", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptWojewodztwo()
		{
			return ExceptField("Wojewodztwo");
		}

		public AdresQueryBuilder WithPowiat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Powiat", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptPowiat()
		{
			return ExceptField("Powiat");
		}

		public AdresQueryBuilder WithGmina(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Gmina", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptGmina()
		{
			return ExceptField("Gmina");
		}

		/// <summary>
		/// With an alias, GraphQL returns the value under the alias key instead of "Ulica", so code
		/// reading the response must look up the alias.
		/// </summary>
		public AdresQueryBuilder WithUlica(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Ulica", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptUlica()
		{
			return ExceptField("Ulica");
		}

		public AdresQueryBuilder WithNrDomu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NrDomu", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptNrDomu()
		{
			return ExceptField("NrDomu");
		}

		public AdresQueryBuilder WithNrLokalu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NrLokalu", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptNrLokalu()
		{
			return ExceptField("NrLokalu");
		}

		public AdresQueryBuilder WithMiejscowosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Miejscowosc", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptMiejscowosc()
		{
			return ExceptField("Miejscowosc");
		}

		public AdresQueryBuilder WithKodPocztowy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("KodPocztowy", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptKodPocztowy()
		{
			return ExceptField("KodPocztowy");
		}

		public AdresQueryBuilder WithPoczta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Poczta", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptPoczta()
		{
			return ExceptField("Poczta");
		}

		public AdresQueryBuilder WithGln(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The method is named Gln, but the wire name is the upper-case "GLN" from the table.
			// Only the literal reaches the base, and GraphQL names are case-sensitive.
			return WithScalarField("GLN", alias, new GraphQlDirective[] { skip, include });
		}

		public AdresQueryBuilder ExceptGln()
		{
			return ExceptField("GLN");
		}
	}
}
