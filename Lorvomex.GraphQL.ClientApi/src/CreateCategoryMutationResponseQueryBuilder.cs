/*
 * Builds selections for the GraphQL type "CreateCategoryMutationResponse", which has two scalar
 * fields, IsDone and NewCategoryId. Each field has a With method and an Except method. The With
 * method adds the field and takes an optional alias and optional skip or include directives. The
 * Except method removes the field by name. Both return this builder type, so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class CreateCategoryMutationResponseQueryBuilder : GraphQlQueryBuilder<CreateCategoryMutationResponseQueryBuilder>
    {
        protected override string TypeName => "CreateCategoryMutationResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "IsDone" },
            new GraphQlFieldMetadata { Name = "NewCategoryId" },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public CreateCategoryMutationResponseQueryBuilder WithIsDone(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("IsDone", alias, new GraphQlDirective[]{skip, include});

        public CreateCategoryMutationResponseQueryBuilder ExceptIsDone()
        {
            return this.ExceptField("IsDone");
        }

        /// <summary>
        /// Like WithIsDone, this takes no nested builder, because the metadata lists NewCategoryId
        /// without IsComplex or a builder type.
        /// </summary>
        public CreateCategoryMutationResponseQueryBuilder WithNewCategoryId(string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithScalarField("NewCategoryId", alias, new GraphQlDirective[]{skip, include});

        public CreateCategoryMutationResponseQueryBuilder ExceptNewCategoryId()
        {
            return this.ExceptField("NewCategoryId");
        }
    }
}
