/*
 * Describes TriggerApplicationTrialUsedResponse for query building; its only field is the scalar
 * Success. WithSuccess adds it, optionally aliased and guarded by skip or include directives, and
 * ExceptSuccess drops it, both through the generic base class.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TriggerApplicationTrialUsedResponseQueryBuilder : GraphQlQueryBuilder<TriggerApplicationTrialUsedResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "TriggerApplicationTrialUsedResponse";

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
		public TriggerApplicationTrialUsedResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field name here must match the Name entry in AllFieldMetadata, and changing one
			// without the other leaves them out of step.
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Success" field from the query output.
		/// </summary>
		public TriggerApplicationTrialUsedResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

		#endregion
	}
}
