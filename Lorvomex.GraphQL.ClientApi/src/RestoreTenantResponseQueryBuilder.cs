using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for RestoreTenantResponse. It has one scalar field, "Restored", added or
	/// removed by name.
	/// </summary>
	public class RestoreTenantResponseQueryBuilder : GraphQlQueryBuilder<RestoreTenantResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RestoreTenantResponse";

		/// <summary>
		/// Single entry; its Name must equal the strings passed by WithRestored and ExceptRestored.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Restored", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Restored" field to the query output.
		/// </summary>
		public RestoreTenantResponseQueryBuilder WithRestored(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array is always two slots, skip then include; unused slots are null.
			return WithScalarField("Restored", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Restored" field from the query output.
		/// </summary>
		public RestoreTenantResponseQueryBuilder ExceptRestored()
		{
			return ExceptField("Restored");
		}

		#endregion
	}
}
