using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    #nullable enable
    /// <summary>
    /// Builder for the "Wiersz" type, one invoice row. Each field has a With method that adds it to
    /// the selection and an Except method that removes it. Both return the builder so calls can be
    /// chained. Field names here are passed as literal strings and must match the server schema and
    /// the entries in AllFieldMetadata exactly, including case.
    /// </summary>
    public class WierszQueryBuilder : GraphQlQueryBuilder<WierszQueryBuilder>
    {
        /// <summary>
        /// A numeric identifier of the given row.
        /// </summary>
        public WierszQueryBuilder WithUnikalnyNumer(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The skip and include directives always travel as a two-slot array, even when either
            // or both are null. The alias, when given, only renames the field in the response, so
            // the same field can appear more than once under different aliases.
            return WithScalarField("UnikalnyNumer", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// A numeric identifier of the given row.
        /// </summary>
        public WierszQueryBuilder ExceptUnikalnyNumer()
        {
             // Removes the field by its schema name, not by alias. It must use the same literal as
             // WithUnikalnyNumer or the exclusion will not match.
             return ExceptField("UnikalnyNumer");
        }

        /// <summary>
        /// The delivery date OR the supply completion date.
        /// </summary>
        public WierszQueryBuilder WithDataDostawy(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("DataDostawy", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The delivery date OR the supply completion date.
        /// </summary>
        public WierszQueryBuilder ExceptDataDostawy()
        {
             return ExceptField("DataDostawy");
        }

        /// <summary>
        /// The name of the goods or services.
        /// </summary>
        public WierszQueryBuilder WithNazwa(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("Nazwa", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The name of the goods or services.
        /// </summary>
        public WierszQueryBuilder ExceptNazwa()
        {
             return ExceptField("Nazwa");
        }

        /// <summary>
        /// GTIN of the given product.
        /// </summary>
        public WierszQueryBuilder WithGtin(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is upper-case "GTIN", while the method is WithGtin. Keep the literal
            // as it is when renaming the method.
            return WithScalarField("GTIN", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// GTIN of the given product.
        /// </summary>
        public WierszQueryBuilder ExceptGtin()
        {
             return ExceptField("GTIN");
        }

        /// <summary>
        /// PKWiU of the given product (Polish abbreviation of Polska Klasyfikacja Wyrobów i Usług - Polish Product and Service Classification). Not to be confused with SWW.
        /// </summary>
        public WierszQueryBuilder WithPkwiu(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema spells this "PKWIU", which differs in case from the method name and from
            // the abbreviation in the summary. The literal must stay as the server expects it.
            return WithScalarField("PKWIU", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// PKWiU of the given product (Polish abbreviation of Polska Klasyfikacja Wyrobów i Usług - Polish Product and Service Classification). Not to be confused with SWW.
        /// </summary>
        public WierszQueryBuilder ExceptPkwiu()
        {
             // Must use the same "PKWIU" literal as WithPkwiu.
             return ExceptField("PKWIU");
        }

        /// <summary>
        /// CN of the given product (Combined Nomenclature).
        /// </summary>
        public WierszQueryBuilder WithCn(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("CN", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// CN of the given product (Combined Nomenclature).
        /// </summary>
        public WierszQueryBuilder ExceptCn()
        {
             return ExceptField("CN");
        }

        /// <summary>
        /// PKOB of the given product.
        /// </summary>
        public WierszQueryBuilder WithPkob(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("PKOB", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// PKOB of the given product.
        /// </summary>
        public WierszQueryBuilder ExceptPkob()
        {
             return ExceptField("PKOB");
        }

        /// <summary>
        /// GTU of the given product. This marking refers to specific categories of goods designated for certain sectors, such as: waste, metals, vehicles, vehicle parts, fuels, electronics, plastics, piercing equipment, precious metals, narcotic substances, or substances that can replace them.
        /// </summary>
        public WierszQueryBuilder WithGtu(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("GTU", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// GTU of the given product. This marking refers to specific categories of goods designated for certain sectors, such as: waste, metals, vehicles, vehicle parts, fuels, electronics, plastics, piercing equipment, precious metals, narcotic substances, or substances that can replace them.
        /// </summary>
        public WierszQueryBuilder ExceptGtu()
        {
             return ExceptField("GTU");
        }

        /// <summary>
        /// E.g. movement, additional description, serial number, weight.
        /// </summary>
        public WierszQueryBuilder WithDodatkoweInfo(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("DodatkoweInfo", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// E.g. movement, additional description, serial number, weight.
        /// </summary>
        public WierszQueryBuilder ExceptDodatkoweInfo()
        {
             return ExceptField("DodatkoweInfo");
        }

        /// <summary>
        /// The unit of measure.
        /// </summary>
        public WierszQueryBuilder WithJm(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is "JM". The method suffix is only the C# casing of it.
            return WithScalarField("JM", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The unit of measure.
        /// </summary>
        public WierszQueryBuilder ExceptJm()
        {
             return ExceptField("JM");
        }

        /// <summary>
        /// The quantity of the goods or services delivered (not zero, with obligatory setting of the appropriate precision).
        /// </summary>
        public WierszQueryBuilder WithIlosc(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // This selects the quantity value only. The non-zero and precision rules in the
            // summary apply to the data, not to anything this builder checks.
            return WithScalarField("Ilosc", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The quantity of the goods or services delivered (not zero, with obligatory setting of the appropriate precision).
        /// </summary>
        public WierszQueryBuilder ExceptIlosc()
        {
             return ExceptField("Ilosc");
        }

        /// <summary>
        /// The unit net price of the goods or services.
        /// </summary>
        public WierszQueryBuilder WithCenaNetto(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("CenaNetto", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The unit net price of the goods or services.
        /// </summary>
        public WierszQueryBuilder ExceptCenaNetto()
        {
             return ExceptField("CenaNetto");
        }

        /// <summary>
        /// The unit gross price of the goods or services.
        /// </summary>
        public WierszQueryBuilder WithCenaBrutto(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("CenaBrutto", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The unit gross price of the goods or services.
        /// </summary>
        public WierszQueryBuilder ExceptCenaBrutto()
        {
             return ExceptField("CenaBrutto");
        }

        /// <summary>
        /// The discount amount (if any).
        /// </summary>
        public WierszQueryBuilder WithKwotaOpustu(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("KwotaOpustu", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The discount amount (if any).
        /// </summary>
        public WierszQueryBuilder ExceptKwotaOpustu()
        {
             return ExceptField("KwotaOpustu");
        }

        /// <summary>
        /// The total net value of the goods or services.
        /// </summary>
        public WierszQueryBuilder WithWartoscNetto(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("WartoscNetto", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The total net value of the goods or services.
        /// </summary>
        public WierszQueryBuilder ExceptWartoscNetto()
        {
             return ExceptField("WartoscNetto");
        }

        /// <summary>
        /// The total gross value of the goods or services.
        /// </summary>
        public WierszQueryBuilder WithWartoscBrutto(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("WartoscBrutto", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The total gross value of the goods or services.
        /// </summary>
        public WierszQueryBuilder ExceptWartoscBrutto()
        {
             return ExceptField("WartoscBrutto");
        }

        /// <summary>
        /// The tax rate (in percentage) for the goods or services on the given row.
        /// </summary>
        public WierszQueryBuilder WithStawkaPodatku(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // This selects the rate as the server returns it. No conversion between percent and
            // fraction happens here.
            return WithScalarField("StawkaPodatku", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The tax rate (in percentage) for the goods or services on the given row.
        /// </summary>
        public WierszQueryBuilder ExceptStawkaPodatku()
        {
             return ExceptField("StawkaPodatku");
        }

        /// <summary>
        /// The VAT procedure marking for the given row.
        /// </summary>
        public WierszQueryBuilder WithProceduraVat(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("ProceduraVat", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The VAT procedure marking for the given row.
        /// </summary>
        public WierszQueryBuilder ExceptProceduraVat()
        {
             return ExceptField("ProceduraVat");
        }

        /// <summary>
        /// The excise duty amount.
        /// </summary>
        public WierszQueryBuilder WithKwotaAkcyzy(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("KwotaAkcyzy", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The excise duty amount.
        /// </summary>
        public WierszQueryBuilder ExceptKwotaAkcyzy()
        {
             return ExceptField("KwotaAkcyzy");
        }

        /// <summary>
        /// The exchange rate of the invoice currency.
        /// </summary>
        public WierszQueryBuilder WithKursWaluty(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("KursWaluty", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The exchange rate of the invoice currency.
        /// </summary>
        public WierszQueryBuilder ExceptKursWaluty()
        {
             return ExceptField("KursWaluty");
        }

        /// <summary>
        /// The marking of the procedural rules.
        /// </summary>
        public WierszQueryBuilder WithProcedura(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("Procedura", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The marking of the procedural rules.
        /// </summary>
        public WierszQueryBuilder ExceptProcedura()
        {
             return ExceptField("Procedura");
        }

        /// <summary>
        /// The tax rate of the VAT MOSS regime (only for g/s of the netto price in transactions after 01.07.2021 r.).
        /// </summary>
        public WierszQueryBuilder WithStawkaOss(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema spells this "StawkaOSS" with upper-case OSS. The method uses Oss.
            return WithScalarField("StawkaOSS", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The tax rate of the VAT MOSS regime (only for g/s of the netto price in transactions after 01.07.2021 r.).
        /// </summary>
        public WierszQueryBuilder ExceptStawkaOss()
        {
             return ExceptField("StawkaOSS");
        }

        /// <summary>
        /// The row number.
        /// </summary>
        public WierszQueryBuilder WithLp(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The schema name is "LP".
            return WithScalarField("LP", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The row number.
        /// </summary>
        public WierszQueryBuilder ExceptLp()
        {
             return ExceptField("LP");
        }
        
        /// <summary>
        /// This must equal the GraphQL type name on the server, since it names the type this
        /// builder selects from.
        /// </summary>
        protected override string TypeName { get; } = "Wiersz";
        
        /// <summary>
        /// Exposes the static table, so every instance shares one metadata array. Callers must not
        /// modify it through a cast.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    
        /// <summary>
        /// The parameterless constructor passes null for both base arguments. It exists so the
        /// builder can be created generically when walking field metadata.
        /// </summary>
        public WierszQueryBuilder() : base(null, null) // Used by FieldsMetadata.
        {
        }

        /// <summary>
        /// Lists every field of "Wiersz" in schema order. None are marked complex, so selecting all
        /// fields yields only scalars. When adding a With/Except pair, add the matching entry here,
        /// or the field is left out of all-field selections.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata
            {
                // These names must stay identical to the literals used in the With and Except
                // methods above.
                Name = "UnikalnyNumer",
            },
            new GraphQlFieldMetadata
            {
                Name = "DataDostawy",
            },
            new GraphQlFieldMetadata
            {
                Name = "Nazwa",
            },
            new GraphQlFieldMetadata
            {
                Name = "GTIN",
            },
            new GraphQlFieldMetadata
            {
                Name = "PKWIU",
            },
            new GraphQlFieldMetadata
            {
                Name = "CN",
            },
            new GraphQlFieldMetadata
            {
                Name = "PKOB",
            },
            new GraphQlFieldMetadata
            {
                Name = "GTU",
            },
            new GraphQlFieldMetadata
            {
                Name = "DodatkoweInfo",
            },
            new GraphQlFieldMetadata
            {
                Name = "JM",
            },
            new GraphQlFieldMetadata
            {
                Name = "Ilosc",
            },
            new GraphQlFieldMetadata
            {
                Name = "CenaNetto",
            },
            new GraphQlFieldMetadata
            {
                Name = "CenaBrutto",
            },
            new GraphQlFieldMetadata
            {
                Name = "KwotaOpustu",
            },
            new GraphQlFieldMetadata
            {
                Name = "WartoscNetto",
            },
            new GraphQlFieldMetadata
            {
                Name = "WartoscBrutto",
            },
            new GraphQlFieldMetadata
            {
                Name = "StawkaPodatku",
            },
            new GraphQlFieldMetadata
            {
                Name = "ProceduraVat",
            },
            new GraphQlFieldMetadata
            {
                Name = "KwotaAkcyzy",
            },
            new GraphQlFieldMetadata
            {
                Name = "KursWaluty",
            },
            new GraphQlFieldMetadata
            {
                Name = "Procedura",
            },
            new GraphQlFieldMetadata
            {
                Name = "StawkaOSS",
            },
            new GraphQlFieldMetadata
            {
                Name = "LP",
            },
        };
    }
}
