/*
 * Describes the TTerminPlatnosciOpisV3 GraphQL type for the fluent query builder, with three
 * scalar fields: Ilosc, Jednostka and ZdarzeniePoczatkowe. Each field gets a With method that
 * forwards its literal, alias and directives to WithScalarField, and an Except method that
 * forwards the literal to ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TTerminPlatnosciOpisV3QueryBuilder : GraphQlQueryBuilder<TTerminPlatnosciOpisV3QueryBuilder>
    {
        protected override string TypeName => "TTerminPlatnosciOpisV3";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The table order matches the order of the method pairs below, and each entry sets only
        /// its Name.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "Ilosc"},
            new GraphQlFieldMetadata {Name = "Jednostka"},
            new GraphQlFieldMetadata {Name = "ZdarzeniePoczatkowe"},
        };
        /// <summary>
        /// With no arguments, alias is null and the directive array is {null, null}, with skip
        /// first and include second.
        /// </summary>
        public TTerminPlatnosciOpisV3QueryBuilder WithIlosc(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Ilosc", alias, new GraphQlDirective[]{skip, include});
        }

        public TTerminPlatnosciOpisV3QueryBuilder ExceptIlosc()
        {
            return ExceptField("Ilosc");
        }


        public TTerminPlatnosciOpisV3QueryBuilder WithJednostka(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Jednostka", alias, new GraphQlDirective[]{skip, include});
        }

        public TTerminPlatnosciOpisV3QueryBuilder ExceptJednostka()
        {
            return ExceptField("Jednostka");
        }


        public TTerminPlatnosciOpisV3QueryBuilder WithZdarzeniePoczatkowe(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZdarzeniePoczatkowe", alias, new GraphQlDirective[]{skip, include});
        }

        public TTerminPlatnosciOpisV3QueryBuilder ExceptZdarzeniePoczatkowe()
        {
            return ExceptField("ZdarzeniePoczatkowe");
        }

    }
}
