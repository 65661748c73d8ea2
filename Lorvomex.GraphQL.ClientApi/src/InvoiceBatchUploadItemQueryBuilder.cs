/*
 * Describes the InvoiceBatchUploadItem GraphQL type to GraphQlQueryBuilder with With/Except pairs
 * for its 5 fields. Every field is selected through WithScalarField, including Errors, which the
 * metadata flags complex without a QueryBuilderType, so no method in this class takes a nested
 * builder. Each Except method passes the same literal name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for InvoiceBatchUploadItem GraphQL type
    /// </summary>
    public class InvoiceBatchUploadItemQueryBuilder: GraphQlQueryBuilder<InvoiceBatchUploadItemQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on InvoiceBatchUploadItem
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "InvoiceId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "FileName", IsComplex = false },
            new GraphQlFieldMetadata { Name = "SentToKSeF", IsComplex = false },
            new GraphQlFieldMetadata { Name = "DuplicateInvoiceId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Errors", IsComplex = true }
        };

        /// <summary>
        /// Literal GraphQL type name for the base class.
        /// </summary>
        protected override string TypeName => "InvoiceBatchUploadItem";

        /// <summary>
        /// Static 5-entry table shared by all instances.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: InvoiceId
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithInvoiceId("id") forwards "InvoiceId", alias "id", directives {null, null} and a
            // final null.
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: InvoiceId
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("InvoiceId");
        }

        /// <summary>
        /// Field: FileName
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FileName", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: FileName
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder ExceptFileName()
        {
            return ExceptField("FileName");
        }

        /// <summary>
        /// Field: SentToKSeF
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder WithSentToKSeF(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The literal keeps the mixed casing "SentToKSeF"; the method name matches it, and the
            // string must stay identical in ExceptSentToKSeF and the metadata.
            return WithScalarField("SentToKSeF", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: SentToKSeF
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder ExceptSentToKSeF()
        {
            return ExceptField("SentToKSeF");
        }

        /// <summary>
        /// Field: DuplicateInvoiceId
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder WithDuplicateInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // DuplicateInvoiceId is a scalar separate from InvoiceId, so both can be requested in
            // the same selection.
            return WithScalarField("DuplicateInvoiceId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: DuplicateInvoiceId
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder ExceptDuplicateInvoiceId()
        {
            return ExceptField("DuplicateInvoiceId");
        }

        /// <summary>
        /// Field: Errors
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder WithErrors(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Errors is selected by its field name with no nested builder, consistent with its
            // missing QueryBuilderType in the metadata.
            return WithScalarField("Errors", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Errors
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder ExceptErrors()
        {
            // Only the name is passed to ExceptField.
            return ExceptField("Errors");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public InvoiceBatchUploadItemQueryBuilder() : base(null, null) { }
    }
}
