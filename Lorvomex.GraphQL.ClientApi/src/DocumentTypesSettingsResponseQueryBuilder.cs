/*
 * Selects the two scalar fields of DocumentTypesSettingsResponse, SettingType and
 * InvoiceDocumentTypeId, with one chaining With/Except pair per field that forwards to the
 * inherited WithScalarField and ExceptField.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    public class DocumentTypesSettingsResponseQueryBuilder : GraphQlQueryBuilder<DocumentTypesSettingsResponseQueryBuilder>
    {
        protected override string TypeName => "DocumentTypesSettingsResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Both entries are scalar, so InvoiceDocumentTypeId is selected as a plain value, not
        /// through InvoiceDocumentTypeResponseQueryBuilder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "SettingType" },
            new GraphQlFieldMetadata { Name = "InvoiceDocumentTypeId" }
        };

        public DocumentTypesSettingsResponseQueryBuilder WithSettingType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SettingType", alias, new GraphQlDirective[] { skip, include });
        }

        public DocumentTypesSettingsResponseQueryBuilder ExceptSettingType()
        {
            return ExceptField("SettingType");
        }

        public DocumentTypesSettingsResponseQueryBuilder WithInvoiceDocumentTypeId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Alias and directives default to null, so WithInvoiceDocumentTypeId() sends the name
            // with an array of two nulls.
            return WithScalarField("InvoiceDocumentTypeId", alias, new GraphQlDirective[] { skip, include });
        }

        public DocumentTypesSettingsResponseQueryBuilder ExceptInvoiceDocumentTypeId()
        {
            return ExceptField("InvoiceDocumentTypeId");
        }

    }
}
