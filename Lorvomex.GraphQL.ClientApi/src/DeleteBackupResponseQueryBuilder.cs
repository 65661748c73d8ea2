using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Fluent selector for DeleteBackupResponse. Here "Result" is a scalar, unlike the object-typed
	/// "Result" of the restore and trigger backup builders.
	/// </summary>
	public class DeleteBackupResponseQueryBuilder : GraphQlQueryBuilder<DeleteBackupResponseQueryBuilder>
	{
		#region Overrides of GraphQlQueryBuilder

		protected override string TypeName => "DeleteBackupResponse";

		/// <summary>
		/// Single scalar entry; its Name is the string shared with WithResult and ExceptResult.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "Result", IsComplex = false },
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		#endregion

		#region Fields

		/// <summary>
		/// Adds the "Result" field to the query output.
		/// </summary>
		public DeleteBackupResponseQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// No nested builder is taken, because the metadata marks this field as not complex.
			return WithScalarField("Result", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes the "Result" field from the query output.
		/// </summary>
		public DeleteBackupResponseQueryBuilder ExceptResult()
		{
			return ExceptField("Result");
		}

		#endregion
	}
}
