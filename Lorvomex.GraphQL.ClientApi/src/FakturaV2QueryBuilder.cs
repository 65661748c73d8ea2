/*
 * Builds the field selection for a FakturaV2 invoice object, using the same fifteen field names as
 * FakturaQueryBuilder: one scalar, WersjaDTO, and fourteen object fields that each need a child
 * builder. Twelve of the object fields take a V2 child builder. PodsumowanieVat and Rozliczenie
 * reuse the unversioned builders, so those two parts of a query are built the same way for both
 * invoice types. Each With method forwards the field name, alias, child builder and a skip/include
 * pair to the generic base class and returns its result as this builder for chaining. Each Except
 * method excludes the same name, and AllFields exposes a static metadata list that mirrors these
 * choices.
 */
using System.Collections.Generic;
using System;


namespace Lorvomex.GraphQL.ClientApi
{
    
    
    /// <summary>
    /// _QueryBuilder for type FakturaV2
    /// </summary>
    public class FakturaV2QueryBuilder : GraphQlQueryBuilder<FakturaV2QueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                // Differs from the Faktura builder's type name only by the V2 suffix, so a query
                // built here targets the FakturaV2 type, not Faktura.
                return "FakturaV2";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the FakturaV2 type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                // The same static array is returned for every instance, typed as read-only.
                return AllFieldMetadata;
            }
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Private version number
        /// </summary>
        public FakturaV2QueryBuilder WithWersjaDto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field name "WersjaDTO" keeps the upper-case DTO that the method name drops, and
            // the metadata entry uses the same spelling.
            return WithScalarField("WersjaDTO", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptWersjaDto()
        {
            return ExceptField("WersjaDTO");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> «Podmiot1» - Invoice Seller
        /// </summary>
        public FakturaV2QueryBuilder WithSprzedawca(PodmiotV2QueryBuilder podmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Seller and buyer both use PodmiotV2QueryBuilder. A PodmiotQueryBuilder built for the
            // Faktura builder is a different type and will not compile here.
            return WithObjectField("Sprzedawca", alias, podmiotV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptSprzedawca()
        {
            return ExceptField("Sprzedawca");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> «Podmiot2» - Invoice Buyer
        /// </summary>
        public FakturaV2QueryBuilder WithNabywca(PodmiotV2QueryBuilder podmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // An alias fetches this field under another key: with alias "buyer", the result names
            // it buyer instead of Nabywca.
            return WithObjectField("Nabywca", alias, podmiotV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptNabywca()
        {
            return ExceptField("Nabywca");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Information about parties other than the seller or the buyer (starting from KSeF FA(2))
        /// </summary>
        public FakturaV2QueryBuilder WithTrzeciPodmiot(TrzeciPodmiotV2QueryBuilder trzeciPodmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // TrzeciPodmiotV2QueryBuilder here must match the type recorded in the metadata list.
            // The compiler checks only this parameter, not the list.
            return WithObjectField("TrzeciPodmiot", alias, trzeciPodmiotV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptTrzeciPodmiot()
        {
            return ExceptField("TrzeciPodmiot");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> «PodmiotUpowazniony» - Receiving entity
        /// </summary>
        public FakturaV2QueryBuilder WithPodmiotUpowazniony(PodmiotUpowaznionyV2QueryBuilder podmiotUpowaznionyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("PodmiotUpowazniony", alias, podmiotUpowaznionyV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptPodmiotUpowazniony()
        {
            return ExceptField("PodmiotUpowazniony");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> «Naglowek»
        /// </summary>
        public FakturaV2QueryBuilder WithNaglowek(NaglowekV2QueryBuilder naglowekV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Skip and include go into a two-slot array in that order, and an omitted directive
            // leaves its slot null.
            return WithObjectField("Naglowek", alias, naglowekV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptNaglowek()
        {
            return ExceptField("Naglowek");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Annotations
        /// </summary>
        public FakturaV2QueryBuilder WithAdnotacje(AdnotacjeV2QueryBuilder adnotacjeV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The child builder has no default value, so an object field cannot be added without
            // choosing its sub-fields.
            return WithObjectField("Adnotacje", alias, adnotacjeV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptAdnotacje()
        {
            return ExceptField("Adnotacje");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Graph modeling the corrected invoice block
        /// </summary>
        public FakturaV2QueryBuilder WithKorekta(KorektaV2QueryBuilder korektaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // KorektaV2QueryBuilder replaces the KorektaQueryBuilder that the Faktura builder
            // takes for the same "Korekta" name.
            return WithObjectField("Korekta", alias, korektaV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptKorekta()
        {
            return ExceptField("Korekta");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> VAT summary block per rate
        /// </summary>
        public FakturaV2QueryBuilder WithPodsumowanieVat(PodsumowanieVatQueryBuilder podsumowanieVatQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Keeps the unversioned PodsumowanieVatQueryBuilder, the same type FakturaQueryBuilder
            // takes, so one builder class serves both invoice versions.
            return WithObjectField("PodsumowanieVat", alias, podsumowanieVatQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptPodsumowanieVat()
        {
            return ExceptField("PodsumowanieVat");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Graph modeling the invoice position block
        /// </summary>
        public FakturaV2QueryBuilder WithWiersze(WierszV2QueryBuilder wierszV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WierszV2QueryBuilder describes the rows here, whereas the Faktura builder takes
            // WierszQueryBuilder.
            return WithObjectField("Wiersze", alias, wierszV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptWiersze()
        {
            return ExceptField("Wiersze");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Settlement block, i.e. deductions and additional charges (Art. 106f(1)(6) of the VAT Act)
        /// </summary>
        public FakturaV2QueryBuilder WithRozliczenie(RozliczenieQueryBuilder rozliczenieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Rozliczenie is the second field that reuses an unversioned builder, so changing
            // RozliczenieQueryBuilder alters queries for both Faktura and FakturaV2.
            return WithObjectField("Rozliczenie", alias, rozliczenieQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptRozliczenie()
        {
            return ExceptField("Rozliczenie");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Payment block (Art. 106f(1)(8) of the VAT Act)
        /// </summary>
        public FakturaV2QueryBuilder WithPlatnosc(PlatnoscV2QueryBuilder platnoscV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Switches to PlatnoscV2QueryBuilder while the field name stays "Platnosc". The result
            // key is the same as in the Faktura version, but the sub-fields come from a different
            // builder.
            return WithObjectField("Platnosc", alias, platnoscV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptPlatnosc()
        {
            return ExceptField("Platnosc");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> Graph modelling the group of elements of a WarunkiTransakcji type
        /// </summary>
        public FakturaV2QueryBuilder WithWarunkiTransakcji(WarunkiTransakcjiV2QueryBuilder warunkiTransakcjiV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WarunkiTransakcji", alias, warunkiTransakcjiV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptWarunkiTransakcji()
        {
            return ExceptField("WarunkiTransakcji");
        }
        
        public FakturaV2QueryBuilder WithZamowienie(ZamowienieV2QueryBuilder zamowienieV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Zamowienie has no summary of its own but follows the same object-field pattern, with
            // ZamowienieV2QueryBuilder as the child.
            return WithObjectField("Zamowienie", alias, zamowienieV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptZamowienie()
        {
            return ExceptField("Zamowienie");
        }
        
        /// <summary>
        /// <para>Specs: (FakturaV2 do Object)</para> «Stopka»
        /// </summary>
        public FakturaV2QueryBuilder WithStopka(StopkaV2QueryBuilder stopkaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Stopka", alias, stopkaV2QueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaV2QueryBuilder ExceptStopka()
        {
            // Last Except method. Each of the fifteen fields has one With/Except pair, and both
            // methods use the same name string.
            return ExceptField("Stopka");
        }
        
        /// <summary>
        /// Parameterless, so a builder can be made with new and filled by chained With calls; both
        /// base constructor arguments are null.
        /// </summary>
        public FakturaV2QueryBuilder() : base(null, null)
        {
        }
        
        /// <summary>
        /// Entries follow the order of the With methods. The builder types here, including the two
        /// unversioned ones for PodsumowanieVat and Rozliczenie, must match the parameter types of
        /// the matching With methods, because AllFields reads only this array.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    // The only scalar entry, with no IsComplex flag and no builder type.
                    Name = "WersjaDTO"},
                new GraphQlFieldMetadata(){
                    Name = "Sprzedawca", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Nabywca", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "TrzeciPodmiot", 
                    IsComplex = true,
                    QueryBuilderType = typeof(TrzeciPodmiotV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "PodmiotUpowazniony", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotUpowaznionyV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Naglowek", 
                    IsComplex = true,
                    QueryBuilderType = typeof(NaglowekV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Adnotacje", 
                    IsComplex = true,
                    QueryBuilderType = typeof(AdnotacjeV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Korekta", 
                    IsComplex = true,
                    QueryBuilderType = typeof(KorektaV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "PodsumowanieVat", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodsumowanieVatQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Wiersze", 
                    IsComplex = true,
                    QueryBuilderType = typeof(WierszV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Rozliczenie", 
                    IsComplex = true,
                    QueryBuilderType = typeof(RozliczenieQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Platnosc", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PlatnoscV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "WarunkiTransakcji", 
                    IsComplex = true,
                    QueryBuilderType = typeof(WarunkiTransakcjiV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Zamowienie", 
                    IsComplex = true,
                    QueryBuilderType = typeof(ZamowienieV2QueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Stopka", 
                    IsComplex = true,
                    QueryBuilderType = typeof(StopkaV2QueryBuilder)}};
    }
}
