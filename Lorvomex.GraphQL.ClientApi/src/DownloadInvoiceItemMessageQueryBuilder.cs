/*
 * Builds the selection set for the DownloadInvoiceItemMessage type, whose four fields are all
 * scalars added through WithScalarField and removed through ExceptField. The schema names here are
 * lower-camel, so the C# method names differ in case from the strings sent. For example,
 * WithKSeFNumber adds "kSeFNumber", and ExceptInvoiceBound removes "invoiceBound". The static
 * AllFieldMetadata table uses the same lower-camel strings and is returned by AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DownloadInvoiceItemMessageQueryBuilder : GraphQlQueryBuilder<DownloadInvoiceItemMessageQueryBuilder>
    {
        protected override string TypeName => "DownloadInvoiceItemMessage";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The literal "kSeFNumber" is what reaches the query; the method name's different
        /// capitalisation has no effect on it.
        /// </summary>
        public DownloadInvoiceItemMessageQueryBuilder WithKSeFNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("kSeFNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public DownloadInvoiceItemMessageQueryBuilder ExceptKSeFNumber()
        {
            return ExceptField("kSeFNumber");
        }

        public DownloadInvoiceItemMessageQueryBuilder WithKSeFDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("kSeFDate", alias, new GraphQlDirective[] { skip, include });
        }

        public DownloadInvoiceItemMessageQueryBuilder ExceptKSeFDate()
        {
            return ExceptField("kSeFDate");
        }

        public DownloadInvoiceItemMessageQueryBuilder WithErrorMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("errorMessage", alias, new GraphQlDirective[] { skip, include });
        }

        public DownloadInvoiceItemMessageQueryBuilder ExceptErrorMessage()
        {
            return ExceptField("errorMessage");
        }

        public DownloadInvoiceItemMessageQueryBuilder WithInvoiceBound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceBound", alias, new GraphQlDirective[] { skip, include });
        }

        public DownloadInvoiceItemMessageQueryBuilder ExceptInvoiceBound()
        {
            return ExceptField("invoiceBound");
        }


        public DownloadInvoiceItemMessageQueryBuilder(): base(null, null)
        {
        }

        /// <summary>
        /// Names must match the literals in the With and Except methods character for character,
        /// including the leading lower-case letter. No entry is complex or takes parameters.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "kSeFNumber" }, 
            new GraphQlFieldMetadata { Name = "kSeFDate" }, 
            new GraphQlFieldMetadata { Name = "errorMessage" }, 
            new GraphQlFieldMetadata { Name = "invoiceBound" }, 
        };
    }
}
