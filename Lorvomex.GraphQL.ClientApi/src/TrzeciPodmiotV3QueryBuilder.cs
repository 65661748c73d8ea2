/*
 * Selects which fields of the GraphQL type TrzeciPodmiotV3 a query requests, on top of the generic
 * GraphQlQueryBuilder base. Its twelve fields include most of those in
 * PodmiotUpowaznionyV2QueryBuilder, plus the scalars ProcentowyUdzial and OpisRoliInnej. Its
 * DaneIdentyfikacyjne field takes TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder rather than the
 * V2 builder the two subject builders use. Each field's With method forwards the name, alias and
 * skip/include directives, and its Except method forwards the name. Both return this builder type
 * for chaining, and the static metadata table mirrors all twelve fields for AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TrzeciPodmiotV3QueryBuilder : GraphQlQueryBuilder<TrzeciPodmiotV3QueryBuilder>
    {
        /// <summary>
        /// Type name given to the base class. It must match the schema's spelling exactly, since
        /// GraphQL names are case-sensitive.
        /// </summary>
        protected override string TypeName => "TrzeciPodmiotV3";
        
        /// <summary>
        /// Returns the shared static table, so every instance reports the same twelve fields.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include default to null and are always packed as a two-element array, skip
        /// first, with the trailing null passed to the base unchanged.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithRola(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Rola", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptRola()
        {
            return ExceptField("Rola");
        }
        /// <summary>
        /// ProcentowyUdzial is requested as a plain scalar, with no child builder and no arguments
        /// beyond alias and directives.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithProcentowyUdzial(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ProcentowyUdzial", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptProcentowyUdzial()
        {
            return ExceptField("ProcentowyUdzial");
        }
        /// <summary>
        /// Unlike PodmiotV3QueryBuilder and PodmiotUpowaznionyV2QueryBuilder, this field takes
        /// TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder. A TDaneIdentyfikacyjneV2QueryBuilder
        /// built for those parents will not compile here.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder tDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }
        /// <summary>
        /// OpisRoliInnej is a separate scalar from Rola. Selecting one does not include the other.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithOpisRoliInnej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisRoliInnej", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptOpisRoliInnej()
        {
            return ExceptField("OpisRoliInnej");
        }
        public TrzeciPodmiotV3QueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }
        /// <summary>
        /// The literal is "NrEORI", upper-case suffix included, not the NrEori spelling of the
        /// method.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }
        public TrzeciPodmiotV3QueryBuilder WithAdres(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }
        /// <summary>
        /// Adres and AdresKoresp take the same AdresV2QueryBuilder type and differ only by field
        /// name. An alias only renames the response key.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithAdresKoresp(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }
        public TrzeciPodmiotV3QueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }
        /// <summary>
        /// The nested contents of StatusPodatnika come from the TStatusPodatnikaV2QueryBuilder
        /// passed in, the same type the other subject builders accept.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithStatusPodatnika(TStatusPodatnikaV2QueryBuilder tStatusPodatnikaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }
        /// <summary>
        /// Upper-case "IDNabywcy" is what is sent, while the method reads IdNabywcy.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithIdNabywcy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IDNabywcy", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptIdNabywcy()
        {
            return ExceptField("IDNabywcy");
        }
        /// <summary>
        /// Last object field, built from a TDaneKontaktoweV2QueryBuilder like the matching field in
        /// the other subject builders.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder WithDaneKontaktowe(TDaneKontaktoweV2QueryBuilder tDaneKontaktoweV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneKontaktowe", alias, tDaneKontaktoweV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public TrzeciPodmiotV3QueryBuilder ExceptDaneKontaktowe()
        {
            return ExceptField("DaneKontaktowe");
        }

        /// <summary>
        /// Parameterless, so the builder can be created with new and handed to a parent's
        /// object-field method. Both base constructor arguments are null.
        /// </summary>
        public TrzeciPodmiotV3QueryBuilder() : base(null, null)
        {
        }      
        
        /// <summary>
        /// Twelve entries, in the same order as the method pairs. The QueryBuilderType on
        /// DaneIdentyfikacyjne is the TrzeciPodmiot-specific builder, matching
        /// WithDaneIdentyfikacyjne's parameter, while the other object entries repeat the types
        /// used by the subject builders.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Rola"},
            new GraphQlFieldMetadata { Name = "ProcentowyUdzial"},
            new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "OpisRoliInnej"},
            new GraphQlFieldMetadata { Name = "PrefixPodatnika"},
            new GraphQlFieldMetadata { Name = "NrEORI"},
            new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "NrKlienta"},
            new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "IDNabywcy"},
            new GraphQlFieldMetadata { Name = "DaneKontaktowe", IsComplex = true, QueryBuilderType = typeof(TDaneKontaktoweV2QueryBuilder)}
        };
    }
}
