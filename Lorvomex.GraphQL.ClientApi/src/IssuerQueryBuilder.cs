/*
 * Builds a GraphQL selection for the Issuer type, with three scalar fields: IssuerName, IssuertNip
 * and InvoiceBound. The With methods forward the field name, an optional alias and the skip and
 * include directives to WithScalarField. The Except methods forward the name alone to ExceptField.
 * Each returns the builder type, so calls chain.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class IssuerQueryBuilder : GraphQlQueryBuilder<IssuerQueryBuilder>
    {
        protected override string TypeName => "Issuer";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The string IssuertNip is spelled identically here and in both of its methods, so
        /// changing the spelling means updating all three places together.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "IssuerName" },
            new GraphQlFieldMetadata { Name = "IssuertNip" },
            new GraphQlFieldMetadata { Name = "InvoiceBound" },
        };

        public IssuerQueryBuilder WithIssuerName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IssuerName", alias, new GraphQlDirective[] { skip, include });
        }

        public IssuerQueryBuilder ExceptIssuerName()
        {
            return ExceptField("IssuerName");
        }

        public IssuerQueryBuilder WithIssuertNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal matches the metadata entry exactly and reaches the base as given.
            return WithScalarField("IssuertNip", alias, new GraphQlDirective[] { skip, include });
        }

        public IssuerQueryBuilder ExceptIssuertNip()
        {
            return ExceptField("IssuertNip");
        }

        public IssuerQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceBound", alias, new GraphQlDirective[] { skip, include });
        }

        public IssuerQueryBuilder ExceptInvoiceBound()
        {
            return ExceptField("InvoiceBound");
        }


        public IssuerQueryBuilder() : base()
        {
        }
    }
}
