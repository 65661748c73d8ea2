/*
 * Selects fields of the InvoiceTagsErrorItem type, which has two scalar fields, through chained
 * With and Except calls. These delegate to the inherited WithScalarField and ExceptField and
 * return this builder. AllFields exposes a static table listing the same two names.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceTagsErrorItemQueryBuilder : GraphQlQueryBuilder<InvoiceTagsErrorItemQueryBuilder>
    {
        protected override string TypeName => "InvoiceTagsErrorItem";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public InvoiceTagsErrorItemQueryBuilder WithInvoiceId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // For example, WithInvoiceId("id") passes "InvoiceId", "id" and a two-slot directive
            // array with the default skip and include values.
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTagsErrorItemQueryBuilder ExceptInvoiceId() => ExceptField("InvoiceId");

        public InvoiceTagsErrorItemQueryBuilder WithErrorMessage(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            return WithScalarField("ErrorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTagsErrorItemQueryBuilder ExceptErrorMessage() => ExceptField("ErrorMessage");
        
        public InvoiceTagsErrorItemQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Neither entry sets IsComplex, which matches the scalar calls above.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "ErrorMessage" },
        };
    }
}
