/*
 * Builds selections for the GraphQL type "GetRecalculatedDecreeResponse", whose only field,
 * RecalculatedDecree, is an object field shaped by DecreeResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetRecalculatedDecreeResponseQueryBuilder : GraphQlQueryBuilder<GetRecalculatedDecreeResponseQueryBuilder>
    {
        protected override string TypeName => "GetRecalculatedDecreeResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "RecalculatedDecree", IsComplex = true, QueryBuilderType = typeof(DecreeResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Takes the same DecreeResponseQueryBuilder type as WithDecree in
        /// GetDecreeDetailsQueryResponseQueryBuilder, so one decree sub-selection type serves both
        /// queries. The alias and directives are optional.
        /// </summary>
        public GetRecalculatedDecreeResponseQueryBuilder WithRecalculatedDecree(DecreeResponseQueryBuilder decreeResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("RecalculatedDecree", alias, decreeResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetRecalculatedDecreeResponseQueryBuilder ExceptRecalculatedDecree()
        {
            return this.ExceptField("RecalculatedDecree");
        }
    }
}
