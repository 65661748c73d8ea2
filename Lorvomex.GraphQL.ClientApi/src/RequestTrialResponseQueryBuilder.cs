using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for RequestTrialResponse. It has one scalar field, "Success", added or
	/// removed by name.
	/// </summary>
	public class RequestTrialResponseQueryBuilder : GraphQlQueryBuilder<RequestTrialResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RequestTrialResponse";

		/// <summary>
		/// Its Name must match the strings used by WithSuccess and ExceptSuccess below.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Success", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Success" field to the query output.
		/// </summary>
		public RequestTrialResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Skip and include fill a two-slot array in that order; either may be null.
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Success" field from the query output.
		/// </summary>
		public RequestTrialResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

		#endregion
	}
}
