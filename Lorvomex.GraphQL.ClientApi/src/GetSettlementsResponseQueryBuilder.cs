/*
 * Builds selections for the GraphQL type "GetSettlementsResponse", whose only field, Settlements,
 * is an object field shaped by SettlementResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetSettlementsResponseQueryBuilder : GraphQlQueryBuilder<GetSettlementsResponseQueryBuilder>
    {
        protected override string TypeName => "GetSettlementsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Settlements", IsComplex = true, QueryBuilderType = typeof(SettlementResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Forwards the caller's nested builder with the alias and a skip-then-include directive
        /// array. ExceptSettlements removes the field using the same name.
        /// </summary>
        public GetSettlementsResponseQueryBuilder WithSettlements(SettlementResponseQueryBuilder settlementResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Settlements", alias, settlementResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetSettlementsResponseQueryBuilder ExceptSettlements()
        {
            return this.ExceptField("Settlements");
        }
    }
}
