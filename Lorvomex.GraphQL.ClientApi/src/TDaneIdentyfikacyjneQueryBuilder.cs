/*
 * Builds GraphQL selections for the "TDaneIdentyfikacyjne" type. Its static table lists five field
 * names and is exposed through AllFields to the generic base. Each With/Except pair forwards one
 * of those names as a literal and returns the builder typed as this class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TDaneIdentyfikacyjneQueryBuilder : GraphQlQueryBuilder<TDaneIdentyfikacyjneQueryBuilder> 
	{
		protected override string TypeName => "TDaneIdentyfikacyjne";

		/// <summary>
		/// Five entries, each naming one field. The table order matches the order of the
		/// With/Except pairs below, and every entry sets only Name.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "NIP"
			},
			new GraphQlFieldMetadata
			{
				Name = "Pesel"
			},
			new GraphQlFieldMetadata
			{
				Name = "ImiePierwsze"
			},
			new GraphQlFieldMetadata
			{
				Name = "Nazwisko"
			},
			new GraphQlFieldMetadata
			{
				Name = "PelnaNazwa"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The method uses Nip while the field literal is "NIP", as in the table. Only the literal
		/// reaches the base, and since GraphQL names are case-sensitive, changing its case would
		/// name a different field.
		/// </summary>
		public TDaneIdentyfikacyjneQueryBuilder WithNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("NIP", alias, new GraphQlDirective[] { skip, include });
		}

		public TDaneIdentyfikacyjneQueryBuilder ExceptNip()
		{
			return ExceptField("NIP");
		}

		public TDaneIdentyfikacyjneQueryBuilder WithPesel(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Pesel", alias, new GraphQlDirective[] { skip, include });
		}

		public TDaneIdentyfikacyjneQueryBuilder ExceptPesel()
		{
			return ExceptField("Pesel");
		}

		public TDaneIdentyfikacyjneQueryBuilder WithImiePierwsze(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("ImiePierwsze", alias, new GraphQlDirective[] { skip, include });
		}

		public TDaneIdentyfikacyjneQueryBuilder ExceptImiePierwsze()
		{
			return ExceptField("ImiePierwsze");
		}

		/// <summary>
		/// Skip and include are separate parameters, so a caller can pass either, both or neither.
		/// A directive that is left out still occupies its null slot in the two-element array.
		/// </summary>
		public TDaneIdentyfikacyjneQueryBuilder WithNazwisko(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Nazwisko", alias, new GraphQlDirective[] { skip, include });
		}

		public TDaneIdentyfikacyjneQueryBuilder ExceptNazwisko()
		{
			return ExceptField("Nazwisko");
		}

		public TDaneIdentyfikacyjneQueryBuilder WithPelnaNazwa(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PelnaNazwa", alias, new GraphQlDirective[] { skip, include });
		}

		public TDaneIdentyfikacyjneQueryBuilder ExceptPelnaNazwa()
		{
			return ExceptField("PelnaNazwa");
		}
	}
}
