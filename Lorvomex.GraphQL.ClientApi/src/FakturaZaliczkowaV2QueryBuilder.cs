/*
 * Builds GraphQL selections for the FakturaZaliczkowaV2 type, which has three scalar fields. Each
 * field can be added with an optional alias and skip and include directives, or removed by name.
 * All methods return this builder type for chaining, and the static metadata array lists the three
 * field names that AllFields reports.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class FakturaZaliczkowaV2QueryBuilder : GraphQlQueryBuilder<FakturaZaliczkowaV2QueryBuilder>
    {
        protected override string TypeName => "FakturaZaliczkowaV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The method name ends in Fzn, while the field string is "NrKSeFZN". The literal goes into
        /// the query, so a change in schema casing must be made in the string and in the matching
        /// metadata entry.
        /// </summary>
        public FakturaZaliczkowaV2QueryBuilder WithNrKSeFzn(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrKSeFZN", alias, new GraphQlDirective[] { skip, include }, null);
        
        public FakturaZaliczkowaV2QueryBuilder ExceptNrKSeFzn()
            => ExceptField("NrKSeFZN");
        
        public FakturaZaliczkowaV2QueryBuilder WithNrFaZaliczkowej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrFaZaliczkowej", alias, new GraphQlDirective[] { skip, include }, null);
        
        public FakturaZaliczkowaV2QueryBuilder ExceptNrFaZaliczkowej()
            => ExceptField("NrFaZaliczkowej");
        
        public FakturaZaliczkowaV2QueryBuilder WithNrKSeFFaZaliczkowej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrKSeFFaZaliczkowej", alias, new GraphQlDirective[] { skip, include }, null);
        
        public FakturaZaliczkowaV2QueryBuilder ExceptNrKSeFFaZaliczkowej()
            => ExceptField("NrKSeFFaZaliczkowej");
        
        /// <summary>
        /// All three entries are plain names with no nested builder type. They must match the
        /// strings used by the With and Except methods above, letter for letter.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "NrKSeFZN" },
            new GraphQlFieldMetadata { Name = "NrFaZaliczkowej" },
            new GraphQlFieldMetadata { Name = "NrKSeFFaZaliczkowej" }
        };
    }
}
