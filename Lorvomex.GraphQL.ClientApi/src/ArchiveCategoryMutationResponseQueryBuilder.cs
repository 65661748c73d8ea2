/*
 * Builds selections for the GraphQL type "ArchiveCategoryMutationResponse" on the generic base.
 * Both methods return this builder type, so WithIsDone and ExceptIsDone chain with other base
 * calls.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class ArchiveCategoryMutationResponseQueryBuilder : GraphQlQueryBuilder<ArchiveCategoryMutationResponseQueryBuilder>
    {
        protected override string TypeName => "ArchiveCategoryMutationResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsDone" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// IsDone goes through WithScalarField, so no nested builder is needed, only an optional
        /// alias and directives.
        /// </summary>
        public ArchiveCategoryMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsDone", alias, new GraphQlDirective[]{skip, include});

        public ArchiveCategoryMutationResponseQueryBuilder ExceptIsDone()
        {
            return this.ExceptField("IsDone");
        }
    }
}
