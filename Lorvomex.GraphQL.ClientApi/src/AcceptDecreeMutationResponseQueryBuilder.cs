/*
 * Selects fields of the GraphQL type "AcceptDecreeMutationResponse" through the generic
 * GraphQlQueryBuilder base, typed on this class so calls chain. Its one scalar field, IsDone, is
 * listed in a static metadata array shared by all instances, and WithIsDone and ExceptIsDone add
 * or drop it.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class AcceptDecreeMutationResponseQueryBuilder : GraphQlQueryBuilder<AcceptDecreeMutationResponseQueryBuilder>
    {
        protected override string TypeName => "AcceptDecreeMutationResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsDone" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public AcceptDecreeMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsDone", alias, new GraphQlDirective[]{skip, include});

        public AcceptDecreeMutationResponseQueryBuilder ExceptIsDone()
        {
            return this.ExceptField("IsDone");
        }
    }
}
