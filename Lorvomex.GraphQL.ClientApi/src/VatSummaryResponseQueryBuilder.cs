namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for the GraphQL type VatSummaryResponse. The generic argument is
    /// the class itself, so chained calls keep returning VatSummaryResponseQueryBuilder.
    /// </summary>
    public class VatSummaryResponseQueryBuilder : GraphQlQueryBuilder<VatSummaryResponseQueryBuilder>
    {
        /// <summary>
        /// Gets the type name of the underlying GraphQL complex type
        /// </summary>
        protected override string TypeName => "VatSummaryResponse";

        /// <summary>
        /// Each Name must equal the literal used by the matching With and Except methods. Complex
        /// entries are flagged with IsComplex.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "Vat" },
            new GraphQlFieldMetadata { Name = "Gross" },
            new GraphQlFieldMetadata { Name = "Net" },
            new GraphQlFieldMetadata { Name = "GTUItems", IsComplex = true },
            new GraphQlFieldMetadata { Name = "TaxRate" },
            new GraphQlFieldMetadata { Name = "VatRegisterId" },
            new GraphQlFieldMetadata { Name = "VatRegisterName" }
        };

        /// <summary>
        /// Gets all available fields for the underlying type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds the Id field. The Identifier of the VAT register
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The two directive slots are always passed in the order skip then include, and an
            // omitted one stays null. With skip(if: true) the field is dropped whatever include
            // says.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Id field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        /// <summary>
        /// Adds the Vat field. The VAT amount entered on the VAT register &lt;br/&gt;Output: Amounts&lt;br/&gt;Input: Amounts &lt;br/&gt; The VAT amount set by the user in Lorvomex eDokumenty
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Vat, Gross and Net are independent fields, and selecting one does not bring the
            // others. Code that compares them, for example Gross against Net plus Vat, must select
            // all three.
            return WithScalarField("Vat", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Vat field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptVat()
        {
            return ExceptField("Vat");
        }
        /// <summary>
        /// Adds the Gross field. The gross amount entered on the VAT registry &lt;br/&gt;Output: Amounts&lt;br/&gt;Input: Amounts &lt;br/&gt; The Gross amount set by the user in Lorvomex eDokumenty
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithGross(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias renames the response key. For example, WithGross("grossAmount") returns the
            // value under grossAmount instead of Gross.
            return WithScalarField("Gross", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Gross field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptGross()
        {
            return ExceptField("Gross");
        }
        /// <summary>
        /// Adds the Net field. The net amount entered on the VAT registry &lt;br/&gt;Output: Amounts&lt;br/&gt;Input: Amounts &lt;br/&gt; The net amount set by the user in Lorvomex eDokumenty
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithNet(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Net", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the Net field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptNet()
        {
            return ExceptField("Net");
        }
        /// <summary>
        /// Adds the GTUItems field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithGtuItems(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("GTUItems", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the GTUItems field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptGtuItems()
        {
            return ExceptField("GTUItems");
        }
        /// <summary>
        /// Adds the TaxRate field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithTaxRate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TaxRate is a scalar field, so it takes no nested builder, only an optional alias and
            // directives.
            return WithScalarField("TaxRate", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the TaxRate field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptTaxRate()
        {
            return ExceptField("TaxRate");
        }
        /// <summary>
        /// Adds the VatRegisterId field. The Identifier of the VAT register
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithVatRegisterId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // VatRegisterId and VatRegisterName are separate fields, and each must be selected on
            // its own to appear in the result.
            return WithScalarField("VatRegisterId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the VatRegisterId field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptVatRegisterId()
        {
            return ExceptField("VatRegisterId");
        }
        /// <summary>
        /// Adds the VatRegisterName field.
        /// </summary>
        /// <param name="alias">Optional alias for this field</param>
        /// <param name="skip">Optional skip directive</param>
        /// <param name="include">Optional include directive</param>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder WithVatRegisterName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("VatRegisterName", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Excludes the VatRegisterName field from the generated query
        /// </summary>
        /// <returns>The current builder instance for method chaining</returns>
        public VatSummaryResponseQueryBuilder ExceptVatRegisterName()
        {
            // Exclusion needs only the exact field name. Alias and directives given to
            // WithVatRegisterName play no part in removing it.
            return ExceptField("VatRegisterName");
        }
        /// <summary>
        /// Creates a new query builder to fetch all available fields of VatSummaryResponse
        /// </summary>
        public VatSummaryResponseQueryBuilder()
            : base(null, null)
        {
        }
    }
}
