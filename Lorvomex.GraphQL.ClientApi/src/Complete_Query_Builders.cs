/*
 * Defines four fluent query builders, each tied to one type name and one static table of field
 * metadata, for composing field selections against a GraphQL schema. Each builder inherits from
 * GraphQlQueryBuilder with itself as the type argument, so every With and Except method returns
 * the concrete builder and calls can be chained. Scalar fields go through the inherited
 * WithScalarField, and fields backed by another builder go through WithObjectField with a child
 * builder the caller has already filled. NaglowekV2QueryBuilder and TrzeciPodmiotV2QueryBuilder
 * nest the other builders this way. The string literals, not the C# method names, are the field
 * names handed to the base class.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builder for the "WierszV2" type, whose 26 metadata entries are all scalar. Because the class
    /// passes itself as the base type argument, a chain such as new
    /// WierszV2QueryBuilder().WithNazwa().WithIlosc("q") stays typed as WierszV2QueryBuilder at
    /// every step. That chain makes two calls: WithScalarField("Nazwa", null, {null, null}), then
    /// WithScalarField("Ilosc", "q", {null, null}).
    /// </summary>
    public class WierszV2QueryBuilder : GraphQlQueryBuilder<WierszV2QueryBuilder>
    {
        /// <summary>
        /// The literal handed to the base class as this builder's type name; it must match the
        /// schema type the selected fields belong to.
        /// </summary>
        protected override string TypeName => "WierszV2";
        /// <summary>
        /// One static table shared by every instance of this builder. Each Name here must match the
        /// literal used by the corresponding With and Except pair below. All entries set IsComplex
        /// to false with no QueryBuilderType, which is why every With method in this class is
        /// scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "StanPrzed", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WartoscVat", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ZnacznikTowaruLubUslugi", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "UnikalnyNumer", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DataDostawy", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Nazwa", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "GTIN", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "PKWIU", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "CN", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "PKOB", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "GTU", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DodatkoweInfo", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "JM", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Ilosc", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "CenaNetto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "CenaBrutto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaOpustu", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WartoscNetto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WartoscBrutto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "StawkaPodatku", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ProceduraVat", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaAkcyzy", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KursWaluty", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Procedura", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "StawkaOSS", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "LP", IsComplex = false, QueryBuilderType = null }
        };
        /// <summary>
        /// Returns the shared static array itself, typed as a read-only list, so every instance
        /// reports the same metadata object.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Each With method builds a fresh two-element directive array holding skip and include in
        /// that order. Either slot is null when the caller leaves that argument out, and the array
        /// is handed on unchanged. Alias defaults to null.
        /// </summary>
        public WierszV2QueryBuilder WithStanPrzed(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("StanPrzed", alias, new GraphQlDirective[] { skip, include });
        /// <summary>
        /// Except methods pass only the field name to the inherited ExceptField, with no alias or
        /// directives. The literal must stay identical to the one in the matching With method and
        /// in the metadata table, or the two methods would address different fields.
        /// </summary>
        public WierszV2QueryBuilder ExceptStanPrzed() => ExceptField("StanPrzed");
        public WierszV2QueryBuilder WithWartoscVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("WartoscVat", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptWartoscVat() => ExceptField("WartoscVat");
        public WierszV2QueryBuilder WithZnacznikTowaruLubUslugi(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ZnacznikTowaruLubUslugi", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptZnacznikTowaruLubUslugi() => ExceptField("ZnacznikTowaruLubUslugi");
        public WierszV2QueryBuilder WithUnikalnyNumer(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("UnikalnyNumer", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptUnikalnyNumer() => ExceptField("UnikalnyNumer");
        public WierszV2QueryBuilder WithDataDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptDataDostawy() => ExceptField("DataDostawy");
        public WierszV2QueryBuilder WithNazwa(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Nazwa", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptNazwa() => ExceptField("Nazwa");
        /// <summary>
        /// The method name uses Pascal case (Gtin), but the field name sent is the upper-case
        /// literal "GTIN" that matches the metadata entry; renaming the method does not change the
        /// query.
        /// </summary>
        public WierszV2QueryBuilder WithGtin(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("GTIN", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptGtin() => ExceptField("GTIN");
        /// <summary>
        /// As with GTIN, the method names Pkwiu, Cn, Pkob, Gtu and Jm below differ in casing from
        /// the literals "PKWIU", "CN", "PKOB", "GTU" and "JM" that are actually passed.
        /// </summary>
        public WierszV2QueryBuilder WithPkwiu(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("PKWIU", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptPkwiu() => ExceptField("PKWIU");
        public WierszV2QueryBuilder WithCn(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CN", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptCn() => ExceptField("CN");
        public WierszV2QueryBuilder WithPkob(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("PKOB", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptPkob() => ExceptField("PKOB");
        public WierszV2QueryBuilder WithGtu(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("GTU", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptGtu() => ExceptField("GTU");
        public WierszV2QueryBuilder WithDodatkoweInfo(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("DodatkoweInfo", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptDodatkoweInfo() => ExceptField("DodatkoweInfo");
        public WierszV2QueryBuilder WithJm(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("JM", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptJm() => ExceptField("JM");
        public WierszV2QueryBuilder WithIlosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Ilosc", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptIlosc() => ExceptField("Ilosc");
        public WierszV2QueryBuilder WithCenaNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CenaNetto", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptCenaNetto() => ExceptField("CenaNetto");
        public WierszV2QueryBuilder WithCenaBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("CenaBrutto", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptCenaBrutto() => ExceptField("CenaBrutto");
        public WierszV2QueryBuilder WithKwotaOpustu(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaOpustu", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptKwotaOpustu() => ExceptField("KwotaOpustu");
        public WierszV2QueryBuilder WithWartoscNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptWartoscNetto() => ExceptField("WartoscNetto");
        public WierszV2QueryBuilder WithWartoscBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("WartoscBrutto", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptWartoscBrutto() => ExceptField("WartoscBrutto");
        public WierszV2QueryBuilder WithStawkaPodatku(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptStawkaPodatku() => ExceptField("StawkaPodatku");
        public WierszV2QueryBuilder WithProceduraVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ProceduraVat", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptProceduraVat() => ExceptField("ProceduraVat");
        public WierszV2QueryBuilder WithKwotaAkcyzy(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaAkcyzy", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptKwotaAkcyzy() => ExceptField("KwotaAkcyzy");
        public WierszV2QueryBuilder WithKursWaluty(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KursWaluty", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptKursWaluty() => ExceptField("KursWaluty");
        public WierszV2QueryBuilder WithProcedura(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Procedura", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptProcedura() => ExceptField("Procedura");
        /// <summary>
        /// Method name StawkaOss maps to the literal "StawkaOSS"; only the literal has to agree
        /// with the schema and the metadata table.
        /// </summary>
        public WierszV2QueryBuilder WithStawkaOss(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("StawkaOSS", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptStawkaOss() => ExceptField("StawkaOSS");
        /// <summary>
        /// The last entry in the metadata table; the With and Except pairs follow the table's
        /// order, so a new field goes in both places with the same literal.
        /// </summary>
        public WierszV2QueryBuilder WithLp(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("LP", alias, new GraphQlDirective[] { skip, include });
        public WierszV2QueryBuilder ExceptLp() => ExceptField("LP");
    }
    /// <summary>
    /// Builder for the "PodsumowanieVat" type, with four scalar fields and no nested builders. Like
    /// the other builders it chains through its own type, so it can be filled on its own or passed
    /// wherever a PodsumowanieVatQueryBuilder child is accepted.
    /// </summary>
    public class PodsumowanieVatQueryBuilder : GraphQlQueryBuilder<PodsumowanieVatQueryBuilder>
    {
        /// <summary>
        /// Type name literal supplied to the base class for this builder.
        /// </summary>
        protected override string TypeName => "PodsumowanieVat";
        /// <summary>
        /// Four scalar entries, none complex, shared statically by all instances.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "StawkaPodatku", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WartoscNetto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaVat", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaVatKurs", IsComplex = false, QueryBuilderType = null }
        };
        /// <summary>
        /// Exposes the static four-entry array directly, without copying it, as a read-only list.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Same shape as the scalar methods in WierszV2QueryBuilder: field literal, optional alias,
        /// and a new array holding skip then include, either of which may be null.
        /// </summary>
        public PodsumowanieVatQueryBuilder WithStawkaPodatku(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("StawkaPodatku", alias, new GraphQlDirective[] { skip, include });
        public PodsumowanieVatQueryBuilder ExceptStawkaPodatku() => ExceptField("StawkaPodatku");
        public PodsumowanieVatQueryBuilder WithWartoscNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("WartoscNetto", alias, new GraphQlDirective[] { skip, include });
        public PodsumowanieVatQueryBuilder ExceptWartoscNetto() => ExceptField("WartoscNetto");
        public PodsumowanieVatQueryBuilder WithKwotaVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaVat", alias, new GraphQlDirective[] { skip, include });
        public PodsumowanieVatQueryBuilder ExceptKwotaVat() => ExceptField("KwotaVat");
        /// <summary>
        /// "KwotaVatKurs" is the last of the four; its Except counterpart uses the same literal.
        /// </summary>
        public PodsumowanieVatQueryBuilder WithKwotaVatKurs(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaVatKurs", alias, new GraphQlDirective[] { skip, include });
        public PodsumowanieVatQueryBuilder ExceptKwotaVatKurs() => ExceptField("KwotaVatKurs");
    }
    /// <summary>
    /// Builder for the "NaglowekV2" type, mixing scalar fields with four object fields whose
    /// selections come from child builders. For DodatkowyOpis, FakturaZaliczkowa, OkresFaktury and
    /// ZaliczkaCzesciowa the caller must build the child builder first and pass it in. The parent
    /// then hands it to WithObjectField together with the field name, alias and directives.
    /// </summary>
    public class NaglowekV2QueryBuilder : GraphQlQueryBuilder<NaglowekV2QueryBuilder>
    {
        /// <summary>
        /// Type name literal supplied to the base class for this builder.
        /// </summary>
        protected override string TypeName => "NaglowekV2";
        /// <summary>
        /// Eighteen entries shared by all instances. Four carry a QueryBuilderType naming the child
        /// builder class whose instance the matching With method takes as its first parameter.
        /// Keeping that type and the method's parameter type the same lets the metadata describe
        /// what the method actually accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "RodzajFaktury", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DataWystawienia", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DataDostawy", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KodWaluty", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "MiejsceWystaw", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Numer", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "WZ", IsComplex = true, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaBrutto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaNetto", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "KwotaVat", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "FP", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "TP", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DodatkowyOpis", IsComplex = true, QueryBuilderType = typeof(DodatkowyOpisPolaV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "FakturaZaliczkowa", IsComplex = true, QueryBuilderType = typeof(FakturaZaliczkowaV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "KursWalutyZaliczka", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "OkresFaktury", IsComplex = true, QueryBuilderType = typeof(ZakresDatV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "ZwrotAkcyzy", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ZaliczkaCzesciowa", IsComplex = true, QueryBuilderType = typeof(ZaliczkaCzesciowaV2QueryBuilder) }
        };
        /// <summary>
        /// Returns the static eighteen-entry array itself as a read-only list.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// Scalar selection: the literal "RodzajFaktury" plus optional alias and the skip and
        /// include pair, passed to WithScalarField.
        /// </summary>
        public NaglowekV2QueryBuilder WithRodzajFaktury(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("RodzajFaktury", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptRodzajFaktury() => ExceptField("RodzajFaktury");
        public NaglowekV2QueryBuilder WithDataWystawienia(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("DataWystawienia", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptDataWystawienia() => ExceptField("DataWystawienia");
        public NaglowekV2QueryBuilder WithDataDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptDataDostawy() => ExceptField("DataDostawy");
        public NaglowekV2QueryBuilder WithKodWaluty(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KodWaluty", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptKodWaluty() => ExceptField("KodWaluty");
        public NaglowekV2QueryBuilder WithMiejsceWystaw(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("MiejsceWystaw", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptMiejsceWystaw() => ExceptField("MiejsceWystaw");
        public NaglowekV2QueryBuilder WithNumer(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Numer", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptNumer() => ExceptField("Numer");
        public NaglowekV2QueryBuilder WithWz(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("WZ", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptWz() => ExceptField("WZ");
        public NaglowekV2QueryBuilder WithKwotaBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaBrutto", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptKwotaBrutto() => ExceptField("KwotaBrutto");
        public NaglowekV2QueryBuilder WithKwotaNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaNetto", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptKwotaNetto() => ExceptField("KwotaNetto");
        public NaglowekV2QueryBuilder WithKwotaVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KwotaVat", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptKwotaVat() => ExceptField("KwotaVat");
        /// <summary>
        /// Methods Fp and Tp send the upper-case literals "FP" and "TP", matching the metadata
        /// names rather than the method casing.
        /// </summary>
        public NaglowekV2QueryBuilder WithFp(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("FP", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptFp() => ExceptField("FP");
        public NaglowekV2QueryBuilder WithTp(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("TP", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptTp() => ExceptField("TP");
        /// <summary>
        /// Object selection: the caller's DodatkowyOpisPolaV2QueryBuilder is passed as the third
        /// argument of WithObjectField, after the field name and alias. Whatever fields the child
        /// holds at that point supply the nested selection. The child builder is required and comes
        /// before the optional alias and directives.
        /// </summary>
        public NaglowekV2QueryBuilder WithDodatkowyOpis(DodatkowyOpisPolaV2QueryBuilder dodatkowyOpisPolaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("DodatkowyOpis", alias, dodatkowyOpisPolaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptDodatkowyOpis() => ExceptField("DodatkowyOpis");
        /// <summary>
        /// Takes a FakturaZaliczkowaV2QueryBuilder, the same type recorded for "FakturaZaliczkowa"
        /// in the metadata table, and forwards it with the field name, alias and directive pair to
        /// WithObjectField.
        /// </summary>
        public NaglowekV2QueryBuilder WithFakturaZaliczkowa(FakturaZaliczkowaV2QueryBuilder fakturaZaliczkowaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("FakturaZaliczkowa", alias, fakturaZaliczkowaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptFakturaZaliczkowa() => ExceptField("FakturaZaliczkowa");
        /// <summary>
        /// "KursWalutyZaliczka" is scalar in the table, so this uses WithScalarField and takes no
        /// child builder.
        /// </summary>
        public NaglowekV2QueryBuilder WithKursWalutyZaliczka(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("KursWalutyZaliczka", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptKursWalutyZaliczka() => ExceptField("KursWalutyZaliczka");
        /// <summary>
        /// The field literal "OkresFaktury" differs from the child builder's name,
        /// ZakresDatV2QueryBuilder. The metadata entry records that builder type, and this
        /// parameter accepts the same type.
        /// </summary>
        public NaglowekV2QueryBuilder WithOkresFaktury(ZakresDatV2QueryBuilder zakresDatV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("OkresFaktury", alias, zakresDatV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptOkresFaktury() => ExceptField("OkresFaktury");
        public NaglowekV2QueryBuilder WithZwrotAkcyzy(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ZwrotAkcyzy", alias, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptZwrotAkcyzy() => ExceptField("ZwrotAkcyzy");
        /// <summary>
        /// Last object field of the header; the child ZaliczkaCzesciowaV2QueryBuilder is forwarded
        /// to WithObjectField in the same argument order as the other object fields: name, alias,
        /// builder, directives.
        /// </summary>
        public NaglowekV2QueryBuilder WithZaliczkaCzesciowa(ZaliczkaCzesciowaV2QueryBuilder zaliczkaCzesciowaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("ZaliczkaCzesciowa", alias, zaliczkaCzesciowaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public NaglowekV2QueryBuilder ExceptZaliczkaCzesciowa() => ExceptField("ZaliczkaCzesciowa");
    }
    /// <summary>
    /// Builder for the "TrzeciPodmiotV2" type, with twelve fields of which five take child
    /// builders. AdresV2QueryBuilder serves two separate fields, Adres and AdresKoresp, so one
    /// builder type can shape both, each under its own field name and optional alias.
    /// </summary>
    public class TrzeciPodmiotV2QueryBuilder : GraphQlQueryBuilder<TrzeciPodmiotV2QueryBuilder>
    {
        /// <summary>
        /// Type name literal supplied to the base class for this builder.
        /// </summary>
        protected override string TypeName => "TrzeciPodmiotV2";
        /// <summary>
        /// Twelve entries shared statically. The complex ones record
        /// TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder, AdresV2QueryBuilder twice,
        /// TStatusPodatnikaV2QueryBuilder and TDaneKontaktoweV2QueryBuilder as their builder types,
        /// each matching the parameter type of the corresponding With method.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Rola", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ProcentowyUdzial", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "OpisRoliInnej", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "PrefixPodatnika", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "NrEORI", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "NrKlienta", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "IDNabywcy", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "DaneKontaktowe", IsComplex = true, QueryBuilderType = typeof(TDaneKontaktoweV2QueryBuilder) }
        };
        /// <summary>
        /// Returns the static twelve-entry array directly as a read-only list.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        public TrzeciPodmiotV2QueryBuilder WithRola(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("Rola", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptRola() => ExceptField("Rola");
        public TrzeciPodmiotV2QueryBuilder WithProcentowyUdzial(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("ProcentowyUdzial", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptProcentowyUdzial() => ExceptField("ProcentowyUdzial");
        /// <summary>
        /// Object selection for "DaneIdentyfikacyjne": the supplied child builder is forwarded as
        /// the third argument of WithObjectField, ahead of the two-slot directive array.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder tDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptDaneIdentyfikacyjne() => ExceptField("DaneIdentyfikacyjne");
        public TrzeciPodmiotV2QueryBuilder WithOpisRoliInnej(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("OpisRoliInnej", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptOpisRoliInnej() => ExceptField("OpisRoliInnej");
        public TrzeciPodmiotV2QueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptPrefixPodatnika() => ExceptField("PrefixPodatnika");
        /// <summary>
        /// Method name NrEori sends the literal "NrEORI", matching the metadata entry rather than
        /// the method's casing.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptNrEori() => ExceptField("NrEORI");
        /// <summary>
        /// Both this method and WithAdresKoresp accept an AdresV2QueryBuilder. Only the field
        /// literal, "Adres" here, tells the two selections apart.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithAdres(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("Adres", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptAdres() => ExceptField("Adres");
        /// <summary>
        /// Same child builder type as WithAdres, but sent under the field literal "AdresKoresp".
        /// The With and Except methods and the metadata entry must all use that literal.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithAdresKoresp(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("AdresKoresp", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptAdresKoresp() => ExceptField("AdresKoresp");
        public TrzeciPodmiotV2QueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptNrKlienta() => ExceptField("NrKlienta");
        /// <summary>
        /// Forwards a TStatusPodatnikaV2QueryBuilder for "StatusPodatnika", the builder type
        /// recorded for this field in the metadata table.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithStatusPodatnika(TStatusPodatnikaV2QueryBuilder tStatusPodatnikaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("StatusPodatnika", alias, tStatusPodatnikaV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptStatusPodatnika() => ExceptField("StatusPodatnika");
        /// <summary>
        /// Method name IdNabywcy sends the literal "IDNabywcy"; the casing of the literal is what
        /// must agree with the schema and the metadata.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithIdNabywcy(string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithScalarField("IDNabywcy", alias, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptIdNabywcy() => ExceptField("IDNabywcy");
        /// <summary>
        /// Last object field: the TDaneKontaktoweV2QueryBuilder argument supplies the nested
        /// selection for "DaneKontaktowe", passed in the same order of name, alias, builder and
        /// directives as the other object fields.
        /// </summary>
        public TrzeciPodmiotV2QueryBuilder WithDaneKontaktowe(TDaneKontaktoweV2QueryBuilder tDaneKontaktoweV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) => WithObjectField("DaneKontaktowe", alias, tDaneKontaktoweV2QueryBuilder, new GraphQlDirective[] { skip, include });
        public TrzeciPodmiotV2QueryBuilder ExceptDaneKontaktowe() => ExceptField("DaneKontaktowe");
    }
}
