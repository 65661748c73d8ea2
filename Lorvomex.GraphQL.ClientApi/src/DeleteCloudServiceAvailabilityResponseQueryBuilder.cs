/*
 * Describes the fields a query may select on DeleteCloudServiceAvailabilityResponse, which has one
 * scalar, Deleted. Every instance shares the static metadata array, which reaches the base through
 * AllFields, while WithDeleted and ExceptDeleted add or drop that field by name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class DeleteCloudServiceAvailabilityResponseQueryBuilder : GraphQlQueryBuilder<DeleteCloudServiceAvailabilityResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "DeleteCloudServiceAvailabilityResponse";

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
		public DeleteCloudServiceAvailabilityResponseQueryBuilder WithDeleted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// This literal must stay equal to the Name in AllFieldMetadata, since both refer to
			// the same schema field.
			return WithScalarField("Deleted", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Deleted" field from the query output.
		/// </summary>
		public DeleteCloudServiceAvailabilityResponseQueryBuilder ExceptDeleted()
		{
			return ExceptField("Deleted");
		}

		#endregion
	}
}
