/*
 * Describes the TUmowa GraphQL type for the fluent query builder, with two scalar fields,
 * DataUmowy and NrUmowy. Each With method forwards its literal, alias and two-slot directive array
 * to WithScalarField, and each Except method forwards the literal to ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TUmowaQueryBuilder : GraphQlQueryBuilder<TUmowaQueryBuilder>
    {
        protected override string TypeName => "TUmowa";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "DataUmowy"},
            new GraphQlFieldMetadata {Name = "NrUmowy"},
        };
        public TUmowaQueryBuilder WithDataUmowy(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataUmowy", alias, new GraphQlDirective[]{skip, include});
        }

        public TUmowaQueryBuilder ExceptDataUmowy()
        {
            return ExceptField("DataUmowy");
        }


        /// <summary>
        /// Example: builder.WithDataUmowy().WithNrUmowy(alias: "nr") chains, and the second call
        /// passes "NrUmowy" with alias "nr" and directives {null, null}.
        /// </summary>
        public TUmowaQueryBuilder WithNrUmowy(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrUmowy", alias, new GraphQlDirective[]{skip, include});
        }

        public TUmowaQueryBuilder ExceptNrUmowy()
        {
            return ExceptField("NrUmowy");
        }

    }
}
