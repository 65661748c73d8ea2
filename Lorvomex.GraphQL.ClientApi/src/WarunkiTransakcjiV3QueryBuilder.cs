/*
 * Builds the selection for the GraphQL type "WarunkiTransakcjiV3" through chained calls on one
 * instance. Each With method forwards a schema field name, an optional alias, a two-slot
 * skip/include directive array and a trailing null to WithScalarField or WithObjectField. Each
 * Except method forwards the name to ExceptField. Three of the fields are objects and take their
 * own builder for the sub-selection. The static AllFieldMetadata table lists all eight fields and
 * is returned by AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class WarunkiTransakcjiV3QueryBuilder : GraphQlQueryBuilder<WarunkiTransakcjiV3QueryBuilder>
    {
        /// <summary>
        /// This is a literal type name, unaffected by renaming the class.
        /// </summary>
        protected override string TypeName => "WarunkiTransakcjiV3";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// This is a scalar field, so no nested builder is passed. Skip and include are both placed
        /// in the array even when null.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder WithWalutaUmowna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WalutaUmowna", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptWalutaUmowna()
        {
            return ExceptField("WalutaUmowna");
        }

        /// <summary>
        /// The TTransportV2QueryBuilder passed in decides which parts of Transport are selected.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder WithTransport(TTransportV2QueryBuilder tTransportV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Transport", alias, tTransportV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptTransport()
        {
            return ExceptField("Transport");
        }

        /// <summary>
        /// KursUmowny is a scalar field like WalutaUmowna; only the name, the alias and the
        /// directives are forwarded.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder WithKursUmowny(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KursUmowny", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptKursUmowny()
        {
            return ExceptField("KursUmowny");
        }

        public WarunkiTransakcjiV3QueryBuilder WithPodmiotPosredniczacy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PodmiotPosredniczacy", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptPodmiotPosredniczacy()
        {
            return ExceptField("PodmiotPosredniczacy");
        }

        /// <summary>
        /// Umowy and Zamowienia are object fields, each needing its own builder type; the inner
        /// selection comes entirely from the builder argument.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder WithUmowy(TUmowaQueryBuilder tUmowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Umowy", alias, tUmowaQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptUmowy()
        {
            return ExceptField("Umowy");
        }

        public WarunkiTransakcjiV3QueryBuilder WithZamowienia(TZamowienieQueryBuilder tZamowienieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Zamowienia", alias, tZamowienieQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptZamowienia()
        {
            return ExceptField("Zamowienia");
        }

        /// <summary>
        /// This goes through WithScalarField with no nested builder, although the table marks
        /// NrPartiiTowaru as IsComplex without a builder type.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder WithNrPartiiTowaru(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrPartiiTowaru", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptNrPartiiTowaru()
        {
            return ExceptField("NrPartiiTowaru");
        }

        public WarunkiTransakcjiV3QueryBuilder WithWarunkiDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WarunkiDostawy", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public WarunkiTransakcjiV3QueryBuilder ExceptWarunkiDostawy()
        {
            return ExceptField("WarunkiDostawy");
        }

        /// <summary>
        /// The parameterless constructor allows creating the builder with new before chaining.
        /// </summary>
        public WarunkiTransakcjiV3QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// There are eight entries, in method order. Transport, Umowy and Zamowienia carry builder
        /// types; NrPartiiTowaru is flagged complex with none; the rest set only Name. Any field
        /// added above needs a matching entry here.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "WalutaUmowna" },new GraphQlFieldMetadata { Name = "Transport", IsComplex = true, QueryBuilderType = typeof(TTransportV2QueryBuilder) },new GraphQlFieldMetadata { Name = "KursUmowny" },new GraphQlFieldMetadata { Name = "PodmiotPosredniczacy" },new GraphQlFieldMetadata { Name = "Umowy", IsComplex = true, QueryBuilderType = typeof(TUmowaQueryBuilder) },new GraphQlFieldMetadata { Name = "Zamowienia", IsComplex = true, QueryBuilderType = typeof(TZamowienieQueryBuilder) },new GraphQlFieldMetadata { Name = "NrPartiiTowaru", IsComplex = true },new GraphQlFieldMetadata { Name = "WarunkiDostawy" }        };
    }
}
