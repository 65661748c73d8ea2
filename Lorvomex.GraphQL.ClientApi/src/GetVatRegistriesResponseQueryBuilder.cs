/*
 * Builds selections for the GraphQL type "GetVatRegistriesResponse", whose single object field,
 * VatRegistries, is shaped by VatRegistriesResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetVatRegistriesResponseQueryBuilder : GraphQlQueryBuilder<GetVatRegistriesResponseQueryBuilder>
    {
        protected override string TypeName => "GetVatRegistriesResponse";
        /// <summary>
        /// The field is marked complex, so selecting it takes a nested builder of the type named
        /// here.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "VatRegistries", IsComplex = true, QueryBuilderType = typeof(VatRegistriesResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Either directive may be null; both are still passed, skip first.
        /// </summary>
        public GetVatRegistriesResponseQueryBuilder WithVatRegistries(VatRegistriesResponseQueryBuilder vatRegistriesResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("VatRegistries", alias, vatRegistriesResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetVatRegistriesResponseQueryBuilder ExceptVatRegistries()
        {
            return this.ExceptField("VatRegistries");
        }
    }
}
