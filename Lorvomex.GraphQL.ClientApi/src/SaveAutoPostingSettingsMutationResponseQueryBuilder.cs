/*
 * Builds the selection for SaveAutoPostingSettingsMutationResponse, which exposes one scalar
 * field, IsDone. WithIsDone adds it with an optional alias and skip and include directives, and
 * ExceptIsDone drops it by name.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class SaveAutoPostingSettingsMutationResponseQueryBuilder : GraphQlQueryBuilder<SaveAutoPostingSettingsMutationResponseQueryBuilder>
{

	protected override string TypeName => "SaveAutoPostingSettingsMutationResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public SaveAutoPostingSettingsMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The skip and include directives travel as one array in that order, and either may be
		// null.
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public SaveAutoPostingSettingsMutationResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
