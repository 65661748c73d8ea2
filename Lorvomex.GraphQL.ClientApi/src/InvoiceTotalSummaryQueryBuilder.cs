/*
 * Builds a GraphQL selection for the InvoiceTotalSummary type, whose four scalar fields are
 * Currency, NetValueSum, GrossValueSum and VatValueSum. Every With method passes the field name,
 * an optional alias and a two-element array holding the skip and include directives to
 * WithScalarField. Every Except method passes only the name to ExceptField. All of them return the
 * builder type, so a selection can be built in one chained expression, and the static metadata
 * array exposed through AllFields lists the same four names.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceTotalSummaryQueryBuilder : GraphQlQueryBuilder<InvoiceTotalSummaryQueryBuilder>
    {
        protected override string TypeName => "InvoiceTotalSummary";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The array holds four scalar entries and no complex ones, so none of these fields takes a
        /// nested builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Currency" },
            new GraphQlFieldMetadata { Name = "NetValueSum" },
            new GraphQlFieldMetadata { Name = "GrossValueSum" },
            new GraphQlFieldMetadata { Name = "VatValueSum" },
        };

        public InvoiceTotalSummaryQueryBuilder WithCurrency(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, whether or
            // not either is supplied.
            return WithScalarField("Currency", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTotalSummaryQueryBuilder ExceptCurrency()
        {
            // Only the field name is passed, since ExceptField takes neither alias nor directives.
            return ExceptField("Currency");
        }

        public InvoiceTotalSummaryQueryBuilder WithNetValueSum(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NetValueSum", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTotalSummaryQueryBuilder ExceptNetValueSum()
        {
            return ExceptField("NetValueSum");
        }

        public InvoiceTotalSummaryQueryBuilder WithGrossValueSum(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("GrossValueSum", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTotalSummaryQueryBuilder ExceptGrossValueSum()
        {
            return ExceptField("GrossValueSum");
        }

        public InvoiceTotalSummaryQueryBuilder WithVatValueSum(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This method follows the same pattern as the other sum fields, differing only in the
            // field name string passed to the base.
            return WithScalarField("VatValueSum", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceTotalSummaryQueryBuilder ExceptVatValueSum()
        {
            return ExceptField("VatValueSum");
        }


        public InvoiceTotalSummaryQueryBuilder() : base()
        {
        }
    }
}
