/*
 * Builds selections for the GraphQL type "ActivateAutoPostingModuleResponse", whose one scalar
 * field, IsDone, is listed in static metadata and exposed through AllFields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class ActivateAutoPostingModuleResponseQueryBuilder : GraphQlQueryBuilder<ActivateAutoPostingModuleResponseQueryBuilder>
    {
        protected override string TypeName => "ActivateAutoPostingModuleResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsDone" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Sends skip and include together as a two-item directive array, skip first. Either may be
        /// null, and the alias is passed through as given.
        /// </summary>
        public ActivateAutoPostingModuleResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsDone", alias, new GraphQlDirective[]{skip, include});

        public ActivateAutoPostingModuleResponseQueryBuilder ExceptIsDone()
        {
            return this.ExceptField("IsDone");
        }
    }
}
