/*
 * Builds the selection for ResetModuleInitializationResponse, which has one scalar field, IsDone.
 * WithIsDone adds it with an optional alias and directives, and ExceptIsDone names it for removal.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class ResetModuleInitializationResponseQueryBuilder : GraphQlQueryBuilder<ResetModuleInitializationResponseQueryBuilder>
{

	protected override string TypeName => "ResetModuleInitializationResponse";
	/// <summary>
	/// A single scalar entry, so the table carries only the name.
	/// </summary>
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public ResetModuleInitializationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public ResetModuleInitializationResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
