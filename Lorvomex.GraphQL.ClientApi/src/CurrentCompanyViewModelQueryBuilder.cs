/*
 * Builds the selection for a CurrentCompanyViewModel through chained calls. All five fields here
 * are scalars, so every With method calls WithScalarField and none takes a nested builder. Field
 * names are PascalCase, unlike the camelCase names of the collection segment builders, and they
 * are sent exactly as written. Each Except method passes the same literal to ExceptField.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentCompanyViewModelQueryBuilder : GraphQlQueryBuilder<CurrentCompanyViewModelQueryBuilder>
    {
        /// <summary>
        /// None of these entries sets IsComplex or QueryBuilderType, which matches each With method
        /// below using WithScalarField. GraphQL names are case-sensitive, so "Id" and "id" would be
        /// different fields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "Id" }, new GraphQlFieldMetadata { Name = "Name" }, new GraphQlFieldMetadata { Name = "Identifier" }, new GraphQlFieldMetadata { Name = "IdentifierType" }, new GraphQlFieldMetadata { Name = "IsDemo" } };

        protected override string TypeName { get; } = "CurrentCompanyViewModel";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Skip and include fill a two-slot array in that order. WithId() with no arguments sends
        /// "Id", a null alias and { null, null }.
        /// </summary>
        public CurrentCompanyViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Passes the same literal as WithId, so the two stay paired only while both strings match.
        /// </summary>
        public CurrentCompanyViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CurrentCompanyViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentCompanyViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public CurrentCompanyViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentCompanyViewModelQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        public CurrentCompanyViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentCompanyViewModelQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }

        /// <summary>
        /// IsDemo is one of the five scalars and is selected like the others, with an optional
        /// alias and directives.
        /// </summary>
        public CurrentCompanyViewModelQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public CurrentCompanyViewModelQueryBuilder ExceptIsDemo()
        {
            return ExceptField("IsDemo");
        }
    }
}
