/*
 * Selects fields of the GrantAccessToCompaniesResponse GraphQL type. Its one field, Results, is an
 * object field built from a ResultItemQueryBuilder, not the CompanyItemQueryBuilder used by
 * GrantAccessToAllCompaniesResponse. WithResults attaches the nested builder, and ExceptResults
 * drops the field.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GrantAccessToCompaniesResponseQueryBuilder : GraphQlQueryBuilder<GrantAccessToCompaniesResponseQueryBuilder>
    {
        protected override string TypeName => "GrantAccessToCompaniesResponse";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata{Name = "Results", IsComplex=true, QueryBuilderType = typeof(ResultItemQueryBuilder)},
        };

        public GrantAccessToCompaniesResponseQueryBuilder WithResults(ResultItemQueryBuilder resultItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The "Results" literal must match the Name in AllFieldMetadata character for
            // character.
            return WithObjectField("Results", alias, resultItemQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public GrantAccessToCompaniesResponseQueryBuilder ExceptResults()
        {
            return ExceptField("Results");
        }
    }

}
