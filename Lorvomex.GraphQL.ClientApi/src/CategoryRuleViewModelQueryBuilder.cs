/*
 * Builds GraphQL selection sets for CategoryRuleViewModel, which mixes scalar fields with two
 * object fields. Scalars go through WithScalarField. PreviousCategory and Category go through
 * WithObjectField with a caller-filled CategoryViewModelQueryBuilder. Every Except method removes
 * a field by name. All calls return a builder of this type so they chain. AllFieldMetadata lists
 * the same eight names and flags the complex ones.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        CategoryRuleViewModelQueryBuilder : GraphQlQueryBuilder<CategoryRuleViewModelQueryBuilder>
    {
        /// <summary>
        /// GraphQL type name that the base class reads; it must match the server schema exactly.
        /// </summary>
        protected override string TypeName { get { return "CategoryRuleViewModel"; } }

        /// <summary>
        /// Serves the shared static table, so every instance sees the same eight entries in
        /// declaration order.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        public CategoryRuleViewModelQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        /// <summary>
        /// Both PreviousCategory and Category use the same nested builder type. One builder selects
        /// subfields for one field, and the caller passes a separate builder to each method to
        /// choose their subfields independently.
        /// </summary>
        public CategoryRuleViewModelQueryBuilder WithPreviousCategory(CategoryViewModelQueryBuilder categoryViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("PreviousCategory", alias, categoryViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptPreviousCategory()
        {
            return ExceptField("PreviousCategory");
        }

        public CategoryRuleViewModelQueryBuilder WithCategory(CategoryViewModelQueryBuilder categoryViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("Category", alias, categoryViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptCategory()
        {
            return ExceptField("Category");
        }

        /// <summary>
        /// PositionNames is selected as a scalar field, with no nested builder, although its table
        /// entry sets IsComplex.
        /// </summary>
        public CategoryRuleViewModelQueryBuilder WithPositionNames(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("PositionNames", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptPositionNames()
        {
            return ExceptField("PositionNames");
        }

        public CategoryRuleViewModelQueryBuilder WithIsActive(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptIsActive()
        {
            return ExceptField("IsActive");
        }

        /// <summary>
        /// A non-null alias renames the field in the response, so WithModifiedAt("changed") returns
        /// the value under changed. The skip and include directives are passed through even when
        /// null.
        /// </summary>
        public CategoryRuleViewModelQueryBuilder WithModifiedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public CategoryRuleViewModelQueryBuilder WithCompanyId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// CompanyId and UserId are plain scalar fields; each With/Except pair shares one literal
        /// name with its table entry.
        /// </summary>
        public CategoryRuleViewModelQueryBuilder WithUserId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleViewModelQueryBuilder ExceptUserId()
        {
            return ExceptField("UserId");
        }
        /// <summary>
        /// Eight entries in method order. PreviousCategory and Category are flagged complex and
        /// name CategoryViewModelQueryBuilder. PositionNames is flagged complex but names no
        /// builder type. The rest carry only a name.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="PreviousCategory", IsComplex = true, QueryBuilderType = typeof(CategoryViewModelQueryBuilder)}, new GraphQlFieldMetadata(){ Name="Category", IsComplex = true, QueryBuilderType = typeof(CategoryViewModelQueryBuilder)}, new GraphQlFieldMetadata(){ Name="PositionNames", IsComplex = true}, new GraphQlFieldMetadata(){ Name="IsActive"}, new GraphQlFieldMetadata(){ Name="ModifiedAt"}, new GraphQlFieldMetadata(){ Name="CompanyId"}, new GraphQlFieldMetadata(){ Name="UserId"}, 
        };
    }
}
