/*
 * Lets a caller choose which fields of RequestCloudServiceDeleteResponse a GraphQL query returns;
 * the only one is the scalar Success. IsComplex set to false in the metadata marks it as a leaf,
 * so WithSuccess needs no nested builder.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RequestCloudServiceDeleteResponseQueryBuilder : GraphQlQueryBuilder<RequestCloudServiceDeleteResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RequestCloudServiceDeleteResponse";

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
		public RequestCloudServiceDeleteResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Passing null for both skip and include still yields a two-element array of nulls
			// rather than an empty array.
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Success" field from the query output.
		/// </summary>
		public RequestCloudServiceDeleteResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

		#endregion
	}
}
