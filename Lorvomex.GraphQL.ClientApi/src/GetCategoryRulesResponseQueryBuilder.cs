/*
 * Builds selections for the GraphQL type "GetCategoryRulesResponse", which mixes one object field,
 * Items, shaped by CategoryRuleResponseQueryBuilder, with one scalar field, TotalCount. The two
 * kinds go through different base calls: WithObjectField needs a nested builder, while
 * WithScalarField takes only an alias and directives.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetCategoryRulesResponseQueryBuilder : GraphQlQueryBuilder<GetCategoryRulesResponseQueryBuilder>
    {
        protected override string TypeName => "GetCategoryRulesResponse";
        /// <summary>
        /// Only the Items entry sets IsComplex and QueryBuilderType; TotalCount sets neither, which
        /// matches its use of WithScalarField below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(CategoryRuleResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "TotalCount" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public GetCategoryRulesResponseQueryBuilder WithItems(CategoryRuleResponseQueryBuilder categoryRuleResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Items", alias, categoryRuleResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetCategoryRulesResponseQueryBuilder ExceptItems()
        {
            return this.ExceptField("Items");
        }

        /// <summary>
        /// Takes no nested builder, unlike WithItems.
        /// </summary>
        public GetCategoryRulesResponseQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("TotalCount", alias, new GraphQlDirective[]{skip, include});

        public GetCategoryRulesResponseQueryBuilder ExceptTotalCount()
        {
            return this.ExceptField("TotalCount");
        }
    }
}
