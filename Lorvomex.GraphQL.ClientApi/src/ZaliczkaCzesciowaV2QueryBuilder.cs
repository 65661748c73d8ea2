/*
 * Builds GraphQL selections for the ZaliczkaCzesciowaV2 type, which has three scalar fields:
 * DataPlatnosci, KwotaPlatnosci and KursWaluty. Each has a With method that adds it with an
 * optional alias and skip and include directives, and an Except method that removes it. All of
 * them return this builder type, so calls chain, and the static metadata array supplies the same
 * three names to AllFields.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ZaliczkaCzesciowaV2QueryBuilder : GraphQlQueryBuilder<ZaliczkaCzesciowaV2QueryBuilder>
    {
        protected override string TypeName => "ZaliczkaCzesciowaV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The field literal and the method suffix are identical here. The literal alone is what
        /// the query uses.
        /// </summary>
        public ZaliczkaCzesciowaV2QueryBuilder WithDataPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("DataPlatnosci", alias, new GraphQlDirective[] { skip, include }, null);
        
        public ZaliczkaCzesciowaV2QueryBuilder ExceptDataPlatnosci()
            => ExceptField("DataPlatnosci");
        
        public ZaliczkaCzesciowaV2QueryBuilder WithKwotaPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("KwotaPlatnosci", alias, new GraphQlDirective[] { skip, include }, null);
        
        public ZaliczkaCzesciowaV2QueryBuilder ExceptKwotaPlatnosci()
            => ExceptField("KwotaPlatnosci");
        
        public ZaliczkaCzesciowaV2QueryBuilder WithKursWaluty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("KursWaluty", alias, new GraphQlDirective[] { skip, include }, null);
        
        public ZaliczkaCzesciowaV2QueryBuilder ExceptKursWaluty()
            => ExceptField("KursWaluty");
        
        /// <summary>
        /// All three entries are scalars with no nested builder type. A new field needs an entry
        /// here as well as its own With and Except pair.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "DataPlatnosci" },
            new GraphQlFieldMetadata { Name = "KwotaPlatnosci" },
            new GraphQlFieldMetadata { Name = "KursWaluty" }
        };
    }
}
