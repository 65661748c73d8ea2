/*
 * Builds selections for the GraphQL type "GetRequiredConfigurationStatusResponse". Its one scalar
 * field, IsRequiredConfiguration, is listed in a static metadata array that every instance shares.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetRequiredConfigurationStatusResponseQueryBuilder : GraphQlQueryBuilder<GetRequiredConfigurationStatusResponseQueryBuilder>
    {
        protected override string TypeName => "GetRequiredConfigurationStatusResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsRequiredConfiguration" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// This is a scalar field, so only the alias and a two-item skip-then-include directive
        /// array go to WithScalarField.
        /// </summary>
        public GetRequiredConfigurationStatusResponseQueryBuilder WithIsRequiredConfiguration(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsRequiredConfiguration", alias, new GraphQlDirective[]{skip, include});

        public GetRequiredConfigurationStatusResponseQueryBuilder ExceptIsRequiredConfiguration()
        {
            return this.ExceptField("IsRequiredConfiguration");
        }
    }
}
