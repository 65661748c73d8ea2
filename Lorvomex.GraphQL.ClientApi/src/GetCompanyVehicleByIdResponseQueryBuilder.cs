/*
 * Builds selections for the GraphQL type "GetCompanyVehicleByIdResponse". Its one object field,
 * Vehicle, is shaped by CompanyVehiclesResponseQueryBuilder, the same nested builder that the
 * company vehicle create and list responses use.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetCompanyVehicleByIdResponseQueryBuilder : GraphQlQueryBuilder<GetCompanyVehicleByIdResponseQueryBuilder>
    {
        protected override string TypeName => "GetCompanyVehicleByIdResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Vehicle", IsComplex = true, QueryBuilderType = typeof(CompanyVehiclesResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Vehicle is selected only through a nested builder that the caller provides;
        /// ExceptVehicle removes it using the same name literal.
        /// </summary>
        public GetCompanyVehicleByIdResponseQueryBuilder WithVehicle(CompanyVehiclesResponseQueryBuilder companyVehiclesResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Vehicle", alias, companyVehiclesResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetCompanyVehicleByIdResponseQueryBuilder ExceptVehicle()
        {
            return this.ExceptField("Vehicle");
        }
    }
}
