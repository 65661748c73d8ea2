/*
 * Selects fields of the FakturaV3 GraphQL type for a query. WersjaDTO is the one scalar field; the
 * other fifteen are object fields. Each object field's With method hands a caller-built child
 * builder, the alias and skip/include directives to the inherited WithObjectField, and each Except
 * method passes the field literal to ExceptField. The child builder types mix V2, V3 and
 * unversioned names, and the static table records the exact type for each field. Every method
 * returns FakturaV3QueryBuilder so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The generic argument is the class itself, which is why the inherited helpers can return
    /// FakturaV3QueryBuilder to each method here.
    /// </summary>
    public class FakturaV3QueryBuilder : GraphQlQueryBuilder<FakturaV3QueryBuilder>
    {
        /// <summary>
        /// The V3 suffix is part of the GraphQL type name literal itself, not only of the C# class
        /// name.
        /// </summary>
        protected override string TypeName { get { return "FakturaV3"; } }
        /// <summary>
        /// Returns the shared sixteen-entry static table, the same instance for every builder.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        /// <summary>
        /// The method name uses WersjaDto, but the literal passed on is "WersjaDTO". The literal,
        /// not the method name, is what has to match the schema.
        /// </summary>
        public FakturaV3QueryBuilder WithWersjaDto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WersjaDTO", alias, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptWersjaDto()
        {
            // This uses the same upper-case DTO spelling as WithWersjaDto. A casing mismatch in
            // either literal would name a different field.
            return ExceptField("WersjaDTO");
        }
        /// <summary>
        /// Sprzedawca and Nabywca both take a PodmiotV3QueryBuilder, so the compiler cannot tell a
        /// builder meant for one from a builder meant for the other.
        /// </summary>
        public FakturaV3QueryBuilder WithSprzedawca(PodmiotV3QueryBuilder podmiotV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Sprzedawca", alias, podmiotV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptSprzedawca()
        {
            return ExceptField("Sprzedawca");
        }
        public FakturaV3QueryBuilder WithNabywca(PodmiotV3QueryBuilder podmiotV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Nabywca", alias, podmiotV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptNabywca()
        {
            return ExceptField("Nabywca");
        }
        /// <summary>
        /// TrzeciPodmiot takes its own TrzeciPodmiotV3QueryBuilder rather than the
        /// PodmiotV3QueryBuilder used by the two fields above.
        /// </summary>
        public FakturaV3QueryBuilder WithTrzeciPodmiot(TrzeciPodmiotV3QueryBuilder trzeciPodmiotV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("TrzeciPodmiot", alias, trzeciPodmiotV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptTrzeciPodmiot()
        {
            return ExceptField("TrzeciPodmiot");
        }
        /// <summary>
        /// This V3 parent pairs PodmiotUpowazniony with a V2 builder. The table entry names the
        /// same V2 type, so the parameter and the entry have to be changed together.
        /// </summary>
        public FakturaV3QueryBuilder WithPodmiotUpowazniony(PodmiotUpowaznionyV2QueryBuilder podmiotUpowaznionyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("PodmiotUpowazniony", alias, podmiotUpowaznionyV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptPodmiotUpowazniony()
        {
            return ExceptField("PodmiotUpowazniony");
        }
        /// <summary>
        /// Naglowek takes a NaglowekV3QueryBuilder, the type recorded for it in the table.
        /// </summary>
        public FakturaV3QueryBuilder WithNaglowek(NaglowekV3QueryBuilder naglowekV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Naglowek", alias, naglowekV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptNaglowek()
        {
            return ExceptField("Naglowek");
        }
        /// <summary>
        /// Adnotacje, Korekta and Stopka are the object fields here that take V2 builders.
        /// </summary>
        public FakturaV3QueryBuilder WithAdnotacje(AdnotacjeV2QueryBuilder adnotacjeV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adnotacje", alias, adnotacjeV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptAdnotacje()
        {
            return ExceptField("Adnotacje");
        }
        public FakturaV3QueryBuilder WithKorekta(KorektaV2QueryBuilder korektaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Korekta", alias, korektaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptKorekta()
        {
            return ExceptField("Korekta");
        }
        /// <summary>
        /// PodsumowanieVat uses a V3 builder whose name keeps the field's Vat spelling.
        /// </summary>
        public FakturaV3QueryBuilder WithPodsumowanieVat(PodsumowanieVatV3QueryBuilder podsumowanieVatV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("PodsumowanieVat", alias, podsumowanieVatV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptPodsumowanieVat()
        {
            return ExceptField("PodsumowanieVat");
        }
        /// <summary>
        /// The builder type WierszV3QueryBuilder is not named after the field. The literal
        /// "Wiersze" is what gets selected.
        /// </summary>
        public FakturaV3QueryBuilder WithWiersze(WierszV3QueryBuilder wierszV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Wiersze", alias, wierszV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptWiersze()
        {
            return ExceptField("Wiersze");
        }
        /// <summary>
        /// Rozliczenie is the one object field whose builder type has no version suffix.
        /// </summary>
        public FakturaV3QueryBuilder WithRozliczenie(RozliczenieQueryBuilder rozliczenieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Rozliczenie", alias, rozliczenieQueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptRozliczenie()
        {
            return ExceptField("Rozliczenie");
        }
        /// <summary>
        /// Platnosc, WarunkiTransakcji and Zamowienie each take a V3 builder named after the field.
        /// </summary>
        public FakturaV3QueryBuilder WithPlatnosc(PlatnoscV3QueryBuilder platnoscV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Platnosc", alias, platnoscV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptPlatnosc()
        {
            return ExceptField("Platnosc");
        }
        public FakturaV3QueryBuilder WithWarunkiTransakcji(WarunkiTransakcjiV3QueryBuilder warunkiTransakcjiV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WarunkiTransakcji", alias, warunkiTransakcjiV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptWarunkiTransakcji()
        {
            return ExceptField("WarunkiTransakcji");
        }
        public FakturaV3QueryBuilder WithZamowienie(ZamowienieV3QueryBuilder zamowienieV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Zamowienie", alias, zamowienieV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptZamowienie()
        {
            return ExceptField("Zamowienie");
        }
        public FakturaV3QueryBuilder WithStopka(StopkaV2QueryBuilder stopkaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Stopka", alias, stopkaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptStopka()
        {
            return ExceptField("Stopka");
        }
        /// <summary>
        /// Zalaczniki, the last field, pairs with ZalacznikV3QueryBuilder, which is also the type
        /// named in the final table entry.
        /// </summary>
        public FakturaV3QueryBuilder WithZalaczniki(ZalacznikV3QueryBuilder zalacznikV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Zalaczniki", alias, zalacznikV3QueryBuilder, new GraphQlDirective[] { skip, include });
        }
        public FakturaV3QueryBuilder ExceptZalaczniki()
        {
            return ExceptField("Zalaczniki");
        }
        /// <summary>
        /// This constructor takes no arguments and gives the base null for both of its constructor
        /// parameters.
        /// </summary>
        public FakturaV3QueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// The sixteen entries are in the same order as the With methods. The declared size 16 must
    /// equal the entry count, so adding or removing a field needs this number changed or the
    /// initializer will not compile.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[16]
        {
        new GraphQlFieldMetadata
    {
    // WersjaDTO is the only entry without IsComplex, which makes it the table's only scalar field.
    Name = "WersjaDTO"
    },
new GraphQlFieldMetadata
    {
        Name = "Sprzedawca",
        IsComplex = true,
        QueryBuilderType = typeof(PodmiotV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Nabywca",
        IsComplex = true,
        QueryBuilderType = typeof(PodmiotV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "TrzeciPodmiot",
        IsComplex = true,
        QueryBuilderType = typeof(TrzeciPodmiotV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "PodmiotUpowazniony",
        IsComplex = true,
        QueryBuilderType = typeof(PodmiotUpowaznionyV2QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Naglowek",
        IsComplex = true,
        QueryBuilderType = typeof(NaglowekV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Adnotacje",
        IsComplex = true,
        QueryBuilderType = typeof(AdnotacjeV2QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Korekta",
        IsComplex = true,
        QueryBuilderType = typeof(KorektaV2QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "PodsumowanieVat",
        IsComplex = true,
        QueryBuilderType = typeof(PodsumowanieVatV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Wiersze",
        IsComplex = true,
        QueryBuilderType = typeof(WierszV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Rozliczenie",
        IsComplex = true,
        QueryBuilderType = typeof(RozliczenieQueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Platnosc",
        IsComplex = true,
        QueryBuilderType = typeof(PlatnoscV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "WarunkiTransakcji",
        IsComplex = true,
        QueryBuilderType = typeof(WarunkiTransakcjiV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Zamowienie",
        IsComplex = true,
        QueryBuilderType = typeof(ZamowienieV3QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Stopka",
        IsComplex = true,
        QueryBuilderType = typeof(StopkaV2QueryBuilder)
    },
new GraphQlFieldMetadata
    {
        Name = "Zalaczniki",
        IsComplex = true,
        QueryBuilderType = typeof(ZalacznikV3QueryBuilder)
    }
        };
    }
}
