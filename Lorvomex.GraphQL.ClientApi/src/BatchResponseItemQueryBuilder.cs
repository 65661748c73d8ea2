/*
 * Selects fields of the BatchResponseItem type through chained calls on a single builder. Six With
 * methods each add one field through the inherited WithScalarField, passing the schema field name,
 * an optional alias and a skip/include directive pair. Six Except methods remove a field by the
 * same name through ExceptField. The static AllFieldMetadata table, returned by AllFields, lists
 * the same six names in the same order and flags only Errors as complex.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// <para>
    /// A query builder for the <c>BatchResponseItem</c> type.
    /// </para>
    /// </summary>
    public class BatchResponseItemQueryBuilder : GraphQlQueryBuilder<BatchResponseItemQueryBuilder>
    {
        /// <summary>
        /// Must match the schema type name exactly; it is the only place in this builder that says
        /// which GraphQL type its fields belong to.
        /// </summary>
        protected override string TypeName => "BatchResponseItem";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// <para>
        /// Id faktury
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithInvoiceId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // For example, WithInvoiceId("id") passes "InvoiceId", "id" and a two-slot directive
            // array holding the default skip and include values to WithScalarField, then returns
            // this same builder for the next call.
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptInvoiceId() => ExceptField("InvoiceId");

        /// <summary>
        /// <para>
        /// Numer faktury
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithInvoiceNumber(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The alias is optional; left at its default, the field is requested under its own
            // name InvoiceNumber.
            return WithScalarField("InvoiceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptInvoiceNumber() => ExceptField("InvoiceNumber");

        /// <summary>
        /// <para>
        /// Docelowy Nip
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithRecipientNip(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The string keeps the schema spelling RecipientNip. Renaming the C# method would not
            // change it, but editing the string would break its match with the metadata entry and
            // with ExceptRecipientNip.
            return WithScalarField("RecipientNip", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptRecipientNip() => ExceptField("RecipientNip");

        /// <summary>
        /// <para>
        /// Data wystawienia faktury
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithInvoicingDate(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Takes no date format or argument, so only the field's presence, alias and directives
            // are controlled here.
            return WithScalarField("InvoicingDate", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptInvoicingDate() => ExceptField("InvoicingDate");

        /// <summary>
        /// <para>
        /// Informuje czy faktura została wysłana do KSeF
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithSentToKSeF(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The schema field is spelled SentToKSeF with this mixed casing. GraphQL names are
            // case-sensitive, so the string must be copied exactly in the With method, the Except
            // method and the metadata entry.
            return WithScalarField("SentToKSeF", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptSentToKSeF() => ExceptField("SentToKSeF");

        /// <summary>
        /// <para>
        /// Informuje o problemach w trakcie generiwania plików oraz wysyłania
        /// </para>
        /// </summary>
        public BatchResponseItemQueryBuilder WithErrors(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Errors is requested through WithScalarField with no nested builder, so the caller
            // cannot choose sub-fields through this method.
            return WithScalarField("Errors", alias, new GraphQlDirective[] { skip, include });
        }

        public BatchResponseItemQueryBuilder ExceptErrors() => ExceptField("Errors");
        
        /// <summary>
        /// Passes null for both base constructor arguments; callers create the builder with new and
        /// then chain calls.
        /// </summary>
        public BatchResponseItemQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Static and shared by all instances. The six names must stay in step with the string
        /// literals in the With and Except methods above, and Errors is the only entry that sets
        /// IsComplex.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "InvoiceNumber" },
            new GraphQlFieldMetadata { Name = "RecipientNip" },
            new GraphQlFieldMetadata { Name = "InvoicingDate" },
            new GraphQlFieldMetadata { Name = "SentToKSeF" },
            new GraphQlFieldMetadata { Name = "Errors", IsComplex = true },
        };
    }
}
