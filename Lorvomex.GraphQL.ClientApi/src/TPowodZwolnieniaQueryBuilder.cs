/*
 * Builds GraphQL selections for the "TPowodZwolnienia" type. A static table of three field names
 * is exposed through AllFields, and each With/Except pair forwards one name to the generic base's
 * WithScalarField or ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TPowodZwolnieniaQueryBuilder : GraphQlQueryBuilder<TPowodZwolnieniaQueryBuilder> 
	{
		protected override string TypeName => "TPowodZwolnienia";

		/// <summary>
		/// Three names, one for each With/Except pair below; no entry sets anything but Name.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "PodstawaZwolnienia"
			},
			new GraphQlFieldMetadata
			{
				Name = "Dyrektywa"
			},
			new GraphQlFieldMetadata
			{
				Name = "PodstawaPrawna"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public TPowodZwolnieniaQueryBuilder WithPodstawaZwolnienia(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PodstawaZwolnienia", alias, new GraphQlDirective[] { skip, include });
		}

		public TPowodZwolnieniaQueryBuilder ExceptPodstawaZwolnienia()
		{
			return ExceptField("PodstawaZwolnienia");
		}

		public TPowodZwolnieniaQueryBuilder WithDyrektywa(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Dyrektywa", alias, new GraphQlDirective[] { skip, include });
		}

		public TPowodZwolnieniaQueryBuilder ExceptDyrektywa()
		{
			return ExceptField("Dyrektywa");
		}

		/// <summary>
		/// As with the other methods, the result is typed as TPowodZwolnieniaQueryBuilder, so it
		/// can be chained into further With or Except calls.
		/// </summary>
		public TPowodZwolnieniaQueryBuilder WithPodstawaPrawna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("PodstawaPrawna", alias, new GraphQlDirective[] { skip, include });
		}

		public TPowodZwolnieniaQueryBuilder ExceptPodstawaPrawna()
		{
			return ExceptField("PodstawaPrawna");
		}
	}
}
