/*
 * Builds a field selection for the AppStreamRestore schema type through chained calls. Each With
 * method sends one scalar field name to WithScalarField, with an optional alias and optional skip
 * and include directives. Each Except method passes that same name to ExceptField. The base class
 * is closed over this builder type, so every call returns the concrete builder. All instances
 * share one static list of the four names.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AppStreamRestoreQueryBuilder : GraphQlQueryBuilder<AppStreamRestoreQueryBuilder>
	{
		protected override string TypeName => "AppStreamRestore";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The skip and include arguments go into a two-element array even when both are null, so
		/// the array length is always two. The trailing null fills the last WithScalarField
		/// parameter, which every method here leaves null.
		/// </summary>
		public AppStreamRestoreQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Status", alias, new GraphQlDirective[] { skip, include }, null);

		public AppStreamRestoreQueryBuilder ExceptStatus()
			=> ExceptField("Status");

		public AppStreamRestoreQueryBuilder WithRestoreDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("RestoreDate", alias, new GraphQlDirective[] { skip, include }, null);

		public AppStreamRestoreQueryBuilder ExceptRestoreDate()
			=> ExceptField("RestoreDate");

		public AppStreamRestoreQueryBuilder WithTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Time", alias, new GraphQlDirective[] { skip, include }, null);

		public AppStreamRestoreQueryBuilder ExceptTime()
			=> ExceptField("Time");

		public AppStreamRestoreQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include }, null);

		public AppStreamRestoreQueryBuilder ExceptCreatedBy()
			=> ExceptField("CreatedBy");

		public AppStreamRestoreQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Each Name must equal the string its With and Except methods pass, so renaming a field
		/// means changing both places.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Status"
			},
			new GraphQlFieldMetadata
			{
				Name = "RestoreDate"
			},
			new GraphQlFieldMetadata
			{
				Name = "Time"
			},
			new GraphQlFieldMetadata
			{
				Name = "CreatedBy"
			}
		};
	}
}
