/*
 * Describes the TZamowienie GraphQL type for the fluent query builder, with two scalar fields,
 * DataZamowienia and NrZamowienia. Each With method forwards its literal, alias and two-slot
 * directive array to WithScalarField, and each Except method forwards the literal to ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TZamowienieQueryBuilder : GraphQlQueryBuilder<TZamowienieQueryBuilder>
    {
        protected override string TypeName => "TZamowienie";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Both entries set only Name, so both are scalars and neither With method takes a nested
        /// builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "DataZamowienia"},
            new GraphQlFieldMetadata {Name = "NrZamowienia"},
        };
        public TZamowienieQueryBuilder WithDataZamowienia(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataZamowienia", alias, new GraphQlDirective[]{skip, include});
        }

        public TZamowienieQueryBuilder ExceptDataZamowienia()
        {
            return ExceptField("DataZamowienia");
        }


        /// <summary>
        /// Returns TZamowienieQueryBuilder, so WithDataZamowienia().WithNrZamowienia() can be
        /// chained.
        /// </summary>
        public TZamowienieQueryBuilder WithNrZamowienia(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrZamowienia", alias, new GraphQlDirective[]{skip, include});
        }

        public TZamowienieQueryBuilder ExceptNrZamowienia()
        {
            return ExceptField("NrZamowienia");
        }

    }
}
