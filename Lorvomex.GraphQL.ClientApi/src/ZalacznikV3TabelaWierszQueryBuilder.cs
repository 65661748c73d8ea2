/*
 * Describes the ZalacznikV3TabelaWiersz GraphQL type for the fluent query builder, with one field,
 * WierszKomentarz, reached through a single With/Except pair.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Wiersz tabeli
    /// </summary>
    public  class ZalacznikV3TabelaWierszQueryBuilder : GraphQlQueryBuilder<ZalacznikV3TabelaWierszQueryBuilder>
    {
        protected override string TypeName => "ZalacznikV3TabelaWiersz";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// This entry sets IsComplex but no QueryBuilderType, and WithWierszKomentarz requests it
        /// through WithScalarField without a nested builder argument.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "WierszKomentarz", IsComplex = true},
        };
        public ZalacznikV3TabelaWierszQueryBuilder WithWierszKomentarz(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WierszKomentarz", alias, new GraphQlDirective[]{skip, include});
        }

        public ZalacznikV3TabelaWierszQueryBuilder ExceptWierszKomentarz()
        {
            return ExceptField("WierszKomentarz");
        }

    }
}
