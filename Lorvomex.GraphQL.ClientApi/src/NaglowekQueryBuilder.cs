using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    #nullable enable
    /// <summary>
    /// Builder for the "Naglowek" type, the invoice header. Its DataDostawy field belongs to this
    /// type and is independent of the field with the same name on Wiersz.
    /// </summary>
    public class NaglowekQueryBuilder : GraphQlQueryBuilder<NaglowekQueryBuilder>
    {
        /// <summary>
        /// The type of the invoice.
        /// </summary>
        public NaglowekQueryBuilder WithRodzajFaktury(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // skip and include are always sent as a two-slot array, with null for an absent
            // directive.
            return WithScalarField("RodzajFaktury", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The type of the invoice.
        /// </summary>
        public NaglowekQueryBuilder ExceptRodzajFaktury()
        {
             return ExceptField("RodzajFaktury");
        }

        /// <summary>
        /// The issue date of the invoice.
        /// </summary>
        public NaglowekQueryBuilder WithDataWystawienia(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("DataWystawienia", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The issue date of the invoice.
        /// </summary>
        public NaglowekQueryBuilder ExceptDataWystawienia()
        {
             return ExceptField("DataWystawienia");
        }

        /// <summary>
        /// The invoice delivery date.
        /// </summary>
        public NaglowekQueryBuilder WithDataDostawy(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // This is the header-level delivery date. Rows carry their own DataDostawy through
            // WierszQueryBuilder.
            return WithScalarField("DataDostawy", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The invoice delivery date.
        /// </summary>
        public NaglowekQueryBuilder ExceptDataDostawy()
        {
             return ExceptField("DataDostawy");
        }

        /// <summary>
        /// The currency of the invoice (ISO 4217).
        /// </summary>
        public NaglowekQueryBuilder WithKodWaluty(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("KodWaluty", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The currency of the invoice (ISO 4217).
        /// </summary>
        public NaglowekQueryBuilder ExceptKodWaluty()
        {
             return ExceptField("KodWaluty");
        }

        /// <summary>
        /// The place of issue of the invoice.
        /// </summary>
        public NaglowekQueryBuilder WithMiejsceWystaw(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("MiejsceWystaw", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The place of issue of the invoice.
        /// </summary>
        public NaglowekQueryBuilder ExceptMiejsceWystaw()
        {
             return ExceptField("MiejsceWystaw");
        }

        /// <summary>
        /// The number of the invoice (may only contain characters 0-9, A-Z, a-z, and any of the following: '!', '#', '$', '%', '&amp;', ''', '*', '+', '-', '.', '^', '_', '`', '{', '|', '}', '~', '/', '\', '(', ')', '[', ']', '&lt;', '&gt;').
        /// </summary>
        public NaglowekQueryBuilder WithNumer(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The character rules in the summary describe the invoice number data. The builder
            // does not validate them.
            return WithScalarField("Numer", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The number of the invoice (may only contain characters 0-9, A-Z, a-z, and any of the following: '!', '#', '$', '%', '&amp;', ''', '*', '+', '-', '.', '^', '_', '`', '{', '|', '}', '~', '/', '\', '(', ')', '[', ']', '&lt;', '&gt;').
        /// </summary>
        public NaglowekQueryBuilder ExceptNumer()
        {
             return ExceptField("Numer");
        }

        /// <summary>
        /// WZ Unique Number (if applicable).
        /// </summary>
        public NaglowekQueryBuilder WithWz(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is "WZ".
            return WithScalarField("WZ", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// WZ Unique Number (if applicable).
        /// </summary>
        public NaglowekQueryBuilder ExceptWz()
        {
             return ExceptField("WZ");
        }

        /// <summary>
        /// The total amount in the invoice currency.
        /// </summary>
        public NaglowekQueryBuilder WithKwotaBrutto(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("KwotaBrutto", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The total amount in the invoice currency.
        /// </summary>
        public NaglowekQueryBuilder ExceptKwotaBrutto()
        {
             return ExceptField("KwotaBrutto");
        }

        /// <summary>
        /// A settlement number.
        /// Number of the invoice in which the transaction was first documented in tax books or tax recognised income or costs. If the number is not known or the transaction has not been included in tax books or in recognised income or costs, this reference should not be added. Also, the settlement no. does not have to be added if a and invoice has been paid in full before the tax arose. If the number is included more than once, its value has to be the same.
        /// </summary>
        public NaglowekQueryBuilder WithFp(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is "FP". The rules in the summary concern the data, and selecting
            // the field does not check them.
            return WithScalarField("FP", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// A settlement number.
        /// Number of the invoice in which the transaction was first documented in tax books or tax recognised income or costs. If the number is not known or the transaction has not been included in tax books or in recognised income or costs, this reference should not be added. Also, the settlement no. does not have to be added if a and invoice has been paid in full before the tax arose. If the number is included more than once, its value has to be the same.
        /// </summary>
        public NaglowekQueryBuilder ExceptFp()
        {
             return ExceptField("FP");
        }

        /// <summary>
        /// Indicate if the data in this invoice together with data from other invoices relating to this transaction is defined as an invoice related to the provision of services of intermediaries.
        /// </summary>
        public NaglowekQueryBuilder WithTp(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is "TP".
            return WithScalarField("TP", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Indicate if the data in this invoice together with data from other invoices relating to this transaction is defined as an invoice related to the provision of services of intermediaries.
        /// </summary>
        public NaglowekQueryBuilder ExceptTp()
        {
             return ExceptField("TP");
        }

        /// <summary>
        /// Additional description.
        /// </summary>
        public NaglowekQueryBuilder WithDodatkowyOpis(
            KeyValuePairOfStringAndStringQueryBuilder? keyValuePairOfStringAndStringQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The additional description is a list of key/value pairs. Its subfields are chosen
            // through KeyValuePairOfStringAndStringQueryBuilder, which matches the metadata entry.
            return WithObjectField("DodatkowyOpis", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Additional description.
        /// </summary>
        public NaglowekQueryBuilder ExceptDodatkowyOpis()
        {
             return ExceptField("DodatkowyOpis");
        }

        /// <summary>
        /// The number of the advance invoice.
        /// </summary>
        public NaglowekQueryBuilder WithNrFaZaliczkowej(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("NrFaZaliczkowej", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The number of the advance invoice.
        /// </summary>
        public NaglowekQueryBuilder ExceptNrFaZaliczkowej()
        {
             return ExceptField("NrFaZaliczkowej");
        }
        
        /// <summary>
        /// This must equal the server-side type name "Naglowek".
        /// </summary>
        protected override string TypeName { get; } = "Naglowek";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    
        /// <summary>
        /// Both base arguments are null, which allows generic construction when walking field
        /// metadata.
        /// </summary>
        public NaglowekQueryBuilder() : base(null, null) // Used by FieldsMetadata.
        {
        }

        /// <summary>
        /// Lists the header fields in schema order. DodatkowyOpis is the only entry that names a
        /// sub-builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata
            {
                Name = "RodzajFaktury",
            },
            new GraphQlFieldMetadata
            {
                Name = "DataWystawienia",
            },
            new GraphQlFieldMetadata
            {
                Name = "DataDostawy",
            },
            new GraphQlFieldMetadata
            {
                Name = "KodWaluty",
            },
            new GraphQlFieldMetadata
            {
                Name = "MiejsceWystaw",
            },
            new GraphQlFieldMetadata
            {
                Name = "Numer",
            },
            new GraphQlFieldMetadata
            {
                Name = "WZ",
                IsComplex = true,
            },
            new GraphQlFieldMetadata
            {
                Name = "KwotaBrutto",
            },
            new GraphQlFieldMetadata
            {
                Name = "FP",
            },
            new GraphQlFieldMetadata
            {
                Name = "TP",
            },
            new GraphQlFieldMetadata
            {
                Name = "DodatkowyOpis",
                IsComplex = true,
                QueryBuilderType = typeof(KeyValuePairOfStringAndStringQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "NrFaZaliczkowej",
                IsComplex = true,
            },
        };
    }
}
