/*
 * Query builder for RemovePlatformNotificationsResponse, exposing its one scalar Success field.
 * TypeName names the GraphQL type and AllFields returns the static metadata. The two field methods
 * forward to the base helpers WithScalarField and ExceptField by field name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RemovePlatformNotificationsResponseQueryBuilder : GraphQlQueryBuilder<RemovePlatformNotificationsResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RemovePlatformNotificationsResponse";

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
		public RemovePlatformNotificationsResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Success" field from the query output.
		/// </summary>
		public RemovePlatformNotificationsResponseQueryBuilder ExceptSuccess()
		{
			// Removal works by the name string only, so this method takes no alias or directive
			// arguments.
			return ExceptField("Success");
		}

		#endregion
	}
}
