/*
 * Builds GraphQL selections for the TDaneIdentyfikacyjneTrzeciPodmiotV2 type, which has eight
 * scalar fields. Every field has a pair of methods: With adds the field with an optional alias and
 * optional skip and include directives, and Except removes it by name. Both return this builder
 * type so selections chain. The static metadata array at the end names the same eight fields for
 * AllFields, so a field added or renamed must change in the method pair and in that array
 * together.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class hands itself to the generic base, so each inherited helper returns
    /// TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder and chained calls keep access to these field
    /// methods.
    /// </summary>
    public class TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder : GraphQlQueryBuilder<TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder>
    {
        /// <summary>
        /// This is the GraphQL type name this builder selects from. It must match the schema
        /// spelling, including the leading T and the V2 suffix.
        /// </summary>
        protected override string TypeName => "TDaneIdentyfikacyjneTrzeciPodmiotV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The method is WithIdWew, but the field literal is "IDWew". Several fields in this class
        /// are cased this way, with C# names in Pascal case and wire names kept as the schema
        /// spells them.
        /// </summary>
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithIdWew(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("IDWew", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptIdWew()
            => ExceptField("IDWew");
        
        /// <summary>
        /// The NIP field is sent in capitals, whatever the method is called.
        /// </summary>
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithNip(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NIP", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptNip()
            => ExceptField("NIP");
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithPelnaNazwa(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("PelnaNazwa", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptPelnaNazwa()
            => ExceptField("PelnaNazwa");
        
        /// <summary>
        /// "KodUE" and "NrVatUE" keep the capitals UE in the query, although their methods end in
        /// Ue.
        /// </summary>
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithKodUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("KodUE", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptKodUe()
            => ExceptField("KodUE");
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithNrVatUe(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrVatUE", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptNrVatUe()
            => ExceptField("NrVatUE");
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithKodKraju(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("KodKraju", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptKodKraju()
            => ExceptField("KodKraju");
        
        /// <summary>
        /// "NrID" and "BrakID" below follow the same pattern: the method is spelled Id, and the
        /// query carries ID.
        /// </summary>
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithNrId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrID", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptNrId()
            => ExceptField("NrID");
        
        /// <summary>
        /// Like every With method here, this passes skip before include in a fresh two-slot array.
        /// Either slot may be null.
        /// </summary>
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder WithBrakId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("BrakID", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TDaneIdentyfikacyjneTrzeciPodmiotV2QueryBuilder ExceptBrakId()
            => ExceptField("BrakID");
        
        /// <summary>
        /// There are eight plain scalar entries in the same order as the methods above. None
        /// carries IsComplex or a nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "IDWew" },
            new GraphQlFieldMetadata { Name = "NIP" },
            new GraphQlFieldMetadata { Name = "PelnaNazwa" },
            new GraphQlFieldMetadata { Name = "KodUE" },
            new GraphQlFieldMetadata { Name = "NrVatUE" },
            new GraphQlFieldMetadata { Name = "KodKraju" },
            new GraphQlFieldMetadata { Name = "NrID" },
            new GraphQlFieldMetadata { Name = "BrakID" }
        };
    }
}
