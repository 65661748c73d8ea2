/*
 * Builds GraphQL selections for the "TStatusPodatnika" type. Four field names sit in a static
 * table that AllFields exposes to the generic base. Each With/Except pair forwards one of those
 * names as a literal and returns the builder typed as this class, so selections can be chained.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TStatusPodatnikaQueryBuilder : GraphQlQueryBuilder<TStatusPodatnikaQueryBuilder> 
	{
		protected override string TypeName => "TStatusPodatnika";

		/// <summary>
		/// Four names, each matching the literal in its With/Except pair. GraphQL field names are
		/// case-sensitive, so the spellings here and below must agree exactly.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "WLikwidcji"
			},
			new GraphQlFieldMetadata
			{
				Name = "WPostepowaniuRestr"
			},
			new GraphQlFieldMetadata
			{
				Name = "WUpdalosci"
			},
			new GraphQlFieldMetadata
			{
				Name = "WSpadku"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Passing alias "a" asks GraphQL to return this field's value under key "a" instead of
		/// "WLikwidcji".
		/// </summary>
		public TStatusPodatnikaQueryBuilder WithWLikwidcji(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WLikwidcji", alias, new GraphQlDirective[] { skip, include });
		}

		public TStatusPodatnikaQueryBuilder ExceptWLikwidcji()
		{
			return ExceptField("WLikwidcji");
		}

		public TStatusPodatnikaQueryBuilder WithWPostepowaniuRestr(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WPostepowaniuRestr", alias, new GraphQlDirective[] { skip, include });
		}

		public TStatusPodatnikaQueryBuilder ExceptWPostepowaniuRestr()
		{
			return ExceptField("WPostepowaniuRestr");
		}

		/// <summary>
		/// The literal "WUpdalosci" appears in the table, here and in ExceptWUpdalosci, so a rename
		/// has to touch all three.
		/// </summary>
		public TStatusPodatnikaQueryBuilder WithWUpdalosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WUpdalosci", alias, new GraphQlDirective[] { skip, include });
		}

		public TStatusPodatnikaQueryBuilder ExceptWUpdalosci()
		{
			return ExceptField("WUpdalosci");
		}

		public TStatusPodatnikaQueryBuilder WithWSpadku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("WSpadku", alias, new GraphQlDirective[] { skip, include });
		}

		public TStatusPodatnikaQueryBuilder ExceptWSpadku()
		{
			return ExceptField("WSpadku");
		}
	}
}
