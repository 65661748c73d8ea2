/*
 * Builds selections for the GraphQL type "GetCompanyVehiclesResponse", pairing an object field,
 * Items, with a scalar field, TotalCount. Items reuses CompanyVehiclesResponseQueryBuilder, the
 * builder also used for Vehicle and CompanyVehicle in the other vehicle responses, so one nested
 * builder type serves all three.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetCompanyVehiclesResponseQueryBuilder : GraphQlQueryBuilder<GetCompanyVehiclesResponseQueryBuilder>
    {
        protected override string TypeName => "GetCompanyVehiclesResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Items", IsComplex = true, QueryBuilderType = typeof(CompanyVehiclesResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "TotalCount" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Needs a nested builder because the metadata marks Items as complex.
        /// </summary>
        public GetCompanyVehiclesResponseQueryBuilder WithItems(CompanyVehiclesResponseQueryBuilder companyVehiclesResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Items", alias, companyVehiclesResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetCompanyVehiclesResponseQueryBuilder ExceptItems()
        {
            return this.ExceptField("Items");
        }

        /// <summary>
        /// TotalCount is a scalar, so this takes only the alias and directives.
        /// </summary>
        public GetCompanyVehiclesResponseQueryBuilder WithTotalCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("TotalCount", alias, new GraphQlDirective[]{skip, include});

        public GetCompanyVehiclesResponseQueryBuilder ExceptTotalCount()
        {
            return this.ExceptField("TotalCount");
        }
    }
}
