/*
 * Builds the selection for MyEnvironmentsViewModelResponse. Its single object field, Environments,
 * takes an EnvironmentViewModelQueryBuilder for the nested selection and an optional where filter
 * argument, and ExceptEnvironments names the same field to leave out.
 */
namespace Lorvomex.GraphQL.ClientApi;

using System.Collections.Generic;


public class MyEnvironmentsViewModelResponseQueryBuilder : GraphQlQueryBuilder<MyEnvironmentsViewModelResponseQueryBuilder>
{

	protected override string TypeName => "MyEnvironmentsViewModelResponse";
	private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
	{
		new GraphQlFieldMetadata
		{
			Name = "Environments",
			IsComplex = true,
			QueryBuilderType = typeof(EnvironmentViewModelQueryBuilder)
		}
	};

	public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

	public MyEnvironmentsViewModelResponseQueryBuilder WithEnvironments(EnvironmentViewModelQueryBuilder environmentViewModelQueryBuilder, QueryBuilderParameter<EnvironmentViewModelFilterInput> where = null, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
	{
		// The list is always created, so the base receives an empty list rather than null when no
		// filter is given.
		List<QueryBuilderArgumentInfo> queryBuilderArgumentInfos = new List<QueryBuilderArgumentInfo>();

		// where is added only when supplied. For example, WithEnvironments(b) yields zero
		// arguments, while passing a filter yields one argument named where.
		if (where != null)
		{
			queryBuilderArgumentInfos.Add(new QueryBuilderArgumentInfo
			{
				ArgumentName = "where",
				ArgumentValue = where
			});
		}

		return WithObjectField("Environments", alias, environmentViewModelQueryBuilder, new GraphQlDirective[] { skip, include }, queryBuilderArgumentInfos);
	}

	public MyEnvironmentsViewModelResponseQueryBuilder ExceptEnvironments()
	{
		return ExceptField("Environments");
	}
}
