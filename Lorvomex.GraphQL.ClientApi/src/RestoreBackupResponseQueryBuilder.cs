/*
 * Builds the selection for RestoreBackupResponse, whose single field Result is an object, not a
 * scalar. The metadata marks Result as complex and names AppStreamBackupResponseQueryBuilder as
 * the builder for its subfields. WithResult takes such a builder so the caller chooses what Result
 * returns.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RestoreBackupResponseQueryBuilder : GraphQlQueryBuilder<RestoreBackupResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "RestoreBackupResponse";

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
		public RestoreBackupResponseQueryBuilder WithResult(AppStreamBackupResponseQueryBuilder appStreamBackupResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The nested builder is passed to WithObjectField together with the alias and the skip
			// and include directives.
			return WithObjectField("Result", alias, appStreamBackupResponseQueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Result" field from the query output.
		/// </summary>
		public RestoreBackupResponseQueryBuilder ExceptResult()
		{
			return ExceptField("Result");
		}

		#endregion
	}
}
