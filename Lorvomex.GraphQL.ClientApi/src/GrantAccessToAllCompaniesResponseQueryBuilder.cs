/*
 * Selects fields of the GrantAccessToAllCompaniesResponse GraphQL type, which has one object
 * field, Results, described by a CompanyItemQueryBuilder. WithResults attaches that nested builder
 * with an optional alias and skip/include directives, and ExceptResults removes the field by name.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GrantAccessToAllCompaniesResponseQueryBuilder : GraphQlQueryBuilder<GrantAccessToAllCompaniesResponseQueryBuilder>
    {
        protected override string TypeName => "GrantAccessToAllCompaniesResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Static initialization finishes before any constructor runs, so the AllFields initializer
        /// above never sees this array unset, even though it is declared first.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Results", IsComplex=true, QueryBuilderType = typeof(CompanyItemQueryBuilder)},
        };

        public GrantAccessToAllCompaniesResponseQueryBuilder WithResults(CompanyItemQueryBuilder companyItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Results", alias, companyItemQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public GrantAccessToAllCompaniesResponseQueryBuilder ExceptResults()
        {
            return ExceptField("Results");
        }
    }

}
