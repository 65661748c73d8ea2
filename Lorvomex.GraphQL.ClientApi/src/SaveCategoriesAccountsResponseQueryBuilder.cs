/*
 * Builds the selection for SaveCategoriesAccountsResponse, which has one scalar field, IsDone. The
 * field is added with WithIsDone, which takes an optional alias and directives, or named for
 * removal with ExceptIsDone.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class SaveCategoriesAccountsResponseQueryBuilder : GraphQlQueryBuilder<SaveCategoriesAccountsResponseQueryBuilder>
{

	protected override string TypeName => "SaveCategoriesAccountsResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "IsDone"
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public SaveCategoriesAccountsResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The trailing null passes no arguments, because the field takes none.
		return WithScalarField("IsDone", alias, new GraphQlDirective[] { skip, include }, null);
	}

	public SaveCategoriesAccountsResponseQueryBuilder ExceptIsDone()
	{
		return ExceptField("IsDone");
	}
}
