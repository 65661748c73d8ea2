/*
 * Defines five fluent builders that each assemble a GraphQL selection set for one named type. Each
 * class derives from GraphQlQueryBuilder<T> with itself as T, so the inherited WithScalarField,
 * WithObjectField and ExceptField return the concrete builder and calls can be chained. Each class
 * states its type name through TypeName and exposes a static field table through AllFields. Every
 * entry in that table has a With method, which adds the field, and an Except method, which passes
 * the same name string to ExceptField. Scalar fields go through WithScalarField, while fields
 * whose entry names a QueryBuilderType go through WithObjectField with a child builder the caller
 * has already prepared, so nested selections are built from the inside out.
 */
using Newtonsoft.Json;
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds selections for the GraphQL type TrzeciPodmiot. Because the class passes itself as the
    /// type argument of GraphQlQueryBuilder, each inherited helper returns a
    /// TrzeciPodmiotQueryBuilder, and every method here hands that value straight back. A call
    /// chain such as new TrzeciPodmiotQueryBuilder().WithRola().WithAdres(preparedAdresBuilder)
    /// therefore stays on one builder. Its field table is the Podmiot table with Rola and
    /// ProcentowyUdzial placed in front.
    /// </summary>
    public class TrzeciPodmiotQueryBuilder : GraphQlQueryBuilder<TrzeciPodmiotQueryBuilder>
    {
        /// <summary>
        /// Literal type name given to the base class through this override. Nothing in this class
        /// checks it against a schema, so renaming the type means editing this string by hand.
        /// </summary>
        protected override string TypeName => "TrzeciPodmiot";

        /// <summary>
        /// Gets all fields available on this query builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Static table behind AllFields. It is built once per class, and every builder of this
        /// class returns the same array instance. Each entry names one field. Entries marked
        /// IsComplex with a QueryBuilderType record which child builder selects that field's
        /// subfields, and that type matches the parameter of the corresponding With method. Adding
        /// a field means adding an entry here and a With/Except pair below with the same name
        /// string.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Rola" },
            new GraphQlFieldMetadata { Name = "ProcentowyUdzial" },
            new GraphQlFieldMetadata { Name = "PrefixPodatnika" },
            new GraphQlFieldMetadata { Name = "NrEORI" },
            new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Email" },
            new GraphQlFieldMetadata { Name = "Telefon" },
            new GraphQlFieldMetadata { Name = "NrKlienta" },
            new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaQueryBuilder) }
        };

        /// <summary>
        /// Adds the scalar Rola. The directive array always has two slots, skip first and include
        /// second. If the caller passes neither, both slots hold null, and WithScalarField decides
        /// how null entries are treated. The alias is forwarded exactly as given, including null.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithRola(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Rola", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Passes the same literal used by WithRola to ExceptField, so the pair stays consistent
        /// only while the two strings match.
        /// </summary>
        public TrzeciPodmiotQueryBuilder ExceptRola()
        {
            return ExceptField("Rola");
        }

        public TrzeciPodmiotQueryBuilder WithProcentowyUdzial(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Same pattern as WithRola: the field name, the alias and a two-slot skip/include
            // array go to WithScalarField.
            return WithScalarField("ProcentowyUdzial", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptProcentowyUdzial()
        {
            return ExceptField("ProcentowyUdzial");
        }

        public TrzeciPodmiotQueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }

        /// <summary>
        /// The method is spelled WithNrEori, but the string it sends is NrEORI, as in the field
        /// table. The literal, not the C# name, is what the base class receives.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }

        /// <summary>
        /// Attaches DaneIdentyfikacyjne as an object field. The caller builds the child
        /// TDaneIdentyfikacyjneQueryBuilder first and passes it whole. WithObjectField gets it
        /// together with the field name, alias and directives, so the child's subfields are placed
        /// under this field. The parameter type is the QueryBuilderType recorded for this entry in
        /// the table.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneQueryBuilder tDaneIdentyfikacyjneQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }

        /// <summary>
        /// Adres and AdresKoresp share the AdresQueryBuilder type but are separate fields. Each
        /// call attaches its own child builder under its own name, so the two can select different
        /// subfields.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithAdres(AdresQueryBuilder adresQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }

        /// <summary>
        /// Takes its own AdresQueryBuilder, separate from the one given to WithAdres. Passing the
        /// same instance to both methods is also possible, since nothing here copies or checks it.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithAdresKoresp(AdresQueryBuilder adresQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }

        public TrzeciPodmiotQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }

        public TrzeciPodmiotQueryBuilder WithTelefon(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Telefon", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptTelefon()
        {
            return ExceptField("Telefon");
        }

        /// <summary>
        /// Scalar select for NrKlienta. Like every With method in this file, the alias and both
        /// directives default to null.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }

        /// <summary>
        /// StatusPodatnika is the last object field of TrzeciPodmiot. Its child builder type,
        /// TStatusPodatnikaQueryBuilder, matches the one recorded in the field table.
        /// </summary>
        public TrzeciPodmiotQueryBuilder WithStatusPodatnika(TStatusPodatnikaQueryBuilder tStatusPodatnikaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public TrzeciPodmiotQueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }

    }

    /// <summary>
    /// Builds selections for Podmiot. Its table and methods repeat those of
    /// TrzeciPodmiotQueryBuilder without Rola and ProcentowyUdzial, using the same name strings and
    /// child builder types. The two classes share no code, so a field change made in one must be
    /// repeated in the other by hand.
    /// </summary>
    public class PodmiotQueryBuilder : GraphQlQueryBuilder<PodmiotQueryBuilder>
    {
        /// <summary>
        /// Type name for Podmiot, given to the base class the same way as in
        /// TrzeciPodmiotQueryBuilder.
        /// </summary>
        protected override string TypeName => "Podmiot";

        /// <summary>
        /// Gets all fields available on this query builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Nine entries, four of which name a child builder type. Their order follows the order of
        /// the With/Except pairs below.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "PrefixPodatnika" },
            new GraphQlFieldMetadata { Name = "NrEORI" },
            new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Email" },
            new GraphQlFieldMetadata { Name = "Telefon" },
            new GraphQlFieldMetadata { Name = "NrKlienta" },
            new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaQueryBuilder) }
        };

        public PodmiotQueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Scalar select that forwards a null alias and null directives unchanged when the
            // caller supplies none.
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }

        /// <summary>
        /// Again the method name uses NrEori while the literal sent is NrEORI, matching the table
        /// entry.
        /// </summary>
        public PodmiotQueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }

        /// <summary>
        /// Object field whose subfields come from the caller-built
        /// TDaneIdentyfikacyjneQueryBuilder, exactly as in the TrzeciPodmiot version.
        /// </summary>
        public PodmiotQueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneQueryBuilder tDaneIdentyfikacyjneQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }

        public PodmiotQueryBuilder WithAdres(AdresQueryBuilder adresQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }

        /// <summary>
        /// Separate AdresQueryBuilder from the one given to WithAdres, so the two address fields
        /// are configured independently.
        /// </summary>
        public PodmiotQueryBuilder WithAdresKoresp(AdresQueryBuilder adresQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }

        public PodmiotQueryBuilder WithEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }

        public PodmiotQueryBuilder WithTelefon(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Telefon", alias, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptTelefon()
        {
            return ExceptField("Telefon");
        }

        public PodmiotQueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }

        /// <summary>
        /// Object field with a TStatusPodatnikaQueryBuilder child; this is the last field in the
        /// Podmiot table.
        /// </summary>
        public PodmiotQueryBuilder WithStatusPodatnika(TStatusPodatnikaQueryBuilder tStatusPodatnikaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PodmiotQueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }

    }

    /// <summary>
    /// Builds selections for ZamowienieV2, which has one object field, Wiersze, with its own child
    /// builder, and one scalar field, Wartosc.
    /// </summary>
    public class ZamowienieV2QueryBuilder : GraphQlQueryBuilder<ZamowienieV2QueryBuilder>
    {
        protected override string TypeName => "ZamowienieV2";

        /// <summary>
        /// Gets all fields available on this query builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Two entries. Wiersze names ZamowienieWierszV2QueryBuilder as its child builder type,
        /// which is also the parameter type of WithWiersze.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Wiersze", IsComplex = true, QueryBuilderType = typeof(ZamowienieWierszV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "Wartosc" }
        };

        /// <summary>
        /// Attaches Wiersze from a caller-built ZamowienieWierszV2QueryBuilder. The subfields
        /// selected under Wiersze come from that child builder, not from this one.
        /// </summary>
        public ZamowienieV2QueryBuilder WithWiersze(ZamowienieWierszV2QueryBuilder zamowienieWierszV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Wiersze", alias, zamowienieWierszV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public ZamowienieV2QueryBuilder ExceptWiersze()
        {
            return ExceptField("Wiersze");
        }

        public ZamowienieV2QueryBuilder WithWartosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Adds Wartosc as a scalar; ExceptWartosc below passes the same name to ExceptField.
            return WithScalarField("Wartosc", alias, new GraphQlDirective[] { skip, include });
        }

        public ZamowienieV2QueryBuilder ExceptWartosc()
        {
            return ExceptField("Wartosc");
        }
    }

    /// <summary>
    /// Builds selections for WarunkiTransakcjiV2. Transport, Umowy and Zamowienia take child
    /// builders, and the other fields are added through WithScalarField.
    /// </summary>
    public class WarunkiTransakcjiV2QueryBuilder : GraphQlQueryBuilder<WarunkiTransakcjiV2QueryBuilder>
    {
        protected override string TypeName => "WarunkiTransakcjiV2";

        /// <summary>
        /// Gets all fields available on this query builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Eight entries. Transport, Umowy and Zamowienia carry a QueryBuilderType that matches the
        /// parameter of their With method.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Transport", IsComplex = true, QueryBuilderType = typeof(TTransportV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "KursUmowny" },
            new GraphQlFieldMetadata { Name = "PodmiotPosredniczacy" },
            new GraphQlFieldMetadata { Name = "WalutaUmowna" },
            new GraphQlFieldMetadata { Name = "Umowy", IsComplex = true, QueryBuilderType = typeof(TUmowaQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Zamowienia", IsComplex = true, QueryBuilderType = typeof(TZamowienieQueryBuilder) },
            new GraphQlFieldMetadata { Name = "NrPartiiTowaru", IsComplex = true },
            new GraphQlFieldMetadata { Name = "WarunkiDostawy" }
        };

        /// <summary>
        /// Attaches Transport from a caller-built TTransportV2QueryBuilder, forwarding the alias
        /// and the skip/include pair.
        /// </summary>
        public WarunkiTransakcjiV2QueryBuilder WithTransport(TTransportV2QueryBuilder tTransportV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Transport", alias, tTransportV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptTransport()
        {
            return ExceptField("Transport");
        }

        public WarunkiTransakcjiV2QueryBuilder WithKursUmowny(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Scalar select for KursUmowny. Each of the scalar methods in this class follows the
            // same call shape.
            return WithScalarField("KursUmowny", alias, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptKursUmowny()
        {
            return ExceptField("KursUmowny");
        }

        public WarunkiTransakcjiV2QueryBuilder WithPodmiotPosredniczacy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PodmiotPosredniczacy", alias, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptPodmiotPosredniczacy()
        {
            return ExceptField("PodmiotPosredniczacy");
        }

        public WarunkiTransakcjiV2QueryBuilder WithWalutaUmowna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WalutaUmowna", alias, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptWalutaUmowna()
        {
            return ExceptField("WalutaUmowna");
        }

        /// <summary>
        /// Umowy takes a TUmowaQueryBuilder. The field string is plural while the builder type name
        /// is singular, so tracing a field is easiest by its literal.
        /// </summary>
        public WarunkiTransakcjiV2QueryBuilder WithUmowy(TUmowaQueryBuilder tUmowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Umowy", alias, tUmowaQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptUmowy()
        {
            return ExceptField("Umowy");
        }

        /// <summary>
        /// Zamowienia takes a TZamowienieQueryBuilder, again with a plural field literal and a
        /// singular builder type name.
        /// </summary>
        public WarunkiTransakcjiV2QueryBuilder WithZamowienia(TZamowienieQueryBuilder tZamowienieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Zamowienia", alias, tZamowienieQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptZamowienia()
        {
            return ExceptField("Zamowienia");
        }

        public WarunkiTransakcjiV2QueryBuilder WithNrPartiiTowaru(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrPartiiTowaru", alias, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptNrPartiiTowaru()
        {
            return ExceptField("NrPartiiTowaru");
        }

        public WarunkiTransakcjiV2QueryBuilder WithWarunkiDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WarunkiDostawy is the last field of this type and is selected as a scalar.
            return WithScalarField("WarunkiDostawy", alias, new GraphQlDirective[] { skip, include });
        }

        public WarunkiTransakcjiV2QueryBuilder ExceptWarunkiDostawy()
        {
            return ExceptField("WarunkiDostawy");
        }

    }

    /// <summary>
    /// Builds selections for PlatnoscV2. Its table has eleven fields: five take child builders and
    /// six are added as scalars.
    /// </summary>
    public class PlatnoscV2QueryBuilder : GraphQlQueryBuilder<PlatnoscV2QueryBuilder>
    {
        protected override string TypeName => "PlatnoscV2";

        /// <summary>
        /// Gets all fields available on this query builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// RachunekBankowy and RachunekBankowyFaktora both name TRachunekBankowyV2QueryBuilder, so
        /// one builder class describes the subfields of both. Skonto, ZaplataCzesciowa and
        /// TerminPlatnosci each have their own builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "RachunekBankowy", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "RachunekBankowyFaktora", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "Skonto", IsComplex = true, QueryBuilderType = typeof(TSkontoV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "ZnacznikZaplatyCzesciowej" },
            new GraphQlFieldMetadata { Name = "Zaplacono" },
            new GraphQlFieldMetadata { Name = "DataZaplaty" },
            new GraphQlFieldMetadata { Name = "FormaPlatnosci" },
            new GraphQlFieldMetadata { Name = "PlatnoscInna" },
            new GraphQlFieldMetadata { Name = "OpisPlatnosci" },
            new GraphQlFieldMetadata { Name = "ZaplataCzesciowa", IsComplex = true, QueryBuilderType = typeof(TZaplataCzesciowaQueryBuilder) },
            new GraphQlFieldMetadata { Name = "TerminPlatnosci", IsComplex = true, QueryBuilderType = typeof(TTerminPlatnosciQueryBuilder) }
        };

        /// <summary>
        /// Attaches RachunekBankowy from a caller-built TRachunekBankowyV2QueryBuilder, sending the
        /// alias and directives along with it.
        /// </summary>
        public PlatnoscV2QueryBuilder WithRachunekBankowy(TRachunekBankowyV2QueryBuilder tRachunekBankowyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("RachunekBankowy", alias, tRachunekBankowyV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptRachunekBankowy()
        {
            return ExceptField("RachunekBankowy");
        }

        /// <summary>
        /// Takes a separate TRachunekBankowyV2QueryBuilder argument, so RachunekBankowyFaktora can
        /// select different subfields from RachunekBankowy.
        /// </summary>
        public PlatnoscV2QueryBuilder WithRachunekBankowyFaktora(TRachunekBankowyV2QueryBuilder tRachunekBankowyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("RachunekBankowyFaktora", alias, tRachunekBankowyV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptRachunekBankowyFaktora()
        {
            return ExceptField("RachunekBankowyFaktora");
        }

        /// <summary>
        /// Skonto uses its own TSkontoV2QueryBuilder child, passed in whole by the caller.
        /// </summary>
        public PlatnoscV2QueryBuilder WithSkonto(TSkontoV2QueryBuilder tSkontoV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Skonto", alias, tSkontoV2QueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptSkonto()
        {
            return ExceptField("Skonto");
        }

        public PlatnoscV2QueryBuilder WithZnacznikZaplatyCzesciowej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Scalar select. ZnacznikZaplatyCzesciowej and ZaplataCzesciowa are separate fields:
            // this one goes through WithScalarField, and the other takes a child builder.
            return WithScalarField("ZnacznikZaplatyCzesciowej", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptZnacznikZaplatyCzesciowej()
        {
            return ExceptField("ZnacznikZaplatyCzesciowej");
        }

        public PlatnoscV2QueryBuilder WithZaplacono(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Zaplacono", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptZaplacono()
        {
            return ExceptField("Zaplacono");
        }

        public PlatnoscV2QueryBuilder WithDataZaplaty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Scalar select for DataZaplaty; the alias and both directives are forwarded as given.
            return WithScalarField("DataZaplaty", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptDataZaplaty()
        {
            return ExceptField("DataZaplaty");
        }

        public PlatnoscV2QueryBuilder WithFormaPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FormaPlatnosci", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptFormaPlatnosci()
        {
            return ExceptField("FormaPlatnosci");
        }

        public PlatnoscV2QueryBuilder WithPlatnoscInna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PlatnoscInna", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptPlatnoscInna()
        {
            return ExceptField("PlatnoscInna");
        }

        public PlatnoscV2QueryBuilder WithOpisPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisPlatnosci", alias, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptOpisPlatnosci()
        {
            return ExceptField("OpisPlatnosci");
        }

        /// <summary>
        /// ZaplataCzesciowa takes a TZaplataCzesciowaQueryBuilder, matching the QueryBuilderType in
        /// the table entry.
        /// </summary>
        public PlatnoscV2QueryBuilder WithZaplataCzesciowa(TZaplataCzesciowaQueryBuilder tZaplataCzesciowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("ZaplataCzesciowa", alias, tZaplataCzesciowaQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PlatnoscV2QueryBuilder ExceptZaplataCzesciowa()
        {
            return ExceptField("ZaplataCzesciowa");
        }

        /// <summary>
        /// TerminPlatnosci takes a TTerminPlatnosciQueryBuilder. It is the last object field in
        /// this table.
        /// </summary>
        public PlatnoscV2QueryBuilder WithTerminPlatnosci(TTerminPlatnosciQueryBuilder tTerminPlatnosciQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("TerminPlatnosci", alias, tTerminPlatnosciQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Returns whatever ExceptField returns, typed as this builder, so the call can end a chain
        /// or continue it.
        /// </summary>
        public PlatnoscV2QueryBuilder ExceptTerminPlatnosci()
        {
            return ExceptField("TerminPlatnosci");
        }

    }

}
