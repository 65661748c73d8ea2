/*
 * Builds the selection for UpdateCompanyVehicleMutationResponse, which exposes one scalar field,
 * IsDone. WithIsDone selects it with an optional alias and skip and include directives, and
 * ExceptIsDone drops it by name.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class UpdateCompanyVehicleMutationResponseQueryBuilder : GraphQlQueryBuilder<UpdateCompanyVehicleMutationResponseQueryBuilder>
{

	protected override string TypeName => "UpdateCompanyVehicleMutationResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public UpdateCompanyVehicleMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The final null means IsDone is sent without arguments.
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public UpdateCompanyVehicleMutationResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
