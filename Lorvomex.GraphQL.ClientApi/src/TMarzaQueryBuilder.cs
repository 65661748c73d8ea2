/*
 * Builds GraphQL selections for the "TMarza" type. A static table of four field names is exposed
 * as AllFields, and each With/Except pair forwards one of those names to the generic base. Every
 * call returns the builder typed as TMarzaQueryBuilder, so calls chain.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TMarzaQueryBuilder : GraphQlQueryBuilder<TMarzaQueryBuilder> 
	{
		protected override string TypeName => "TMarza";

		/// <summary>
		/// Shared statically by all instances. These four names are the only literals this class's
		/// methods forward.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "BiuroPodrozy"
			},
			new GraphQlFieldMetadata
			{
				Name = "TowarUzywany"
			},
			new GraphQlFieldMetadata
			{
				Name = "DzieloSztuki"
			},
			new GraphQlFieldMetadata
			{
				Name = "Antyki"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public TMarzaQueryBuilder WithBiuroPodrozy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("BiuroPodrozy", alias, new GraphQlDirective[] { skip, include });
		}

		public TMarzaQueryBuilder ExceptBiuroPodrozy()
		{
			return ExceptField("BiuroPodrozy");
		}

		public TMarzaQueryBuilder WithTowarUzywany(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("TowarUzywany", alias, new GraphQlDirective[] { skip, include });
		}

		public TMarzaQueryBuilder ExceptTowarUzywany()
		{
			return ExceptField("TowarUzywany");
		}

		public TMarzaQueryBuilder WithDzieloSztuki(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DzieloSztuki", alias, new GraphQlDirective[] { skip, include });
		}

		public TMarzaQueryBuilder ExceptDzieloSztuki()
		{
			return ExceptField("DzieloSztuki");
		}

		/// <summary>
		/// Example: WithAntyki("a", include: d) builds the array { null, d }, because skip was
		/// omitted but keeps its first slot. It also asks GraphQL to return the value under key
		/// "a".
		/// </summary>
		public TMarzaQueryBuilder WithAntyki(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Antyki", alias, new GraphQlDirective[] { skip, include });
		}

		public TMarzaQueryBuilder ExceptAntyki()
		{
			return ExceptField("Antyki");
		}
	}
}
