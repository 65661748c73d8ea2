/*
 * Builds selections for the GraphQL type "LicensePlateExistsResponse", whose one scalar field,
 * LicensePlateExists, is added by WithLicensePlateExists and dropped by ExceptLicensePlateExists.
 * Both methods return this builder type, so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class LicensePlateExistsResponseQueryBuilder : GraphQlQueryBuilder<LicensePlateExistsResponseQueryBuilder>
    {
        protected override string TypeName => "LicensePlateExistsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "LicensePlateExists" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The alias and both directives default to null and are passed straight through.
        /// </summary>
        public LicensePlateExistsResponseQueryBuilder WithLicensePlateExists(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("LicensePlateExists", alias, new GraphQlDirective[]{skip, include});

        public LicensePlateExistsResponseQueryBuilder ExceptLicensePlateExists()
        {
            return this.ExceptField("LicensePlateExists");
        }
    }
}
