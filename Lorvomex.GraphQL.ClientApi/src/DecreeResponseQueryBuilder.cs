/*
 * Selects fields of the DecreeResponse type, mixing scalar fields with four object fields that
 * need nested builders. Scalar With methods forward a name, an optional alias and a two-slot
 * skip/include array to WithScalarField. Object With methods also take a child builder from the
 * caller and pass it, with the name, to WithObjectField. Except methods pass only a name to
 * ExceptField, whatever the field kind. AllFields publishes the 22-entry static metadata array, in
 * which each object field is flagged IsComplex and names its builder type.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The self-referencing generic argument makes every inherited call here return
    /// DecreeResponseQueryBuilder, which keeps chained selections typed.
    /// </summary>
    public class DecreeResponseQueryBuilder : GraphQlQueryBuilder<DecreeResponseQueryBuilder>
    {
        /// <summary>
        /// This literal is the only place the class names the schema type it selects from.
        /// </summary>
        protected override string TypeName => "DecreeResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Twenty-two entries, four of which (DecreeLines, DocumentType, Contractor, VatSummaries)
        /// set IsComplex and a QueryBuilderType naming that field's builder class; the other
        /// eighteen set only Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "InvoiceDocumentId" },
            new GraphQlFieldMetadata { Name = "InvoiceNumber" },
            new GraphQlFieldMetadata { Name = "PostingStatus" },
            new GraphQlFieldMetadata { Name = "DecreeLines", IsComplex = true, QueryBuilderType = typeof(DecreeLineResponseQueryBuilder)},
            new GraphQlFieldMetadata { Name = "Gross" },
            new GraphQlFieldMetadata { Name = "Net" },
            new GraphQlFieldMetadata { Name = "Vat" },
            new GraphQlFieldMetadata { Name = "KSeFNumber" },
            new GraphQlFieldMetadata { Name = "KSeFDate" },
            new GraphQlFieldMetadata { Name = "DateOfIssue" },
            new GraphQlFieldMetadata { Name = "OperationDate" },
            new GraphQlFieldMetadata { Name = "PaymentType" },
            new GraphQlFieldMetadata { Name = "PaymentDate" },
            new GraphQlFieldMetadata { Name = "CurrencyCode" },
            new GraphQlFieldMetadata { Name = "InvoiceType" },
            new GraphQlFieldMetadata { Name = "DocumentType", IsComplex = true, QueryBuilderType = typeof(InvoiceDocumentTypeResponseQueryBuilder)},
            new GraphQlFieldMetadata { Name = "FinancialYearId" },
            new GraphQlFieldMetadata { Name = "InvoiceTypeGroup" },
            new GraphQlFieldMetadata { Name = "Contractor", IsComplex = true, QueryBuilderType = typeof(ContractorResponseQueryBuilder)},
            new GraphQlFieldMetadata { Name = "VatSummaries", IsComplex = true, QueryBuilderType = typeof(VatSummaryResponseQueryBuilder)},
            new GraphQlFieldMetadata { Name = "IsAccepted" }
        };

        public DecreeResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Like every scalar With here, builds a new two-element directive array on each call,
            // skip before include, and keeps null slots.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public DecreeResponseQueryBuilder WithInvoiceDocumentId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceDocumentId", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptInvoiceDocumentId()
        {
            return ExceptField("InvoiceDocumentId");
        }

        public DecreeResponseQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptInvoiceNumber()
        {
            return ExceptField("InvoiceNumber");
        }

        public DecreeResponseQueryBuilder WithPostingStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PostingStatus", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptPostingStatus()
        {
            return ExceptField("PostingStatus");
        }

        /// <summary>
        /// Requires a DecreeLineResponseQueryBuilder that the caller has already configured; its
        /// type matches the QueryBuilderType recorded for DecreeLines. The parameter has no
        /// default, so it comes before the optional alias.
        /// </summary>
        public DecreeResponseQueryBuilder WithDecreeLines(DecreeLineResponseQueryBuilder decreeLineResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The argument order differs from WithScalarField: alias first, then the nested
            // builder, then the directives.
            return WithObjectField("DecreeLines", alias, decreeLineResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptDecreeLines()
        {
            // Excluding an object field uses the same ExceptField call as a scalar, so no nested
            // builder is needed to leave it out.
            return ExceptField("DecreeLines");
        }

        /// <summary>
        /// Gross, Net and Vat are three separate scalar selections, and this builder does no
        /// arithmetic between them.
        /// </summary>
        public DecreeResponseQueryBuilder WithGross(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Gross", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptGross()
        {
            return ExceptField("Gross");
        }

        public DecreeResponseQueryBuilder WithNet(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Net", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptNet()
        {
            return ExceptField("Net");
        }

        public DecreeResponseQueryBuilder WithVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Vat", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptVat()
        {
            return ExceptField("Vat");
        }

        /// <summary>
        /// The mixed-case name is passed exactly as written; changing its casing here but not in
        /// AllFieldMetadata would make the two disagree.
        /// </summary>
        public DecreeResponseQueryBuilder WithKSeFNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFNumber", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptKSeFNumber()
        {
            return ExceptField("KSeFNumber");
        }

        public DecreeResponseQueryBuilder WithKSeFDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KSeFDate", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptKSeFDate()
        {
            return ExceptField("KSeFDate");
        }

        /// <summary>
        /// DateOfIssue, OperationDate and PaymentDate are plain scalars, and this layer applies no
        /// format or conversion to them.
        /// </summary>
        public DecreeResponseQueryBuilder WithDateOfIssue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DateOfIssue", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptDateOfIssue()
        {
            return ExceptField("DateOfIssue");
        }

        public DecreeResponseQueryBuilder WithOperationDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OperationDate", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptOperationDate()
        {
            return ExceptField("OperationDate");
        }

        public DecreeResponseQueryBuilder WithPaymentType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PaymentType", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptPaymentType()
        {
            return ExceptField("PaymentType");
        }

        public DecreeResponseQueryBuilder WithPaymentDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PaymentDate", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptPaymentDate()
        {
            return ExceptField("PaymentDate");
        }

        public DecreeResponseQueryBuilder WithCurrencyCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CurrencyCode", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptCurrencyCode()
        {
            return ExceptField("CurrencyCode");
        }

        public DecreeResponseQueryBuilder WithInvoiceType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceType", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptInvoiceType()
        {
            return ExceptField("InvoiceType");
        }

        /// <summary>
        /// Takes an InvoiceDocumentTypeResponseQueryBuilder, the builder for the five-field
        /// InvoiceDocumentTypeResponse type, matching the QueryBuilderType in the DocumentType
        /// entry.
        /// </summary>
        public DecreeResponseQueryBuilder WithDocumentType(InvoiceDocumentTypeResponseQueryBuilder invoiceDocumentTypeResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DocumentType", alias, invoiceDocumentTypeResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptDocumentType()
        {
            return ExceptField("DocumentType");
        }

        public DecreeResponseQueryBuilder WithFinancialYearId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FinancialYearId", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptFinancialYearId()
        {
            return ExceptField("FinancialYearId");
        }

        /// <summary>
        /// InvoiceTypeGroup also appears on CategoryRuleResponse, and both builders select it as a
        /// scalar under the same name.
        /// </summary>
        public DecreeResponseQueryBuilder WithInvoiceTypeGroup(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InvoiceTypeGroup", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptInvoiceTypeGroup()
        {
            return ExceptField("InvoiceTypeGroup");
        }

        /// <summary>
        /// Takes a ContractorResponseQueryBuilder and forwards it unchanged to WithObjectField,
        /// together with the alias and directives.
        /// </summary>
        public DecreeResponseQueryBuilder WithContractor(ContractorResponseQueryBuilder contractorResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Contractor", alias, contractorResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptContractor()
        {
            return ExceptField("Contractor");
        }

        /// <summary>
        /// Pairs the plural field name VatSummaries with VatSummaryResponseQueryBuilder, as
        /// recorded in its metadata entry.
        /// </summary>
        public DecreeResponseQueryBuilder WithVatSummaries(VatSummaryResponseQueryBuilder vatSummaryResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("VatSummaries", alias, vatSummaryResponseQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptVatSummaries()
        {
            return ExceptField("VatSummaries");
        }

        public DecreeResponseQueryBuilder WithIsAccepted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // IsAccepted is the final entry. Adding a field means adding its metadata entry and a
            // With/Except pair like this one.
            return WithScalarField("IsAccepted", alias, new GraphQlDirective[] { skip, include });
        }

        public DecreeResponseQueryBuilder ExceptIsAccepted()
        {
            return ExceptField("IsAccepted");
        }

    }
}
