/*
 * Builds selections for the GraphQL type "GetDecreeDetailsQueryResponse", whose only field,
 * Decree, is an object field shaped by DecreeResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetDecreeDetailsQueryResponseQueryBuilder : GraphQlQueryBuilder<GetDecreeDetailsQueryResponseQueryBuilder>
    {
        protected override string TypeName => "GetDecreeDetailsQueryResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Decree", IsComplex = true, QueryBuilderType = typeof(DecreeResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// DecreeResponseQueryBuilder is also the nested builder for RecalculatedDecree in
        /// GetRecalculatedDecreeResponse, so one decree selection type fits both responses. Skip
        /// and include go in as a two-item array.
        /// </summary>
        public GetDecreeDetailsQueryResponseQueryBuilder WithDecree(DecreeResponseQueryBuilder decreeResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("Decree", alias, decreeResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetDecreeDetailsQueryResponseQueryBuilder ExceptDecree()
        {
            return this.ExceptField("Decree");
        }
    }
}
