/*
 * Builds selections for the GraphQL type "CreateCompanyVehicleMutationResponse". Its one field,
 * CompanyVehicle, is an object field that needs its own sub-selection.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class CreateCompanyVehicleMutationResponseQueryBuilder : GraphQlQueryBuilder<CreateCompanyVehicleMutationResponseQueryBuilder>
    {
        protected override string TypeName => "CreateCompanyVehicleMutationResponse";
        /// <summary>
        /// IsComplex and QueryBuilderType mark CompanyVehicle as an object whose fields come from
        /// CompanyVehiclesResponseQueryBuilder, the same type WithCompanyVehicle takes as its
        /// parameter.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "CompanyVehicle", IsComplex = true, QueryBuilderType = typeof(CompanyVehiclesResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The caller builds the nested selection first and passes it in, along with the alias and
        /// directives.
        /// </summary>
        public CreateCompanyVehicleMutationResponseQueryBuilder WithCompanyVehicle(CompanyVehiclesResponseQueryBuilder companyVehiclesResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("CompanyVehicle", alias, companyVehiclesResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public CreateCompanyVehicleMutationResponseQueryBuilder ExceptCompanyVehicle()
        {
            return this.ExceptField("CompanyVehicle");
        }
    }
}
