/*
 * Builds field selections for TriggerBackupResponse, which has one object field, Result, built
 * with the same AppStreamBackupResponseQueryBuilder that the RestoreBackupResponse builder uses.
 * The metadata names that type as QueryBuilderType, and the caller passes an instance of it to
 * WithResult.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TriggerBackupResponseQueryBuilder : GraphQlQueryBuilder<TriggerBackupResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "TriggerBackupResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Result", IsComplex = true, QueryBuilderType = typeof(AppStreamBackupResponseQueryBuilder) },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Result" field to the query output.
		/// </summary>
		public TriggerBackupResponseQueryBuilder WithResult(AppStreamBackupResponseQueryBuilder appStreamBackupResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Unlike a scalar field, Result goes through WithObjectField, which receives the
			// caller's nested builder so the query can list Result's own subfields.
			return WithObjectField("Result", alias, appStreamBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Result" field from the query output.
		/// </summary>
		public TriggerBackupResponseQueryBuilder ExceptResult()
		{
			return ExceptField("Result");
		}

		#endregion
	}
}
