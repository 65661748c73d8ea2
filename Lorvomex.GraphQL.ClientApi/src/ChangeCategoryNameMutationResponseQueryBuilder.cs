/*
 * Builds selections for the GraphQL type "ChangeCategoryNameMutationResponse", whose single scalar
 * field, IsDone, is described once in a static array that every instance shares.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class ChangeCategoryNameMutationResponseQueryBuilder : GraphQlQueryBuilder<ChangeCategoryNameMutationResponseQueryBuilder>
    {
        protected override string TypeName => "ChangeCategoryNameMutationResponse";
        /// <summary>
        /// The Name here and the literals in WithIsDone and ExceptIsDone are separate strings that
        /// nothing in this class keeps in step, so a rename means editing all three.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsDone" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public ChangeCategoryNameMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsDone", alias, new GraphQlDirective[]{skip, include});

        public ChangeCategoryNameMutationResponseQueryBuilder ExceptIsDone()
        {
            return this.ExceptField("IsDone");
        }
    }
}
