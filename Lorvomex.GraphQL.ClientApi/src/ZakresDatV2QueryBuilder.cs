/*
 * Builds GraphQL selections for the ZakresDatV2 type, which has two scalar fields, DataOd and
 * DataDo. Each is added with an optional alias and skip and include directives, or removed by
 * name, and every call returns ZakresDatV2QueryBuilder for chaining.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ZakresDatV2QueryBuilder : GraphQlQueryBuilder<ZakresDatV2QueryBuilder>
    {
        protected override string TypeName => "ZakresDatV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// Selecting DataOd does not bring in DataDo. Each bound has to be requested on its own.
        /// </summary>
        public ZakresDatV2QueryBuilder WithDataOd(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("DataOd", alias, new GraphQlDirective[] { skip, include }, null);
        
        public ZakresDatV2QueryBuilder ExceptDataOd()
            => ExceptField("DataOd");
        
        public ZakresDatV2QueryBuilder WithDataDo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("DataDo", alias, new GraphQlDirective[] { skip, include }, null);
        
        public ZakresDatV2QueryBuilder ExceptDataDo()
            => ExceptField("DataDo");
        
        /// <summary>
        /// The two plain scalar entries mirror the method pairs above and are what AllFields
        /// returns.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "DataOd" },
            new GraphQlFieldMetadata { Name = "DataDo" }
        };
    }
}
