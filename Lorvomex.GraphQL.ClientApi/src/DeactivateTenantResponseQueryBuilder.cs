/*
 * Builds the field selection for a GraphQL DeactivateTenantResponse object, whose only field is
 * the scalar Deactivated flag. Callers chain WithDeactivated or ExceptDeactivated, and because the
 * generic base takes this class as its type argument, each call returns the same builder type.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class DeactivateTenantResponseQueryBuilder : GraphQlQueryBuilder<DeactivateTenantResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "DeactivateTenantResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Deactivated", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Deactivated" field to the query output.
		/// </summary>
		public DeactivateTenantResponseQueryBuilder WithDeactivated(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The directive array always has two slots, skip then include, and either slot is null
			// when that argument is omitted.
			return WithScalarField("Deactivated", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Deactivated" field from the query output.
		/// </summary>
		public DeactivateTenantResponseQueryBuilder ExceptDeactivated()
		{
			return ExceptField("Deactivated");
		}

		#endregion
	}
}
