/*
 * Builds GraphQL selections for the TSkontoV2 type, which has two scalar fields, WarunkiSkonta and
 * WysokoscSkonta. Each can be added with an optional alias and skip and include directives, or
 * removed by name. Calls return TSkontoV2QueryBuilder so they chain, and AllFields reports the two
 * names from the static metadata array.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class TSkontoV2QueryBuilder : GraphQlQueryBuilder<TSkontoV2QueryBuilder>
    {
        protected override string TypeName => "TSkontoV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The directive array is built fresh on each call, skip first and include second, and
        /// either may be null.
        /// </summary>
        public TSkontoV2QueryBuilder WithWarunkiSkonta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("WarunkiSkonta", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TSkontoV2QueryBuilder ExceptWarunkiSkonta()
            => ExceptField("WarunkiSkonta");
        
        public TSkontoV2QueryBuilder WithWysokoscSkonta(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("WysokoscSkonta", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TSkontoV2QueryBuilder ExceptWysokoscSkonta()
            => ExceptField("WysokoscSkonta");
        
        /// <summary>
        /// Both entries are plain scalars. Their names must match the literals used by the methods
        /// above.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "WarunkiSkonta" },
            new GraphQlFieldMetadata { Name = "WysokoscSkonta" }
        };
    }
}
