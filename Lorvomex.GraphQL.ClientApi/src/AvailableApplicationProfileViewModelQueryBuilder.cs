/*
 * Builds GraphQL selection sets for AvailableApplicationProfileViewModel, which has three scalar
 * fields: Id, Name and Key. Each With method adds one field through WithScalarField with an
 * optional alias and skip/include directives. Each Except method drops it through ExceptField. The
 * static AllFieldMetadata table lists the same three names and is served through AllFields.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        AvailableApplicationProfileViewModelQueryBuilder : GraphQlQueryBuilder<AvailableApplicationProfileViewModelQueryBuilder>
    {
        /// <summary>
        /// This schema type name is all that tells the request apart from
        /// AvailableApplicationViewModel, whose fields are identical.
        /// </summary>
        protected override string TypeName { get { return "AvailableApplicationProfileViewModel"; } }

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        public AvailableApplicationProfileViewModelQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationProfileViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AvailableApplicationProfileViewModelQueryBuilder WithName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationProfileViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Key is selected by its literal name; with an alias such as WithKey("profileKey") the
        /// response carries it under profileKey instead.
        /// </summary>
        public AvailableApplicationProfileViewModelQueryBuilder WithKey(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationProfileViewModelQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }
        /// <summary>
        /// Three scalar entries shared by every instance; they must stay in step with the literals
        /// in the With and Except methods.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="Name"}, new GraphQlFieldMetadata(){ Name="Key"}, 
        };
    }
}
