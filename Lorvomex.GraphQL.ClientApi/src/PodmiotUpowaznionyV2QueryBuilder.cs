/*
 * Selects which fields of the GraphQL type PodmiotUpowaznionyV2 a query requests, on top of the
 * generic GraphQlQueryBuilder base. Each field gets a With method, which forwards the exact schema
 * name, an optional alias and the skip/include directives. It also gets an Except method, which
 * forwards the name alone. Both return this builder type, so calls can be chained. Five of the ten
 * fields are objects whose sub-selection comes from a child builder passed in by the caller. The
 * static metadata table mirrors all ten for AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PodmiotUpowaznionyV2QueryBuilder : GraphQlQueryBuilder<PodmiotUpowaznionyV2QueryBuilder>
    {
        /// <summary>
        /// Type name handed to the base class. Its case and the V2 suffix must match the schema,
        /// since GraphQL names are case-sensitive.
        /// </summary>
        protected override string TypeName => "PodmiotUpowaznionyV2";
        
        /// <summary>
        /// Every instance returns the same static array, so the field list cannot differ between
        /// two builders of this type.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include default to null and are always packed as a two-element array, skip
        /// first. The final null is passed through to the base as is.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithRola(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Rola", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptRola()
        {
            return ExceptField("Rola");
        }
        public PodmiotUpowaznionyV2QueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }
        /// <summary>
        /// The method is WithNrEori, but the field literal is "NrEORI". Only the literal decides
        /// what is requested.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }
        /// <summary>
        /// The child builder supplies the nested selection for DaneIdentyfikacyjne.
        /// PodmiotV3QueryBuilder takes the same TDaneIdentyfikacyjneV2QueryBuilder type for its
        /// field of that name.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneV2QueryBuilder tDaneIdentyfikacyjneV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }
        public PodmiotUpowaznionyV2QueryBuilder WithAdres(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }
        /// <summary>
        /// Adres and AdresKoresp both take an AdresV2QueryBuilder and differ only in the field name
        /// sent. In GraphQL an alias changes only the key under which a result is returned, not
        /// which field is read.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithAdresKoresp(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }
        public PodmiotUpowaznionyV2QueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }
        /// <summary>
        /// StatusPodatnika is an object field with its own TStatusPodatnikaV2QueryBuilder, so its
        /// contents are chosen on that child builder, not here.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithStatusPodatnika(TStatusPodatnikaV2QueryBuilder tStatusPodatnikaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }
        /// <summary>
        /// Upper-case "IDNabywcy" is the field literal, while the method reads IdNabywcy.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithIdNabywcy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IDNabywcy", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptIdNabywcy()
        {
            return ExceptField("IDNabywcy");
        }
        /// <summary>
        /// Last object field. Like the others, it forwards the caller's builder unchanged alongside
        /// a fresh directive array.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder WithDaneKontaktowe(TDaneKontaktoweV2QueryBuilder tDaneKontaktoweV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneKontaktowe", alias, tDaneKontaktoweV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotUpowaznionyV2QueryBuilder ExceptDaneKontaktowe()
        {
            return ExceptField("DaneKontaktowe");
        }

        /// <summary>
        /// Parameterless, so the builder can be created with new, either for a top-level selection
        /// or to pass into a parent's object-field method.
        /// </summary>
        public PodmiotUpowaznionyV2QueryBuilder() : base(null, null)
        {
        }      
        
        /// <summary>
        /// Ten entries, one per method pair and in the same order. QueryBuilderType appears on the
        /// five object fields and names the child builder type their With methods accept.
        /// AdresV2QueryBuilder is listed twice, for Adres and AdresKoresp.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Rola"},
            new GraphQlFieldMetadata { Name = "PrefixPodatnika"},
            new GraphQlFieldMetadata { Name = "NrEORI"},
            new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "NrKlienta"},
            new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "IDNabywcy"},
            new GraphQlFieldMetadata { Name = "DaneKontaktowe", IsComplex = true, QueryBuilderType = typeof(TDaneKontaktoweV2QueryBuilder)}
        };
    }
}
