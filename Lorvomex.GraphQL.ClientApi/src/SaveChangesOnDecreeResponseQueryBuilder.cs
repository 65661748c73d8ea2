/*
 * Builds the selection for SaveChangesOnDecreeResponse, whose only field is the scalar IsChanged
 * rather than the IsDone used by the neighbouring response builders. WithIsChanged adds it, and
 * ExceptIsChanged removes it by name.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class SaveChangesOnDecreeResponseQueryBuilder : GraphQlQueryBuilder<SaveChangesOnDecreeResponseQueryBuilder>
{

	protected override string TypeName => "SaveChangesOnDecreeResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			// This name must stay identical to the string used in WithIsChanged and
			// ExceptIsChanged.
			Name = "IsChanged"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public SaveChangesOnDecreeResponseQueryBuilder WithIsChanged(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		return WithScalarField("IsChanged", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public SaveChangesOnDecreeResponseQueryBuilder ExceptIsChanged()
	{
		return ExceptField("IsChanged");
	}
}
