/*
 * Describes the TTransport GraphQL type for the fluent query builder. A static table lists
 * fourteen fields: ten scalars and four objects. The objects are Przewoznik, typed with
 * PodmiotQueryBuilder, and WysylkaZ, WysylkaPrzez and WysylkaDo, typed with AdresQueryBuilder.
 * Scalar With methods forward a literal, alias and directives to WithScalarField, while object
 * With methods also take a nested builder and pass it to WithObjectField. Every Except method
 * forwards only the literal to ExceptField, and all methods return TTransportQueryBuilder so calls
 * chain.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TTransportQueryBuilder : GraphQlQueryBuilder<TTransportQueryBuilder>
    {
        /// <summary>
        /// Fixed type name that the base class reads through this override.
        /// </summary>
        protected override string TypeName => "TTransport";


        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The four entries with IsComplex also set QueryBuilderType, which is the parameter type
        /// of the matching With method, so the table and those signatures must change together.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "RodzajTransportu"},
            new GraphQlFieldMetadata {Name = "TransportInny"},
            new GraphQlFieldMetadata {Name = "OpisInnegoTransportu"},
            new GraphQlFieldMetadata {Name = "Przewoznik", IsComplex = true, QueryBuilderType = typeof(PodmiotQueryBuilder)},
            new GraphQlFieldMetadata {Name = "NrZleceniaTransportu"},
            new GraphQlFieldMetadata {Name = "OpisLadunku"},
            new GraphQlFieldMetadata {Name = "JednostkaOpakowania"},
            new GraphQlFieldMetadata {Name = "LadunekInny"},
            new GraphQlFieldMetadata {Name = "OpisInnegoLadunku"},
            new GraphQlFieldMetadata {Name = "DataGodzRozpTransportu"},
            new GraphQlFieldMetadata {Name = "DataGodzZakTransportu"},
            new GraphQlFieldMetadata {Name = "WysylkaZ", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder)},
            new GraphQlFieldMetadata {Name = "WysylkaPrzez", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder)},
            new GraphQlFieldMetadata {Name = "WysylkaDo", IsComplex = true, QueryBuilderType = typeof(AdresQueryBuilder)},
        };
        /// <summary>
        /// Scalar pattern: with no arguments the call passes alias null and directives {null,
        /// null}, with skip in the first slot and include in the second.
        /// </summary>
        public TTransportQueryBuilder WithRodzajTransportu(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RodzajTransportu", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptRodzajTransportu()
        {
            return ExceptField("RodzajTransportu");
        }


        /// <summary>
        /// TransportInny and OpisInnegoTransportu are separate fields, and each method passes only
        /// its own literal, so requesting both takes two calls.
        /// </summary>
        public TTransportQueryBuilder WithTransportInny(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TransportInny", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptTransportInny()
        {
            return ExceptField("TransportInny");
        }


        public TTransportQueryBuilder WithOpisInnegoTransportu(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisInnegoTransportu", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptOpisInnegoTransportu()
        {
            return ExceptField("OpisInnegoTransportu");
        }


        /// <summary>
        /// Here the nested builder comes before alias, unlike the scalar methods where alias comes
        /// first. WithObjectField receives the builder as its third argument, after name and alias.
        /// </summary>
        public TTransportQueryBuilder WithPrzewoznik(PodmiotQueryBuilder podmiotQueryBuilder, string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Przewoznik", alias, podmiotQueryBuilder, new GraphQlDirective[]{skip, include});
        }

        /// <summary>
        /// Except takes no nested builder; the literal alone identifies the object field.
        /// </summary>
        public TTransportQueryBuilder ExceptPrzewoznik()
        {
            return ExceptField("Przewoznik");
        }


        /// <summary>
        /// NrZleceniaTransportu follows the scalar pattern; an alias, when given, is passed
        /// unchanged to WithScalarField.
        /// </summary>
        public TTransportQueryBuilder WithNrZleceniaTransportu(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NrZleceniaTransportu", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptNrZleceniaTransportu()
        {
            return ExceptField("NrZleceniaTransportu");
        }


        public TTransportQueryBuilder WithOpisLadunku(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisLadunku", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptOpisLadunku()
        {
            return ExceptField("OpisLadunku");
        }


        public TTransportQueryBuilder WithJednostkaOpakowania(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("JednostkaOpakowania", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptJednostkaOpakowania()
        {
            return ExceptField("JednostkaOpakowania");
        }


        /// <summary>
        /// As with TransportInny, LadunekInny and OpisInnegoLadunku are requested through separate
        /// calls, each with its own literal.
        /// </summary>
        public TTransportQueryBuilder WithLadunekInny(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LadunekInny", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptLadunekInny()
        {
            return ExceptField("LadunekInny");
        }


        public TTransportQueryBuilder WithOpisInnegoLadunku(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisInnegoLadunku", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptOpisInnegoLadunku()
        {
            return ExceptField("OpisInnegoLadunku");
        }


        /// <summary>
        /// DataGodzRozpTransportu and DataGodzZakTransportu are plain scalar entries; nothing here
        /// parses or formats their values.
        /// </summary>
        public TTransportQueryBuilder WithDataGodzRozpTransportu(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataGodzRozpTransportu", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptDataGodzRozpTransportu()
        {
            return ExceptField("DataGodzRozpTransportu");
        }


        public TTransportQueryBuilder WithDataGodzZakTransportu(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataGodzZakTransportu", alias, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptDataGodzZakTransportu()
        {
            return ExceptField("DataGodzZakTransportu");
        }


        /// <summary>
        /// WysylkaZ, WysylkaPrzez and WysylkaDo all take AdresQueryBuilder, but each With call
        /// receives its own builder argument, so the three can be given different builders.
        /// </summary>
        public TTransportQueryBuilder WithWysylkaZ(AdresQueryBuilder adresQueryBuilder, string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WysylkaZ", alias, adresQueryBuilder, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptWysylkaZ()
        {
            return ExceptField("WysylkaZ");
        }


        /// <summary>
        /// Example: WithWysylkaZ(a).WithWysylkaPrzez(b) makes two WithObjectField calls, passing a
        /// with "WysylkaZ" and b with "WysylkaPrzez".
        /// </summary>
        public TTransportQueryBuilder WithWysylkaPrzez(AdresQueryBuilder adresQueryBuilder, string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WysylkaPrzez", alias, adresQueryBuilder, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptWysylkaPrzez()
        {
            return ExceptField("WysylkaPrzez");
        }


        /// <summary>
        /// Last table entry. The three address methods differ only in the literal they pass, so the
        /// literal is the only thing that tells them apart.
        /// </summary>
        public TTransportQueryBuilder WithWysylkaDo(AdresQueryBuilder adresQueryBuilder, string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("WysylkaDo", alias, adresQueryBuilder, new GraphQlDirective[]{skip, include});
        }

        public TTransportQueryBuilder ExceptWysylkaDo()
        {
            return ExceptField("WysylkaDo");
        }

    }
}
