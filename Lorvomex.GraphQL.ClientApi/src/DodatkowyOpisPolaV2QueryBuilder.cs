/*
 * Builds GraphQL selections for the DodatkowyOpisPolaV2 type and its three scalar fields,
 * NrWiersza, Klucz and Wartosc. Each field gets a With method that adds it, optionally aliased and
 * guarded by skip and include directives, and an Except method that drops it. Every call returns
 * DodatkowyOpisPolaV2QueryBuilder so selections chain.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class DodatkowyOpisPolaV2QueryBuilder : GraphQlQueryBuilder<DodatkowyOpisPolaV2QueryBuilder>
    {
        protected override string TypeName => "DodatkowyOpisPolaV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The trailing null is the last argument the base helper takes. No scalar field in these
        /// builders passes anything there.
        /// </summary>
        public DodatkowyOpisPolaV2QueryBuilder WithNrWiersza(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrWiersza", alias, new GraphQlDirective[] { skip, include }, null);
        
        public DodatkowyOpisPolaV2QueryBuilder ExceptNrWiersza()
            => ExceptField("NrWiersza");
        
        public DodatkowyOpisPolaV2QueryBuilder WithKlucz(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("Klucz", alias, new GraphQlDirective[] { skip, include }, null);
        
        public DodatkowyOpisPolaV2QueryBuilder ExceptKlucz()
            => ExceptField("Klucz");
        
        public DodatkowyOpisPolaV2QueryBuilder WithWartosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("Wartosc", alias, new GraphQlDirective[] { skip, include }, null);
        
        public DodatkowyOpisPolaV2QueryBuilder ExceptWartosc()
            => ExceptField("Wartosc");
        
        /// <summary>
        /// No entry sets IsComplex or QueryBuilderType, unlike the nested fields in
        /// TTransportV2QueryBuilder. A new field added here needs both a metadata entry and its own
        /// With and Except pair.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "NrWiersza" },
            new GraphQlFieldMetadata { Name = "Klucz" },
            new GraphQlFieldMetadata { Name = "Wartosc" }
        };
    }
}
