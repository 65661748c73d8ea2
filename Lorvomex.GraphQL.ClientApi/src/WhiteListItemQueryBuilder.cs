/*
 * Builds field selections for the GraphQL type WhiteListItem, which has three scalar fields and
 * one object field, whiteListResult. The static field table gives the base class all four names
 * and marks whiteListResult as complex, with WhiteListServiceResultQueryBuilder as its nested
 * builder. Scalar With methods call WithScalarField, while WithWhiteListResult takes a nested
 * builder and calls WithObjectField. Every method returns the builder typed as this class.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    // ReSharper disable All
    #pragma warning disable 162
    #pragma warning disable 219
    #pragma warning disable 414
    #pragma warning disable 168

    public class WhiteListItemQueryBuilder : GraphQlQueryBuilder<WhiteListItemQueryBuilder>
    {
        #region Constructors and Destructors
        /// <summary>
        /// Passes null for both base constructor arguments.
        /// </summary>
        public WhiteListItemQueryBuilder()
            : base(null, null)
        {
            
        }

        #endregion
  
        #region Instance Properties
        protected override string TypeName
        {
            get
            {
                // This must equal the schema type name, including case.
                return "WhiteListItem";
            }
        }

        /// <summary>
        /// whiteListResult is the only complex entry. Its QueryBuilderType must stay the same type
        /// that WithWhiteListResult accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata { Name = "invoiceId" },
            new GraphQlFieldMetadata { Name = "identifier" },
            new GraphQlFieldMetadata { Name = "issuerName" },
            new GraphQlFieldMetadata { IsComplex = true, Name = "whiteListResult", QueryBuilderType = typeof(WhiteListServiceResultQueryBuilder)  }
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        #endregion
        #region Methods

        public WhiteListItemQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal is camelCase "invoiceId". Skip and include go into a two-slot array, and
            // omitted ones are null.
            return WithScalarField("invoiceId", alias, new GraphQlDirective [] { skip, include });
        }

        public WhiteListItemQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("invoiceId");
        }

        public WhiteListItemQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("identifier", alias, new GraphQlDirective [] { skip, include });
        }

        public WhiteListItemQueryBuilder ExceptIdentifier()
        {
            return ExceptField("identifier");
        }

        public WhiteListItemQueryBuilder WithIssuerName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("issuerName", alias, new GraphQlDirective [] { skip, include });
        }

        public WhiteListItemQueryBuilder ExceptIssuerName()
        {
            return ExceptField("issuerName");
        }

        public WhiteListItemQueryBuilder WithWhiteListResult(WhiteListServiceResultQueryBuilder whiteListServiceResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller provides a WhiteListServiceResultQueryBuilder for the sub-selection, and
            // it is handed to WithObjectField with the lowercase "whiteListResult" name. For
            // example, WithWhiteListResult(result, "check") selects that object under the alias
            // "check".
            return WithObjectField("whiteListResult", alias, whiteListServiceResultQueryBuilder, new GraphQlDirective [] { skip, include });
        }

        public WhiteListItemQueryBuilder ExceptWhiteListResult()
        {
            // This uses the same lowercase-initial literal as WithWhiteListResult. No nested
            // builder is needed to exclude the field.
            return ExceptField("whiteListResult");
        }

        #endregion
    }
}
