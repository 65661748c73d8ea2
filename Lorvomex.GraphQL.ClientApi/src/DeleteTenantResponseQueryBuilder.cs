using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for DeleteTenantResponse. It has one scalar field, "Deleted", which can be
	/// requested or excluded.
	/// </summary>
	public class DeleteTenantResponseQueryBuilder : GraphQlQueryBuilder<DeleteTenantResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "DeleteTenantResponse";

		/// <summary>
		/// Its Name must stay identical to the string used by WithDeleted and ExceptDeleted below.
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
		public DeleteTenantResponseQueryBuilder WithDeleted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array always has two slots, skip then include; either may be null.
			return WithScalarField("Deleted", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Deleted" field from the query output.
		/// </summary>
		public DeleteTenantResponseQueryBuilder ExceptDeleted()
		{
			return ExceptField("Deleted");
		}

		#endregion
	}
}
