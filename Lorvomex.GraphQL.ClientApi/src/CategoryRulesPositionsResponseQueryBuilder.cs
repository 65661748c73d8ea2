/*
 * Selects the Id and PositionName fields of CategoryRulesPositionsResponse through the inherited
 * WithScalarField and ExceptField calls, each returning this builder so calls chain, while
 * AllFields exposes the two-entry static field list.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryRulesPositionsResponseQueryBuilder : GraphQlQueryBuilder<CategoryRulesPositionsResponseQueryBuilder>
    {
        protected override string TypeName => "CategoryRulesPositionsResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Two entries, both plain scalars; the names are the same literals that the With and
        /// Except methods pass on.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "PositionName" }
        };

        public CategoryRulesPositionsResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRulesPositionsResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CategoryRulesPositionsResponseQueryBuilder WithPositionName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PositionName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRulesPositionsResponseQueryBuilder ExceptPositionName()
        {
            return ExceptField("PositionName");
        }

    }
}
