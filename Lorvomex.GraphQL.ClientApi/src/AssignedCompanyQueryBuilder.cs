/*
 * Builds a GraphQL selection for the AssignedCompany type through chained calls. Each With method
 * asks the base builder to add one scalar field, with an optional alias and optional skip and
 * include directives. Each Except method asks the base builder to drop that field by name. The
 * static metadata array lists the same three names, and AllFields hands it back.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AssignedCompanyQueryBuilder : GraphQlQueryBuilder<AssignedCompanyQueryBuilder>
    {
        protected override string TypeName => "AssignedCompany";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The directive array always holds two slots, skip then include; an argument left out is
        /// passed as its type's default value rather than omitted.
        /// </summary>
        public AssignedCompanyQueryBuilder WithId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] {skip, include});
        }

        public AssignedCompanyQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AssignedCompanyQueryBuilder WithAuthorizedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("AuthorizedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public AssignedCompanyQueryBuilder ExceptAuthorizedBy()
        {
            return ExceptField("AuthorizedBy");
        }

        public AssignedCompanyQueryBuilder WithAuthorizedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("AuthorizedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public AssignedCompanyQueryBuilder ExceptAuthorizedAt()
        {
            return ExceptField("AuthorizedAt");
        }

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "AuthorizedBy" },
            new GraphQlFieldMetadata { Name = "AuthorizedAt" },
        };
    }
}
