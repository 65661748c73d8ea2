/*
 * Describes the TZaplataCzesciowa GraphQL type for the fluent query builder, with three scalar
 * fields: Data, Kwota and FormaPlatnosci. Each With method forwards its literal, alias and
 * directives to WithScalarField, and each Except method forwards the literal to ExceptField; all
 * of them return the builder for chaining.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TZaplataCzesciowaQueryBuilder : GraphQlQueryBuilder<TZaplataCzesciowaQueryBuilder>
    {
        protected override string TypeName => "TZaplataCzesciowa";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "Data"},
            new GraphQlFieldMetadata {Name = "Kwota"},
            new GraphQlFieldMetadata {Name = "FormaPlatnosci"},
        };
        /// <summary>
        /// The literal is simply "Data", and this short string is what the base class receives.
        /// </summary>
        public TZaplataCzesciowaQueryBuilder WithData(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Data", alias, new GraphQlDirective[]{skip, include});
        }

        public TZaplataCzesciowaQueryBuilder ExceptData()
        {
            return ExceptField("Data");
        }


        /// <summary>
        /// Kwota is requested as a scalar; this builder neither formats nor parses its value.
        /// </summary>
        public TZaplataCzesciowaQueryBuilder WithKwota(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Kwota", alias, new GraphQlDirective[]{skip, include});
        }

        public TZaplataCzesciowaQueryBuilder ExceptKwota()
        {
            return ExceptField("Kwota");
        }


        public TZaplataCzesciowaQueryBuilder WithFormaPlatnosci(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FormaPlatnosci", alias, new GraphQlDirective[]{skip, include});
        }

        public TZaplataCzesciowaQueryBuilder ExceptFormaPlatnosci()
        {
            return ExceptField("FormaPlatnosci");
        }

    }
}
