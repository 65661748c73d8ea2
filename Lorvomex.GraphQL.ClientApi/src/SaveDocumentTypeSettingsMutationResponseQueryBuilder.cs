/*
 * Builds the selection for SaveDocumentTypeSettingsMutationResponse, which has one scalar field,
 * IsDone. WithIsDone selects it with an optional alias and skip and include directives, and
 * ExceptIsDone names it for exclusion.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class SaveDocumentTypeSettingsMutationResponseQueryBuilder : GraphQlQueryBuilder<SaveDocumentTypeSettingsMutationResponseQueryBuilder>
{

	protected override string TypeName => "SaveDocumentTypeSettingsMutationResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public SaveDocumentTypeSettingsMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// An alias, when given, is passed through with the field name, and no field arguments are
		// sent.
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public SaveDocumentTypeSettingsMutationResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
