/*
 * Builds field selections for the GraphQL type ResultItem, which has three scalar fields. Each
 * With method forwards the field name, an optional alias and skip/include directives to
 * WithScalarField; each Except method forwards the name to ExceptField. All return this builder so
 * calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    public class ResultItemQueryBuilder : GraphQlQueryBuilder<ResultItemQueryBuilder>
    {
        
        protected override string TypeName
        {
            get
            {
                return "ResultItem";
            }
        }

    /// <summary>
    /// Same three names as CompanyItemQueryBuilder's table; only TypeName tells the two builders
    /// apart. The array is static and shared.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "CompanyId"
        },
        new GraphQlFieldMetadata {
            Name = "CompanyName"
        },
        new GraphQlFieldMetadata {
            Name = "CompanyIdentifier"
        }};

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Always passes a two-element directive array, nulls included, and null as the last
        /// argument.
        /// </summary>
        public ResultItemQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public ResultItemQueryBuilder ExceptCompanyId()
        {
            return this.ExceptField("CompanyId");
        }

        public ResultItemQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyName", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public ResultItemQueryBuilder ExceptCompanyName()
        {
            return this.ExceptField("CompanyName");
        }

        public ResultItemQueryBuilder WithCompanyIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyIdentifier", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public ResultItemQueryBuilder ExceptCompanyIdentifier()
        {
            return this.ExceptField("CompanyIdentifier");
        }

        /// <summary>
        /// Passes two nulls to the base constructor and sets nothing else.
        /// </summary>
        public ResultItemQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
