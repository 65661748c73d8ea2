/*
 * Builds the selection for SaveSettlementsResponse, whose single scalar field, IsDone, is added by
 * WithIsDone with an optional alias and directives and removed by name through ExceptIsDone.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class SaveSettlementsResponseQueryBuilder : GraphQlQueryBuilder<SaveSettlementsResponseQueryBuilder>
{

	protected override string TypeName => "SaveSettlementsResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			// This is a scalar entry, so no nested builder type is set.
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public SaveSettlementsResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public SaveSettlementsResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
