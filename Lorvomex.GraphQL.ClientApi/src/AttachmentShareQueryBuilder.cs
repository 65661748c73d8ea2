/*
 * Builds a GraphQL selection for the AttachmentShare type. Scalar fields are added through
 * WithScalarField, and the Invoice field through WithObjectField together with an
 * InvoiceQueryBuilder that describes the nested selection. Every With method forwards its alias
 * and its skip and include directives to the base builder and returns the concrete builder type,
 * so calls chain. Each Except method drops a field by name. The static metadata array names all
 * eight fields and marks Invoice as complex along with its builder type.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AttachmentShareQueryBuilder : GraphQlQueryBuilder<AttachmentShareQueryBuilder>
    {
        protected override string TypeName => "AttachmentShare";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public AttachmentShareQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("InvoiceId");
        }

        public AttachmentShareQueryBuilder WithShareId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ShareId", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptShareId()
        {
            return ExceptField("ShareId");
        }

        /// <summary>
        /// Unlike the scalar With methods, this one needs a builder from the caller; it goes to
        /// WithObjectField with the name Invoice, so the fields chosen on it describe the Invoice
        /// sub-selection.
        /// </summary>
        public AttachmentShareQueryBuilder WithInvoice(InvoiceQueryBuilder invoiceQueryBuilder, string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithObjectField("Invoice", alias, invoiceQueryBuilder, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptInvoice()
        {
            return ExceptField("Invoice");
        }

        /// <summary>
        /// Id and the four Created/Modified fields after it use the same names and the same pattern
        /// as in the other builders of this namespace.
        /// </summary>
        public AttachmentShareQueryBuilder WithId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AttachmentShareQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public AttachmentShareQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AttachmentShareQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public AttachmentShareQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public AttachmentShareQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Entries are listed in the same order as the With methods. Invoice is the only complex
        /// entry and names InvoiceQueryBuilder, so its nested selection type is known from metadata
        /// alone. The name strings here and in the methods are the same literals, so a rename has
        /// to change both.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "ShareId" },
            new GraphQlFieldMetadata { Name = "Invoice", IsComplex = true, QueryBuilderType = typeof(InvoiceQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };
    }
}
