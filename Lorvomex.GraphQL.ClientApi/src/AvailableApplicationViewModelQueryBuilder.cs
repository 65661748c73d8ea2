/*
 * Builds GraphQL selection sets for AvailableApplicationViewModel, a type with three scalar
 * fields: Id, Name and Key. Each With method adds a field through WithScalarField with an optional
 * alias and skip/include directives. Each Except method drops it through ExceptField. Both return
 * a builder of this type for chaining, and AllFieldMetadata lists the same three names.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        AvailableApplicationViewModelQueryBuilder : GraphQlQueryBuilder<AvailableApplicationViewModelQueryBuilder>
    {
        /// <summary>
        /// This schema type name separates the request from AvailableApplicationProfileViewModel,
        /// whose field list is the same.
        /// </summary>
        protected override string TypeName { get { return "AvailableApplicationViewModel"; } }

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        public AvailableApplicationViewModelQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AvailableApplicationViewModelQueryBuilder WithName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Key follows the same pattern as Id and Name: one literal schema name shared by WithKey,
        /// ExceptKey and the table.
        /// </summary>
        public AvailableApplicationViewModelQueryBuilder WithKey(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Key", alias, new GraphQlDirective[] { skip, include });
        }

        public AvailableApplicationViewModelQueryBuilder ExceptKey()
        {
            return ExceptField("Key");
        }
        /// <summary>
        /// Static and shared across instances; every entry is scalar, so no nested builder type is
        /// recorded.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="Name"}, new GraphQlFieldMetadata(){ Name="Key"}, 
        };
    }
}
