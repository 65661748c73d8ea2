/*
 * Describes the TTerminPlatnosci GraphQL type for the fluent query builder through two scalar
 * fields. Each field has a With method calling WithScalarField and an Except method calling
 * ExceptField, and both return the builder for chaining.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TTerminPlatnosciQueryBuilder : GraphQlQueryBuilder<TTerminPlatnosciQueryBuilder>
    {
        protected override string TypeName => "TTerminPlatnosci";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "TerminPlatnosci"},
            new GraphQlFieldMetadata {Name = "TerminPlatnosciOpis"},
        };
        public TTerminPlatnosciQueryBuilder WithTerminPlatnosci(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TerminPlatnosci", alias, new GraphQlDirective[]{skip, include});
        }

        public TTerminPlatnosciQueryBuilder ExceptTerminPlatnosci()
        {
            return ExceptField("TerminPlatnosci");
        }


        /// <summary>
        /// TerminPlatnosciOpis is listed without IsComplex, so it is requested as a plain scalar
        /// and this method takes no nested builder argument.
        /// </summary>
        public TTerminPlatnosciQueryBuilder WithTerminPlatnosciOpis(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TerminPlatnosciOpis", alias, new GraphQlDirective[]{skip, include});
        }

        public TTerminPlatnosciQueryBuilder ExceptTerminPlatnosciOpis()
        {
            return ExceptField("TerminPlatnosciOpis");
        }

    }
}
