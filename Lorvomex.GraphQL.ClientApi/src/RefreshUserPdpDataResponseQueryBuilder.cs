/*
 * Selects output fields for RefreshUserPdpDataResponse, which has a single scalar Success field
 * listed in AllFieldMetadata. Each public method returns the builder typed as this class, so
 * WithSuccess and ExceptSuccess can be chained with other calls.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RefreshUserPdpDataResponseQueryBuilder : GraphQlQueryBuilder<RefreshUserPdpDataResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RefreshUserPdpDataResponse";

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
		public RefreshUserPdpDataResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// An alias, when given, is passed on with the field name, and skip and include go into
			// one two-slot directive array.
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Success" field from the query output.
		/// </summary>
		public RefreshUserPdpDataResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

		#endregion
	}
}
