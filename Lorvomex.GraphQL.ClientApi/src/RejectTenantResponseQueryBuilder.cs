using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for RejectTenantResponse. It has one scalar field, "Rejected", added or
	/// removed by name.
	/// </summary>
	public class RejectTenantResponseQueryBuilder : GraphQlQueryBuilder<RejectTenantResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RejectTenantResponse";

		/// <summary>
		/// Single entry whose Name must match the strings passed by WithRejected and
		/// ExceptRejected.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Rejected", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Rejected" field to the query output.
		/// </summary>
		public RejectTenantResponseQueryBuilder WithRejected(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array is always two slots, skip then include; unused slots stay null.
			return WithScalarField("Rejected", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Rejected" field from the query output.
		/// </summary>
		public RejectTenantResponseQueryBuilder ExceptRejected()
		{
			return ExceptField("Rejected");
		}

		#endregion
	}
}
