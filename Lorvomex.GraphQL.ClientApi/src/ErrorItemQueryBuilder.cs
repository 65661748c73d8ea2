/*
 * Builds a GraphQL selection for the ErrorItem type, whose three scalar fields are InvoiceId,
 * InvoiceNumber and ErrorMessage. The With methods hand the field name, an optional alias and the
 * skip and include directives to WithScalarField. The Except methods hand just the name to
 * ExceptField. Each returns the builder type for chaining, and the static metadata array exposed
 * through AllFields names the same three fields.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ErrorItemQueryBuilder : GraphQlQueryBuilder<ErrorItemQueryBuilder>
    {
        protected override string TypeName => "ErrorItem";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// All three entries are scalar, and their string names must stay identical to the literals
        /// used by the methods below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "InvoiceNumber" },
            new GraphQlFieldMetadata { Name = "ErrorMessage" },
        };

        public ErrorItemQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The alias and both directives are optional and are forwarded unchanged, nulls
            // included.
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
        }

        public ErrorItemQueryBuilder ExceptInvoiceId()
        {
            // Takes no alias or directives, because ExceptField receives only the field name.
            return ExceptField("InvoiceId");
        }

        public ErrorItemQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public ErrorItemQueryBuilder ExceptInvoiceNumber()
        {
            return ExceptField("InvoiceNumber");
        }

        public ErrorItemQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public ErrorItemQueryBuilder ExceptErrorMessage()
        {
            return ExceptField("ErrorMessage");
        }


        public ErrorItemQueryBuilder() : base()
        {
        }
    }
}
