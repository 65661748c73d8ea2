/*
 * Builds the selection for the GraphQL type "ZalacznikV3" by chaining With and Except calls. These
 * forward a field name, an optional alias and skip/include directives to the base class, with a
 * nested builder for the two object fields. AllFields exposes a static four-entry table that flags
 * which fields are complex and which builder type each object field expects.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class ZalacznikV3QueryBuilder : GraphQlQueryBuilder<ZalacznikV3QueryBuilder>
    {
        protected override string TypeName => "ZalacznikV3";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// This is a scalar field, so only the name, the alias and the directive array are
        /// forwarded.
        /// </summary>
        public ZalacznikV3QueryBuilder WithNaglowek(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Naglowek", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public ZalacznikV3QueryBuilder ExceptNaglowek()
        {
            return ExceptField("Naglowek");
        }

        /// <summary>
        /// The ZalacznikV3MetaDaneQueryBuilder passed in defines what is selected inside MetaDane.
        /// </summary>
        public ZalacznikV3QueryBuilder WithMetaDane(ZalacznikV3MetaDaneQueryBuilder zalacznikV3MetaDaneQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("MetaDane", alias, zalacznikV3MetaDaneQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public ZalacznikV3QueryBuilder ExceptMetaDane()
        {
            return ExceptField("MetaDane");
        }

        /// <summary>
        /// Tekst is forwarded through WithScalarField with no nested builder, although its table
        /// entry sets IsComplex without naming a builder type.
        /// </summary>
        public ZalacznikV3QueryBuilder WithTekst(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Tekst", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public ZalacznikV3QueryBuilder ExceptTekst()
        {
            return ExceptField("Tekst");
        }

        /// <summary>
        /// The passed ZalacznikV3TabelaQueryBuilder carries the whole sub-selection for Tabela.
        /// </summary>
        public ZalacznikV3QueryBuilder WithTabela(ZalacznikV3TabelaQueryBuilder zalacznikV3TabelaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Tabela", alias, zalacznikV3TabelaQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public ZalacznikV3QueryBuilder ExceptTabela()
        {
            return ExceptField("Tabela");
        }

        public ZalacznikV3QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Three of the four entries are complex; only MetaDane and Tabela name builder types,
        /// matching the two WithObjectField calls.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Naglowek" },new GraphQlFieldMetadata { Name = "MetaDane", IsComplex = true, QueryBuilderType = typeof(ZalacznikV3MetaDaneQueryBuilder) },new GraphQlFieldMetadata { Name = "Tekst", IsComplex = true },new GraphQlFieldMetadata { Name = "Tabela", IsComplex = true, QueryBuilderType = typeof(ZalacznikV3TabelaQueryBuilder) }        };
    }
}
