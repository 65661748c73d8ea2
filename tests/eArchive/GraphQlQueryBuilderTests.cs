using Lorvomex.GraphQL.ClientApi;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The generated builders over the query builder base: a named query declaring its variables
	/// (with their defaults), a field under an alias with an argument taken from a variable, and the
	/// skip / include directives, one with a literal and one with a variable as its condition.
	/// </summary>
	public class GraphQlQueryBuilderTests
	{
		[Fact]
		public void QueryWithVariablesArgumentsAndDirectivesIsBuiltAsGraphQlText()
		{
			var enumName = new GraphQlQueryParameter<string>("enumName", "String!", "LorvomexSystem");
			var withEmail = new GraphQlQueryParameter<bool>("withEmail", "Boolean!", true);

			var query = new QueryQueryBuilder("Start")
				.WithParameter(enumName)
				.WithParameter(withEmail)
				.WithGetBitEnumValues(
					new GetBitEnumValuesResponseQueryBuilder().WithEnumMap(new KeyValuePairOfStringAndStringQueryBuilder().WithAllFields()),
					enumName,
					alias: "systems",
					skip: new SkipDirective(false))
				.WithCurrentUser(new CurrentUserViewModelQueryBuilder()
					.WithEmail(include: new IncludeDirective(withEmail))
					.WithEnvironmentId());

			Assert.Equal(
				"query Start($enumName: String! = \"LorvomexSystem\", $withEmail: Boolean! = true) { "
				+ "systems: GetBitEnumValues(EnumName: $enumName) @skip(if: false) { enumMap { Key Value } } "
				+ "CurrentUser { Email @include(if: $withEmail) EnvironmentId } }",
				query.Build());

			var variables = query.GetVariables();
			Assert.Equal("LorvomexSystem", variables["enumName"]);
			Assert.Equal(true, variables["withEmail"]);
		}
	}
}
