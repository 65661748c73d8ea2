/*
 * Builds GraphQL field selections for the AdresV2 type, which has four scalar fields. Each With
 * method adds one field under its exact schema name, with an optional alias and optional skip and
 * include directives. Each Except method removes that field by the same name. Both kinds return
 * this builder type, so calls can be chained, and the static metadata array at the end lists the
 * same four fields for AllFields.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class passes itself as the base's type argument, which lets the inherited helpers hand
    /// back AdresV2QueryBuilder rather than the base type.
    /// </summary>
    public class AdresV2QueryBuilder : GraphQlQueryBuilder<AdresV2QueryBuilder>
    {
        protected override string TypeName => "AdresV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The directive array always has two slots, skip first and include second, even when the
        /// caller leaves both null.
        /// </summary>
        public AdresV2QueryBuilder WithKodKraju(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("KodKraju", alias, new GraphQlDirective[] { skip, include }, null);
        
        public AdresV2QueryBuilder ExceptKodKraju()
            => ExceptField("KodKraju");
        
        public AdresV2QueryBuilder WithAdresL1(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("AdresL1", alias, new GraphQlDirective[] { skip, include }, null);
        
        public AdresV2QueryBuilder ExceptAdresL1()
            => ExceptField("AdresL1");
        
        public AdresV2QueryBuilder WithAdresL2(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("AdresL2", alias, new GraphQlDirective[] { skip, include }, null);
        
        public AdresV2QueryBuilder ExceptAdresL2()
            => ExceptField("AdresL2");
        
        /// <summary>
        /// The method is spelled Gln, but the query carries the literal "GLN". Only the string has
        /// to match the schema, so renaming the method leaves the query unchanged.
        /// </summary>
        public AdresV2QueryBuilder WithGln(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("GLN", alias, new GraphQlDirective[] { skip, include }, null);
        
        public AdresV2QueryBuilder ExceptGln()
            => ExceptField("GLN");
        
        /// <summary>
        /// One array is shared by every instance through AllFields. Its names must stay in step
        /// with the With and Except methods so that AllFields lists every field this builder can
        /// select.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "KodKraju" },
            new GraphQlFieldMetadata { Name = "AdresL1" },
            new GraphQlFieldMetadata { Name = "AdresL2" },
            new GraphQlFieldMetadata { Name = "GLN" }
        };
    }
}
