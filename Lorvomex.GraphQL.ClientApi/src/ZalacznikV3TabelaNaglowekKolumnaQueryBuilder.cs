/*
 * Describes the ZalacznikV3TabelaNaglowekKolumna GraphQL type for the fluent query builder, with
 * two scalar fields, NaglowekKomentarz and Typ. Each With method forwards its literal, alias and
 * two-slot directive array to WithScalarField, and each Except method forwards the literal to
 * ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Nagłówek tabeli
    /// </summary>
    public  class ZalacznikV3TabelaNaglowekKolumnaQueryBuilder : GraphQlQueryBuilder<ZalacznikV3TabelaNaglowekKolumnaQueryBuilder>
    {
        protected override string TypeName => "ZalacznikV3TabelaNaglowekKolumna";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Two scalar entries. Typ is a field inside this type and is separate from TypeName above,
        /// which returns the type's own name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "NaglowekKomentarz"},
            new GraphQlFieldMetadata {Name = "Typ"},
        };
        public ZalacznikV3TabelaNaglowekKolumnaQueryBuilder WithNaglowekKomentarz(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NaglowekKomentarz", alias, new GraphQlDirective[]{skip, include});
        }

        public ZalacznikV3TabelaNaglowekKolumnaQueryBuilder ExceptNaglowekKomentarz()
        {
            return ExceptField("NaglowekKomentarz");
        }


        /// <summary>
        /// Example: WithTyp("t") passes "Typ" with alias "t" and directives {null, null}.
        /// </summary>
        public ZalacznikV3TabelaNaglowekKolumnaQueryBuilder WithTyp(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Typ", alias, new GraphQlDirective[]{skip, include});
        }

        public ZalacznikV3TabelaNaglowekKolumnaQueryBuilder ExceptTyp()
        {
            return ExceptField("Typ");
        }

    }
}
