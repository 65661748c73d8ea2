/*
 * Builds the selection for RemoveCompanyVehicleMutationResponse, whose only field is the scalar
 * IsDone. The field is selected with WithIsDone, which takes an optional alias and skip and
 * include directives, and left out with ExceptIsDone.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class RemoveCompanyVehicleMutationResponseQueryBuilder : GraphQlQueryBuilder<RemoveCompanyVehicleMutationResponseQueryBuilder>
{

	protected override string TypeName => "RemoveCompanyVehicleMutationResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public RemoveCompanyVehicleMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The trailing null passes no field arguments, because IsDone takes none.
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public RemoveCompanyVehicleMutationResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
