/*
 * Builds field selections for the GraphQL type CompanyItem, a flat type with three scalar fields.
 * Each field has a With method, which forwards its name, optional alias and skip/include
 * directives to WithScalarField, and an Except method, which forwards the name to ExceptField;
 * both return this builder so calls chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    public class CompanyItemQueryBuilder : GraphQlQueryBuilder<CompanyItemQueryBuilder>
    {
        
        protected override string TypeName
        {
            get
            {
                return "CompanyItem";
            }
        }

    /// <summary>
    /// Three scalar descriptors with no complex entries, shared statically by all instances.
    /// ResultItemQueryBuilder lists the same three names under a different type name.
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
        /// Skip and include are placed in a two-element array, nulls included, before being passed
        /// on; the final argument is null.
        /// </summary>
        public CompanyItemQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CompanyItemQueryBuilder ExceptCompanyId()
        {
            return this.ExceptField("CompanyId");
        }

        public CompanyItemQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyName", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CompanyItemQueryBuilder ExceptCompanyName()
        {
            return this.ExceptField("CompanyName");
        }

        public CompanyItemQueryBuilder WithCompanyIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CompanyIdentifier", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CompanyItemQueryBuilder ExceptCompanyIdentifier()
        {
            return this.ExceptField("CompanyIdentifier");
        }

        /// <summary>
        /// Passes two nulls to the base constructor; the static field table needs no setup here.
        /// </summary>
        public CompanyItemQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
