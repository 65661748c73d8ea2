using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for DeleteApiKeyResponse. It has a single scalar "Deleted" field that is
	/// added or removed by name.
	/// </summary>
	public class DeleteApiKeyResponseQueryBuilder : GraphQlQueryBuilder<DeleteApiKeyResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "DeleteApiKeyResponse";

		/// <summary>
		/// Its Name must stay identical to the string passed by WithDeleted and ExceptDeleted
		/// below.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Deleted", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Deleted" field to the query output.
		/// </summary>
		public DeleteApiKeyResponseQueryBuilder WithDeleted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array is always two slots, skip then include, and either may be null.
			return WithScalarField("Deleted", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Deleted" field from the query output.
		/// </summary>
		public DeleteApiKeyResponseQueryBuilder ExceptDeleted()
		{
			return ExceptField("Deleted");
		}

		#endregion
	}
}
