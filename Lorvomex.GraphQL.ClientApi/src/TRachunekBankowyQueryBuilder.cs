/*
 * Describes the TRachunekBankowy GraphQL type for the fluent query builder. Four scalar field
 * names sit in a static table. For each, a With method forwards the name, alias and a two-slot
 * directive array to WithScalarField, and an Except method forwards the name to ExceptField.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TRachunekBankowyQueryBuilder : GraphQlQueryBuilder<TRachunekBankowyQueryBuilder>
    {
        protected override string TypeName => "TRachunekBankowy";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "NrRBPL"},
            new GraphQlFieldMetadata {Name = "NrRBZagr"},
            new GraphQlFieldMetadata {Name = "SWIFT"},
            new GraphQlFieldMetadata {Name = "NazwaBanku"},
        };
        /// <summary>
        /// The C# names are normalised (WithNrRbpl, WithSwift), but the strings passed are "NrRBPL"
        /// and "SWIFT", matching the table; the literals are what the base class receives.
        /// </summary>
        public TRachunekBankowyQueryBuilder WithNrRbpl(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrRBPL", alias, new GraphQlDirective[]{skip, include});
        }

        public TRachunekBankowyQueryBuilder ExceptNrRbpl()
        {
            return ExceptField("NrRBPL");
        }


        /// <summary>
        /// The literal keeps the mixed case of "NrRBZagr", while the method is named WithNrRbZagr.
        /// </summary>
        public TRachunekBankowyQueryBuilder WithNrRbZagr(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrRBZagr", alias, new GraphQlDirective[]{skip, include});
        }

        public TRachunekBankowyQueryBuilder ExceptNrRbZagr()
        {
            return ExceptField("NrRBZagr");
        }


        public TRachunekBankowyQueryBuilder WithSwift(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SWIFT", alias, new GraphQlDirective[]{skip, include});
        }

        public TRachunekBankowyQueryBuilder ExceptSwift()
        {
            return ExceptField("SWIFT");
        }


        /// <summary>
        /// Returns the builder typed as TRachunekBankowyQueryBuilder, so a call such as
        /// WithSwift().WithNazwaBanku() chains.
        /// </summary>
        public TRachunekBankowyQueryBuilder WithNazwaBanku(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NazwaBanku", alias, new GraphQlDirective[]{skip, include});
        }

        public TRachunekBankowyQueryBuilder ExceptNazwaBanku()
        {
            return ExceptField("NazwaBanku");
        }

    }
}
