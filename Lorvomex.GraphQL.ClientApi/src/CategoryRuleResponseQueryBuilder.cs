/*
 * Builds the field selection for the CategoryRuleResponse type by wrapping the inherited
 * GraphQlQueryBuilder operations in one typed method pair per field. Each With method forwards a
 * field name, an optional alias and a skip/include directive pair to WithScalarField, and each
 * Except method forwards only the name to ExceptField. Both kinds return
 * CategoryRuleResponseQueryBuilder, so calls can be chained. AllFields exposes the static list of
 * the ten field names, and TypeName supplies the schema type name to the base. All ten fields are
 * scalar, so no method here takes a nested builder.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class passes itself as the generic argument of GraphQlQueryBuilder, so the inherited
    /// calls below come back typed as CategoryRuleResponseQueryBuilder rather than as a base type.
    /// </summary>
    public class CategoryRuleResponseQueryBuilder : GraphQlQueryBuilder<CategoryRuleResponseQueryBuilder>
    {
        protected override string TypeName => "CategoryRuleResponse";
        /// <summary>
        /// Returns the same static array to every instance on every call; through IReadOnlyList the
        /// caller has no member to add, remove or replace entries.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Each entry sets only Name and leaves its other metadata at defaults. Each Name is the
        /// same literal used by one With/Except pair below, so a rename has to change the entry and
        /// both methods.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "PositionName" },
            new GraphQlFieldMetadata { Name = "PreviousCategoryName" },
            new GraphQlFieldMetadata { Name = "CurrentCategoryName" },
            new GraphQlFieldMetadata { Name = "IsActive" },
            new GraphQlFieldMetadata { Name = "UserId" },
            new GraphQlFieldMetadata { Name = "UserFirstName" },
            new GraphQlFieldMetadata { Name = "UserLastName" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "InvoiceTypeGroup" }
        };

        public CategoryRuleResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, and keeps
            // null slots when the caller passes neither; for example WithId() sends { null, null
            // }.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptId()
        {
            // Takes no alias or directives, since it only names the field to leave out.
            return ExceptField("Id");
        }

        public CategoryRuleResponseQueryBuilder WithPositionName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PositionName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptPositionName()
        {
            return ExceptField("PositionName");
        }

        public CategoryRuleResponseQueryBuilder WithPreviousCategoryName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PreviousCategoryName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptPreviousCategoryName()
        {
            return ExceptField("PreviousCategoryName");
        }

        public CategoryRuleResponseQueryBuilder WithCurrentCategoryName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CurrentCategoryName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptCurrentCategoryName()
        {
            return ExceptField("CurrentCategoryName");
        }

        public CategoryRuleResponseQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // IsActive goes through the same WithScalarField path as the text fields; this class
            // separates fields only into scalar and object, not by value type.
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptIsActive()
        {
            return ExceptField("IsActive");
        }

        public CategoryRuleResponseQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptUserId()
        {
            return ExceptField("UserId");
        }

        public CategoryRuleResponseQueryBuilder WithUserFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserFirstName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptUserFirstName()
        {
            return ExceptField("UserFirstName");
        }

        public CategoryRuleResponseQueryBuilder WithUserLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("UserLastName", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptUserLastName()
        {
            return ExceptField("UserLastName");
        }

        public CategoryRuleResponseQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Passing an alias, e.g. WithModifiedAt("changed"), hands "changed" to WithScalarField
            // alongside the unchanged field name "ModifiedAt".
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public CategoryRuleResponseQueryBuilder WithInvoiceTypeGroup(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // InvoiceTypeGroup is the last of the ten entries and is also selected as a scalar by
            // DecreeResponseQueryBuilder.
            return WithScalarField("InvoiceTypeGroup", alias, new GraphQlDirective[] { skip, include });
        }

        public CategoryRuleResponseQueryBuilder ExceptInvoiceTypeGroup()
        {
            return ExceptField("InvoiceTypeGroup");
        }

    }
}
