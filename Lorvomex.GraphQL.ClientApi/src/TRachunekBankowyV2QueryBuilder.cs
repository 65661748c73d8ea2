/*
 * Builds GraphQL selections for the TRachunekBankowyV2 type, which has six scalar fields. Every
 * field has a With method that adds it, optionally aliased and guarded by skip and include
 * directives, and an Except method that removes it by name. Each returns
 * TRachunekBankowyV2QueryBuilder, so calls chain. The static metadata array lists the same six
 * names for AllFields.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Supplying the class as its own base type argument lets the inherited With and Except helpers
    /// return this concrete builder.
    /// </summary>
    public class TRachunekBankowyV2QueryBuilder : GraphQlQueryBuilder<TRachunekBankowyV2QueryBuilder>
    {
        /// <summary>
        /// This string names the GraphQL type the builder targets. It is distinct from the class
        /// name only by the missing QueryBuilder suffix.
        /// </summary>
        protected override string TypeName => "TRachunekBankowyV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        public TRachunekBankowyV2QueryBuilder WithRachunekWlasnyBanku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("RachunekWlasnyBanku", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptRachunekWlasnyBanku()
            => ExceptField("RachunekWlasnyBanku");
        
        public TRachunekBankowyV2QueryBuilder WithOpisRachunku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("OpisRachunku", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptOpisRachunku()
            => ExceptField("OpisRachunku");
        
        /// <summary>
        /// The method is WithNrRbpl, but the field sent is "NrRBPL". The string literal is what
        /// must match the schema.
        /// </summary>
        public TRachunekBankowyV2QueryBuilder WithNrRbpl(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrRBPL", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptNrRbpl()
            => ExceptField("NrRBPL");
        
        /// <summary>
        /// "NrRBZagr" keeps its capital RB in the query, although the method spells it Rb.
        /// </summary>
        public TRachunekBankowyV2QueryBuilder WithNrRbZagr(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrRBZagr", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptNrRbZagr()
            => ExceptField("NrRBZagr");
        
        /// <summary>
        /// Here the method is WithSwift, and the query carries the all-capital "SWIFT".
        /// </summary>
        public TRachunekBankowyV2QueryBuilder WithSwift(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("SWIFT", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptSwift()
            => ExceptField("SWIFT");
        
        public TRachunekBankowyV2QueryBuilder WithNazwaBanku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NazwaBanku", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TRachunekBankowyV2QueryBuilder ExceptNazwaBanku()
            => ExceptField("NazwaBanku");
        
        /// <summary>
        /// All six entries are scalars with no nested builder. Their order and spelling mirror the
        /// method pairs above, and a field added to one place must be added to the other.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "RachunekWlasnyBanku" },
            new GraphQlFieldMetadata { Name = "OpisRachunku" },
            new GraphQlFieldMetadata { Name = "NrRBPL" },
            new GraphQlFieldMetadata { Name = "NrRBZagr" },
            new GraphQlFieldMetadata { Name = "SWIFT" },
            new GraphQlFieldMetadata { Name = "NazwaBanku" }
        };
    }
}
