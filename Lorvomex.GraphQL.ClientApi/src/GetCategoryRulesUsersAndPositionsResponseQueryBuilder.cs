/*
 * Builds selections for the GraphQL type "GetCategoryRulesUsersAndPositionsResponse", which has
 * two object fields. UsersList is shaped by CategoryRuleUserResponseQueryBuilder and Positions by
 * CategoryRulesPositionsResponseQueryBuilder. Each With method takes a nested builder of the type
 * its metadata entry names, and each Except method drops its field by name.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetCategoryRulesUsersAndPositionsResponseQueryBuilder : GraphQlQueryBuilder<GetCategoryRulesUsersAndPositionsResponseQueryBuilder>
    {
        protected override string TypeName => "GetCategoryRulesUsersAndPositionsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "UsersList", IsComplex = true, QueryBuilderType = typeof(CategoryRuleUserResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Positions", IsComplex = true, QueryBuilderType = typeof(CategoryRulesPositionsResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Passes the nested builder with the alias and a two-item array holding skip then include;
        /// either directive may be null.
        /// </summary>
        public GetCategoryRulesUsersAndPositionsResponseQueryBuilder WithUsersList(CategoryRuleUserResponseQueryBuilder categoryRuleUserResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("UsersList", alias, categoryRuleUserResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetCategoryRulesUsersAndPositionsResponseQueryBuilder ExceptUsersList()
        {
            return this.ExceptField("UsersList");
        }

        /// <summary>
        /// The parameter type is CategoryRulesPositionsResponseQueryBuilder, with "Rules" plural,
        /// unlike the singular CategoryRuleUserResponseQueryBuilder used for UsersList.
        /// </summary>
        public GetCategoryRulesUsersAndPositionsResponseQueryBuilder WithPositions(CategoryRulesPositionsResponseQueryBuilder categoryRulesPositionsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Positions", alias, categoryRulesPositionsResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetCategoryRulesUsersAndPositionsResponseQueryBuilder ExceptPositions()
        {
            return this.ExceptField("Positions");
        }
    }
}
