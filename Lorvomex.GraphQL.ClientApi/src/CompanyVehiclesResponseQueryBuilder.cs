/*
 * Selects fields of the CompanyVehiclesResponse type. Each of its four scalar fields has a With
 * method that forwards the name, an alias and a skip/include pair to WithScalarField, and an
 * Except method that forwards only the name to ExceptField. Every method returns this builder
 * type, so a selection such as WithId().WithRegistrationNumber() chains. AllFields exposes the
 * static metadata array, and TypeName gives the schema type name.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    public class CompanyVehiclesResponseQueryBuilder : GraphQlQueryBuilder<CompanyVehiclesResponseQueryBuilder>
    {
        protected override string TypeName => "CompanyVehiclesResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The order is Id, VehicleUsageType, RegistrationNumber, Description, and AllFields
        /// returns it unchanged. No entry is marked complex, so no nested builder is involved.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "VehicleUsageType" },
            new GraphQlFieldMetadata { Name = "RegistrationNumber" },
            new GraphQlFieldMetadata { Name = "Description" }
        };

        public CompanyVehiclesResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyVehiclesResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CompanyVehiclesResponseQueryBuilder WithVehicleUsageType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // VehicleUsageType takes the scalar path, so its With method has no nested builder
            // parameter.
            return WithScalarField("VehicleUsageType", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyVehiclesResponseQueryBuilder ExceptVehicleUsageType()
        {
            return ExceptField("VehicleUsageType");
        }

        public CompanyVehiclesResponseQueryBuilder WithRegistrationNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RegistrationNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyVehiclesResponseQueryBuilder ExceptRegistrationNumber()
        {
            return ExceptField("RegistrationNumber");
        }

        public CompanyVehiclesResponseQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Description", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyVehiclesResponseQueryBuilder ExceptDescription()
        {
            return ExceptField("Description");
        }

    }
}
