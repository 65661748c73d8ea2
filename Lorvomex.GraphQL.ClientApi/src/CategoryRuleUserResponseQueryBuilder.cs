/*
 * Selects fields of the CategoryRuleUserResponse type, whose three user fields also appear in
 * CategoryRuleResponse. With methods route a name, an alias and two directive slots to
 * WithScalarField, and Except methods route only a name to ExceptField. Both return this builder
 * type for chaining, and AllFields hands out the shared static metadata array.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    public class CategoryRuleUserResponseQueryBuilder : GraphQlQueryBuilder<CategoryRuleUserResponseQueryBuilder>
    {
        protected override string TypeName => "CategoryRuleUserResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Static, so every instance shares these three entries, and AllFields reports them in this
        /// order.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "UserId" },
            new GraphQlFieldMetadata { Name = "UserFirstName" },
            new GraphQlFieldMetadata { Name = "UserLastName" }
        };

        public CategoryRuleUserResponseQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleUserResponseQueryBuilder ExceptUserId()
        {
            return ExceptField("UserId");
        }

        public CategoryRuleUserResponseQueryBuilder WithUserFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserFirstName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleUserResponseQueryBuilder ExceptUserFirstName()
        {
            return ExceptField("UserFirstName");
        }

        public CategoryRuleUserResponseQueryBuilder WithUserLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Uses the same two-slot directive array as the other With methods: skip at index 0,
            // include at index 1.
            return WithScalarField("UserLastName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleUserResponseQueryBuilder ExceptUserLastName()
        {
            return ExceptField("UserLastName");
        }

    }
}
