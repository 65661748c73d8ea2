/*
 * Selects which fields of the GraphQL type PodmiotV3 a query requests, as a builder on the generic
 * GraphQlQueryBuilder base. Its field set is that of PodmiotUpowaznionyV2QueryBuilder without Rola
 * and with JST and GV added at the front. The fields the two share use the same child builder
 * types. For each field, a With method forwards the schema name, alias and skip/include
 * directives, and an Except method forwards the name. Both return this builder type for chaining,
 * and the static metadata table lists the same eleven fields for AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PodmiotV3QueryBuilder : GraphQlQueryBuilder<PodmiotV3QueryBuilder>
    {
        /// <summary>
        /// Type name handed to the base class, spelled exactly as in the schema, including the V3
        /// suffix.
        /// </summary>
        protected override string TypeName => "PodmiotV3";
        
        /// <summary>
        /// Backed by the static table, so all PodmiotV3QueryBuilder instances share one field list.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The method is WithJst, but the case-sensitive literal sent is "JST". The string, not the
        /// method name, chooses the field.
        /// </summary>
        public PodmiotV3QueryBuilder WithJst(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("JST", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptJst()
        {
            return ExceptField("JST");
        }
        /// <summary>
        /// Likewise, "GV" is upper case in the literal and in the metadata entry, while the method
        /// reads Gv.
        /// </summary>
        public PodmiotV3QueryBuilder WithGv(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("GV", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptGv()
        {
            return ExceptField("GV");
        }
        /// <summary>
        /// Skip and include default to null and always travel as one two-slot array, skip first.
        /// The trailing null goes to the base untouched.
        /// </summary>
        public PodmiotV3QueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }
        /// <summary>
        /// "NrEORI" keeps its upper-case suffix in the literal even though the method is named
        /// WithNrEori.
        /// </summary>
        public PodmiotV3QueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }
        /// <summary>
        /// Takes the same TDaneIdentyfikacyjneV2QueryBuilder as PodmiotUpowaznionyV2QueryBuilder. A
        /// child builder made for one of these parents has the right type for the other.
        /// </summary>
        public PodmiotV3QueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneV2QueryBuilder tDaneIdentyfikacyjneV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }
        public PodmiotV3QueryBuilder WithAdres(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }
        /// <summary>
        /// Adres and AdresKoresp share the AdresV2QueryBuilder type and differ only in the field
        /// name sent. The optional alias renames only the key under which a result is returned.
        /// </summary>
        public PodmiotV3QueryBuilder WithAdresKoresp(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }
        public PodmiotV3QueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }
        /// <summary>
        /// StatusPodatnika is an object field, so its nested fields are chosen on the
        /// TStatusPodatnikaV2QueryBuilder passed in, not here.
        /// </summary>
        public PodmiotV3QueryBuilder WithStatusPodatnika(TStatusPodatnikaV2QueryBuilder tStatusPodatnikaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }
        /// <summary>
        /// The literal "IDNabywcy" is upper case at the start, unlike the method name IdNabywcy.
        /// </summary>
        public PodmiotV3QueryBuilder WithIdNabywcy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IDNabywcy", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptIdNabywcy()
        {
            return ExceptField("IDNabywcy");
        }
        /// <summary>
        /// The object-field call places the child builder after the alias and before the directive
        /// array, an order WithScalarField lacks.
        /// </summary>
        public PodmiotV3QueryBuilder WithDaneKontaktowe(TDaneKontaktoweV2QueryBuilder tDaneKontaktoweV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneKontaktowe", alias, tDaneKontaktoweV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public PodmiotV3QueryBuilder ExceptDaneKontaktowe()
        {
            return ExceptField("DaneKontaktowe");
        }

        /// <summary>
        /// Parameterless, so the builder can be created with new and passed into a parent's
        /// object-field method. Both base arguments are left null.
        /// </summary>
        public PodmiotV3QueryBuilder() : base(null, null)
        {
        }      
        
        /// <summary>
        /// Eleven entries, in the same order as the method pairs above. Each QueryBuilderType
        /// matches the child builder type the corresponding With method accepts, so the two must be
        /// changed together.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "JST"},
            new GraphQlFieldMetadata { Name = "GV"},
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
