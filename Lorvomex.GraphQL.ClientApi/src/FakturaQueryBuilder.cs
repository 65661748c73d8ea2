/*
 * Builds the field selection for a Faktura invoice object in a GraphQL query. One field,
 * WersjaDTO, is scalar; the other fourteen are object fields. Their With methods take a child
 * builder for that object's own fields, so a query is put together as a tree of builders nested
 * under this one. Each With method hands the field name, alias, child builder and a skip/include
 * directive pair to the generic base class and returns its result typed as FakturaQueryBuilder for
 * chaining. Each Except method names the same field for exclusion, and AllFields exposes a static
 * metadata list that records, for each object field, which builder type describes it.
 */
using System.Collections.Generic;
using System;


namespace Lorvomex.GraphQL.ClientApi
{
    
    
    /// <summary>
    /// _QueryBuilder for type Faktura
    /// </summary>
    public class FakturaQueryBuilder : GraphQlQueryBuilder<FakturaQueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                // FakturaV2QueryBuilder reuses the same field names under the type name FakturaV2,
                // so this string and the child builder types are what tell the two builders apart.
                return "Faktura";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the Faktura type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                // Returns the one static array itself rather than a copy, typed as a read-only
                // list; every instance sees the same fifteen entries.
                return AllFieldMetadata;
            }
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Private version number
        /// </summary>
        public FakturaQueryBuilder WithWersjaDto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The field name is "WersjaDTO" with an upper-case DTO, even though the method name
            // says WersjaDto. The string, not the method name, is what has to match the schema and
            // the metadata entry.
            return WithScalarField("WersjaDTO", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptWersjaDto()
        {
            // Excludes the same "WersjaDTO" string that WithWersjaDto adds; a typo in either one
            // would make the two refer to different fields.
            return ExceptField("WersjaDTO");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> «Podmiot1» - Invoice Seller
        /// </summary>
        public FakturaQueryBuilder WithSprzedawca(PodmiotQueryBuilder podmiotQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Sprzedawca and Nabywca both take a PodmiotQueryBuilder, so one child builder type
            // describes both parties, and each call receives its own selection.
            return WithObjectField("Sprzedawca", alias, podmiotQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptSprzedawca()
        {
            return ExceptField("Sprzedawca");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> «Podmiot2» - Invoice Buyer
        /// </summary>
        public FakturaQueryBuilder WithNabywca(PodmiotQueryBuilder podmiotQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Same field shape as Sprzedawca. An alias lets the query return this field under
            // another key: with alias "buyer", the result names it buyer instead of Nabywca.
            return WithObjectField("Nabywca", alias, podmiotQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptNabywca()
        {
            return ExceptField("Nabywca");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Information about parties other than the seller or the buyer (starting from KSeF FA(2))
        /// </summary>
        public FakturaQueryBuilder WithTrzeciPodmiot(TrzeciPodmiotQueryBuilder trzeciPodmiotQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The child builder type must agree with the QueryBuilderType recorded for
            // "TrzeciPodmiot" in the metadata list. The parameter type checks this method when
            // compiling, but nothing checks the list against it.
            return WithObjectField("TrzeciPodmiot", alias, trzeciPodmiotQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptTrzeciPodmiot()
        {
            return ExceptField("TrzeciPodmiot");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> «PodmiotUpowazniony» - Receiving entity
        /// </summary>
        public FakturaQueryBuilder WithPodmiotUpowazniony(PodmiotUpowaznionyQueryBuilder podmiotUpowaznionyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // PodmiotUpowazniony has a builder type of its own, separate from the
            // PodmiotQueryBuilder used for the seller and the buyer.
            return WithObjectField("PodmiotUpowazniony", alias, podmiotUpowaznionyQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptPodmiotUpowazniony()
        {
            return ExceptField("PodmiotUpowazniony");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> «Naglowek»
        /// </summary>
        public FakturaQueryBuilder WithNaglowek(NaglowekQueryBuilder naglowekQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The directive slots keep a fixed order, skip then include. A caller who wants the
            // field only under a condition passes an IncludeDirective and leaves skip null.
            return WithObjectField("Naglowek", alias, naglowekQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptNaglowek()
        {
            return ExceptField("Naglowek");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Annotations
        /// </summary>
        public FakturaQueryBuilder WithAdnotacje(AdnotacjeQueryBuilder adnotacjeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Like every object field here, Adnotacje cannot be requested without a child builder,
            // because that parameter has no default value.
            return WithObjectField("Adnotacje", alias, adnotacjeQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptAdnotacje()
        {
            return ExceptField("Adnotacje");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Graph modelling the corrected invoice block
        /// </summary>
        public FakturaQueryBuilder WithKorekta(KorektaQueryBuilder korektaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Korekta", alias, korektaQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptKorekta()
        {
            return ExceptField("Korekta");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> VAT summary block per rate
        /// </summary>
        public FakturaQueryBuilder WithPodsumowanieVat(PodsumowanieVatQueryBuilder podsumowanieVatQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Uses the unversioned PodsumowanieVatQueryBuilder, which FakturaV2QueryBuilder also
            // takes, so a selection built for it fits both invoice types.
            return WithObjectField("PodsumowanieVat", alias, podsumowanieVatQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptPodsumowanieVat()
        {
            return ExceptField("PodsumowanieVat");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Graph modeling the invoice position block
        /// </summary>
        public FakturaQueryBuilder WithWiersze(WierszQueryBuilder wierszQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Wiersze", alias, wierszQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptWiersze()
        {
            return ExceptField("Wiersze");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Settlement block, i.e. deductions and additional charges (Art. 106f(1)(6) of the VAT Act)
        /// </summary>
        public FakturaQueryBuilder WithRozliczenie(RozliczenieQueryBuilder rozliczenieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RozliczenieQueryBuilder is likewise shared with FakturaV2QueryBuilder, so changing
            // that builder's fields affects queries for both invoice types.
            return WithObjectField("Rozliczenie", alias, rozliczenieQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptRozliczenie()
        {
            return ExceptField("Rozliczenie");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Payment block (Art. 106f(1)(8) of the VAT Act)
        /// </summary>
        public FakturaQueryBuilder WithPlatnosc(PlatnoscQueryBuilder platnoscQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Uses PlatnoscQueryBuilder, whereas FakturaV2QueryBuilder switches to
            // PlatnoscV2QueryBuilder for the same field name.
            return WithObjectField("Platnosc", alias, platnoscQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptPlatnosc()
        {
            return ExceptField("Platnosc");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> Graph modelling the group of elements of a WarunkiTransakcji type
        /// </summary>
        public FakturaQueryBuilder WithWarunkiTransakcji(WarunkiTransakcjiQueryBuilder warunkiTransakcjiQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WarunkiTransakcji", alias, warunkiTransakcjiQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptWarunkiTransakcji()
        {
            return ExceptField("WarunkiTransakcji");
        }
        
        public FakturaQueryBuilder WithZamowienie(ZamowienieQueryBuilder zamowienieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Zamowienie has no summary of its own but follows the same object-field pattern: the
            // child builder is required, while the alias and directives are optional.
            return WithObjectField("Zamowienie", alias, zamowienieQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptZamowienie()
        {
            return ExceptField("Zamowienie");
        }
        
        /// <summary>
        /// <para>Specs: (Faktura do Object)</para> «Stopka»
        /// </summary>
        public FakturaQueryBuilder WithStopka(StopkaQueryBuilder stopkaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Stopka", alias, stopkaQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public FakturaQueryBuilder ExceptStopka()
        {
            // Last Except method. Each of the fifteen fields has exactly one With and one Except
            // method, and both use the same name string.
            return ExceptField("Stopka");
        }
        
        /// <summary>
        /// Parameterless, so a builder can be made with new and then filled by chained With calls;
        /// both base constructor arguments are null.
        /// </summary>
        public FakturaQueryBuilder() : base(null, null)
        {
        }
        
        /// <summary>
        /// Entries follow the order of the With methods, and each complex entry names the builder
        /// type its With method accepts; for example, Sprzedawca and Nabywca both point to
        /// PodmiotQueryBuilder. Adding a field means adding an entry here as well as a With/Except
        /// pair, because AllFields reads only this array.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    // The only scalar entry, with no IsComplex flag and no builder type.
                    Name = "WersjaDTO"},
                new GraphQlFieldMetadata(){
                    Name = "Sprzedawca", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Nabywca", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "TrzeciPodmiot", 
                    IsComplex = true,
                    QueryBuilderType = typeof(TrzeciPodmiotQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "PodmiotUpowazniony", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodmiotUpowaznionyQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Naglowek", 
                    IsComplex = true,
                    QueryBuilderType = typeof(NaglowekQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Adnotacje", 
                    IsComplex = true,
                    QueryBuilderType = typeof(AdnotacjeQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Korekta", 
                    IsComplex = true,
                    QueryBuilderType = typeof(KorektaQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "PodsumowanieVat", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PodsumowanieVatQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Wiersze", 
                    IsComplex = true,
                    QueryBuilderType = typeof(WierszQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Rozliczenie", 
                    IsComplex = true,
                    QueryBuilderType = typeof(RozliczenieQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Platnosc", 
                    IsComplex = true,
                    QueryBuilderType = typeof(PlatnoscQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "WarunkiTransakcji", 
                    IsComplex = true,
                    QueryBuilderType = typeof(WarunkiTransakcjiQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Zamowienie", 
                    IsComplex = true,
                    QueryBuilderType = typeof(ZamowienieQueryBuilder)},
                new GraphQlFieldMetadata(){
                    Name = "Stopka", 
                    IsComplex = true,
                    QueryBuilderType = typeof(StopkaQueryBuilder)}};
    }
}
