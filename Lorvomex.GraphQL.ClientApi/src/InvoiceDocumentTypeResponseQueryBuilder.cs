/*
 * Selects fields of the InvoiceDocumentTypeResponse type, which DecreeResponseQueryBuilder uses as
 * the nested builder for its DocumentType field. Each of the five scalar fields has a With method
 * forwarding the name, an alias and a skip/include pair to WithScalarField, and an Except method
 * forwarding the name to ExceptField. Every method returns this builder, so a caller can configure
 * it fully before passing it to WithDocumentType.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    public class InvoiceDocumentTypeResponseQueryBuilder : GraphQlQueryBuilder<InvoiceDocumentTypeResponseQueryBuilder>
    {
        protected override string TypeName => "InvoiceDocumentTypeResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Five scalar entries. VatRegistryId and VatRegistryName are separate fields, so selecting
        /// one does not bring in the other.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "VatRegistryId" },
            new GraphQlFieldMetadata { Name = "VatRegistryName" },
            new GraphQlFieldMetadata { Name = "Symbol" }
        };

        public InvoiceDocumentTypeResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDocumentTypeResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public InvoiceDocumentTypeResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDocumentTypeResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public InvoiceDocumentTypeResponseQueryBuilder WithVatRegistryId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("VatRegistryId", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDocumentTypeResponseQueryBuilder ExceptVatRegistryId()
        {
            return ExceptField("VatRegistryId");
        }

        public InvoiceDocumentTypeResponseQueryBuilder WithVatRegistryName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("VatRegistryName", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDocumentTypeResponseQueryBuilder ExceptVatRegistryName()
        {
            return ExceptField("VatRegistryName");
        }

        /// <summary>
        /// Symbol closes the list; like the rest it goes out with whatever alias the caller gives,
        /// e.g. WithSymbol("code") passes "code" with "Symbol".
        /// </summary>
        public InvoiceDocumentTypeResponseQueryBuilder WithSymbol(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Symbol", alias, new GraphQlDirective[] { skip, include });
        }

        public InvoiceDocumentTypeResponseQueryBuilder ExceptSymbol()
        {
            return ExceptField("Symbol");
        }

    }
}
