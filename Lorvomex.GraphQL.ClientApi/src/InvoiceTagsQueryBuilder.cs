/*
 * Builds a GraphQL selection for the InvoiceTags type through chained calls on one builder. TagId,
 * InvoiceId, CompanyId, Id and the audit fields are scalars added with WithScalarField. Invoice is
 * the one object field and goes through WithObjectField with an InvoiceQueryBuilder that describes
 * its nested selection. Every With method forwards an optional alias and a fixed two-slot
 * skip/include directive array, and every Except method removes one field by its name. The static
 * metadata array repeats those nine names and is returned as AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceTagsQueryBuilder : GraphQlQueryBuilder<InvoiceTagsQueryBuilder>
    {
        protected override string TypeName => "InvoiceTags";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// With no arguments this passes TagId, a null alias and the two default directive values;
        /// passing an alias such as "tag" changes only the second argument.
        /// </summary>
        public InvoiceTagsQueryBuilder WithTagId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("TagId", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptTagId()
        {
            return ExceptField("TagId");
        }

        public InvoiceTagsQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("InvoiceId", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("InvoiceId");
        }

        public InvoiceTagsQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        /// <summary>
        /// Invoice and InvoiceId are separate entries: InvoiceId is added as a scalar, while this
        /// method hands a nested InvoiceQueryBuilder to WithObjectField so the fields chosen on it
        /// form the sub-selection.
        /// </summary>
        public InvoiceTagsQueryBuilder WithInvoice(InvoiceQueryBuilder invoiceQueryBuilder, string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithObjectField("Invoice", alias, invoiceQueryBuilder, new GraphQlDirective[] {skip, include});
        }

        /// <summary>
        /// Excluding Invoice takes only its name and does not touch InvoiceId.
        /// </summary>
        public InvoiceTagsQueryBuilder ExceptInvoice()
        {
            return ExceptField("Invoice");
        }

        public InvoiceTagsQueryBuilder WithId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public InvoiceTagsQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public InvoiceTagsQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public InvoiceTagsQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public InvoiceTagsQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public InvoiceTagsQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Invoice is the only complex entry and names InvoiceQueryBuilder, the same type
        /// WithInvoice accepts; the other eight are plain scalars. The method strings and these
        /// names must match, so renaming a field means editing both places.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "TagId" },
            new GraphQlFieldMetadata { Name = "InvoiceId" },
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "Invoice", IsComplex = true, QueryBuilderType = typeof(InvoiceQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };
    }
}
