/*
 * Builds selections for the GraphQL type "GetFinancialYearsResponse", whose single object field,
 * FinancialYears, is shaped by a nested FinancialYearResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetFinancialYearsResponseQueryBuilder : GraphQlQueryBuilder<GetFinancialYearsResponseQueryBuilder>
    {
        protected override string TypeName => "GetFinancialYearsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "FinancialYears", IsComplex = true, QueryBuilderType = typeof(FinancialYearResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The caller supplies the nested builder. The alias and the skip and include directives
        /// are optional; the two directives are packed into a two-item array, skip first.
        /// </summary>
        public GetFinancialYearsResponseQueryBuilder WithFinancialYears(FinancialYearResponseQueryBuilder financialYearResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("FinancialYears", alias, financialYearResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        /// <summary>
        /// Drops the field using the same literal that WithFinancialYears uses when adding it.
        /// </summary>
        public GetFinancialYearsResponseQueryBuilder ExceptFinancialYears()
        {
            return this.ExceptField("FinancialYears");
        }
    }
}
