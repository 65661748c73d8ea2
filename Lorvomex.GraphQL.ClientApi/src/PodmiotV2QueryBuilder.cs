/*
 * Builds the field selection for the GraphQL type named "PodmiotV2" by chaining With and Except
 * calls. Each With call forwards a field name, an optional alias and the skip/include directives
 * to the base class, and each Except call forwards the name to ExceptField. Scalar fields pass no
 * nested builder. Object fields take a separate builder that defines their sub-selection.
 * AllFields exposes a static table of the nine fields that flags the object fields and the builder
 * type each one expects.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PodmiotV2QueryBuilder : GraphQlQueryBuilder<PodmiotV2QueryBuilder>
    {
        /// <summary>
        /// This is a fixed literal, not derived from the class name.
        /// </summary>
        protected override string TypeName => "PodmiotV2";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The forwarded string must stay identical to the matching Name in AllFieldMetadata, since
        /// the two are maintained separately.
        /// </summary>
        public PodmiotV2QueryBuilder WithPrefixPodatnika(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PrefixPodatnika", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptPrefixPodatnika()
        {
            return ExceptField("PrefixPodatnika");
        }

        /// <summary>
        /// The method is called NrEori, but the string forwarded is "NrEORI". The string, not the
        /// method name, reaches the base class, so its exact casing must be kept.
        /// </summary>
        public PodmiotV2QueryBuilder WithNrEori(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrEORI", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptNrEori()
        {
            return ExceptField("NrEORI");
        }

        /// <summary>
        /// The passed builder decides which parts of DaneIdentyfikacyjne are selected; this class
        /// adds nothing inside it.
        /// </summary>
        public PodmiotV2QueryBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneV2QueryBuilder tDaneIdentyfikacyjneV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneIdentyfikacyjne", alias, tDaneIdentyfikacyjneV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptDaneIdentyfikacyjne()
        {
            return ExceptField("DaneIdentyfikacyjne");
        }

        /// <summary>
        /// Adres and AdresKoresp both take AdresV2QueryBuilder and differ only in the field name
        /// they forward, so one builder type serves both address fields.
        /// </summary>
        public PodmiotV2QueryBuilder WithAdres(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Adres", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptAdres()
        {
            return ExceptField("Adres");
        }

        public PodmiotV2QueryBuilder WithAdresKoresp(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AdresKoresp", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptAdresKoresp()
        {
            return ExceptField("AdresKoresp");
        }

        /// <summary>
        /// This is a scalar field: only the name, the alias and the directive array are forwarded.
        /// </summary>
        public PodmiotV2QueryBuilder WithNrKlienta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrKlienta", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptNrKlienta()
        {
            return ExceptField("NrKlienta");
        }

        /// <summary>
        /// StatusPodatnika is an object field, so a TStatusPodatnikaV2QueryBuilder must describe
        /// its sub-selection.
        /// </summary>
        public PodmiotV2QueryBuilder WithStatusPodatnika(TStatusPodatnikaV2QueryBuilder tStatusPodatnikaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("StatusPodatnika", alias, tStatusPodatnikaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptStatusPodatnika()
        {
            return ExceptField("StatusPodatnika");
        }

        /// <summary>
        /// As with NrEORI, the method name is IdNabywcy while the forwarded string is "IDNabywcy";
        /// keep the string's casing exactly as it is.
        /// </summary>
        public PodmiotV2QueryBuilder WithIdNabywcy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IDNabywcy", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptIdNabywcy()
        {
            return ExceptField("IDNabywcy");
        }

        /// <summary>
        /// DaneKontaktowe is an object field whose inner selection comes from the
        /// TDaneKontaktoweV2QueryBuilder passed in.
        /// </summary>
        public PodmiotV2QueryBuilder WithDaneKontaktowe(TDaneKontaktoweV2QueryBuilder tDaneKontaktoweV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DaneKontaktowe", alias, tDaneKontaktoweV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PodmiotV2QueryBuilder ExceptDaneKontaktowe()
        {
            return ExceptField("DaneKontaktowe");
        }

        /// <summary>
        /// The parameterless constructor lets callers create the builder with new before chaining.
        /// </summary>
        public PodmiotV2QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// There are nine entries, in method order. Five are complex and carry builder types; Adres
        /// and AdresKoresp list the same AdresV2QueryBuilder. The scalar entries set only Name, and
        /// their spelling must match the strings forwarded above.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "PrefixPodatnika" },new GraphQlFieldMetadata { Name = "NrEORI" },new GraphQlFieldMetadata { Name = "DaneIdentyfikacyjne", IsComplex = true, QueryBuilderType = typeof(TDaneIdentyfikacyjneV2QueryBuilder) },new GraphQlFieldMetadata { Name = "Adres", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },new GraphQlFieldMetadata { Name = "AdresKoresp", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },new GraphQlFieldMetadata { Name = "NrKlienta" },new GraphQlFieldMetadata { Name = "StatusPodatnika", IsComplex = true, QueryBuilderType = typeof(TStatusPodatnikaV2QueryBuilder) },new GraphQlFieldMetadata { Name = "IDNabywcy" },new GraphQlFieldMetadata { Name = "DaneKontaktowe", IsComplex = true, QueryBuilderType = typeof(TDaneKontaktoweV2QueryBuilder) }        };
    }
}
