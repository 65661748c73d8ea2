/*
 * Describes the TNowySrodekTransportuV2 GraphQL type for a fluent query builder. A static table
 * lists its seventeen field names. For each field, a With method passes the name, alias and
 * directives to the inherited WithScalarField, and an Except method passes the same name to
 * ExceptField. Every method returns the builder typed as TNowySrodekTransportuV2QueryBuilder, so
 * calls chain. No entry is marked complex, so no method takes a nested builder; the table is
 * static and shared by all instances.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

#pragma warning disable 1591

namespace Lorvomex.GraphQL.ClientApi
{
    public  class TNowySrodekTransportuV2QueryBuilder : GraphQlQueryBuilder<TNowySrodekTransportuV2QueryBuilder>
    {
        /// <summary>
        /// Fixed type name that the base class reads through this override; a change to the schema
        /// type name needs a change to this literal.
        /// </summary>
        protected override string TypeName => "TNowySrodekTransportuV2";


        /// <summary>
        /// Exposes the static array as IReadOnlyList, so every instance returns the same seventeen
        /// entries and the interface offers no writable indexer.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The order matches the With/Except pairs below. Each entry sets only Name, leaving
        /// IsComplex and QueryBuilderType unset; in TTransportQueryBuilder, object fields set both.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata {Name = "DataDopuszczenia"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyPrzebieg"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyNumerVIN"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyNumerNadwozia"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyNumerPodwozia"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyNumerRamy"},
            new GraphQlFieldMetadata {Name = "PojazdLadowyTyp"},
            new GraphQlFieldMetadata {Name = "NowySrodekTransportuKolor"},
            new GraphQlFieldMetadata {Name = "NowySrodekTransportuModel"},
            new GraphQlFieldMetadata {Name = "NowySrodekTransportuMarka"},
            new GraphQlFieldMetadata {Name = "NowySrodekTransportuNumerRejestracyjny"},
            new GraphQlFieldMetadata {Name = "NowySrodekTransportuRokProdukcji"},
            new GraphQlFieldMetadata {Name = "JednostkaPlywajacaLiczbaUzytychGodzinRoboczych"},
            new GraphQlFieldMetadata {Name = "JednostkaPlywajacaNumerKadluba"},
            new GraphQlFieldMetadata {Name = "StatekPowietrznyLiczbaUzytychGodzinRoboczych"},
            new GraphQlFieldMetadata {Name = "StatekPowietrznyNumerFabryczny"},
            new GraphQlFieldMetadata {Name = "NumerWierszaFaktury"},
        };
        /// <summary>
        /// alias defaults to null. The directive array always has two slots, skip first and include
        /// second, and an omitted directive leaves its slot null, so the base helper gets nulls
        /// rather than a shorter array.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithDataDopuszczenia(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataDopuszczenia", alias, new GraphQlDirective[]{skip, include});
        }

        /// <summary>
        /// Passes the same literal as WithDataDopuszczenia; the two strings and the table entry
        /// must agree for With and Except to name one field.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder ExceptDataDopuszczenia()
        {
            return ExceptField("DataDopuszczenia");
        }


        /// <summary>
        /// As in every method here, the field name is a hand-written string that also appears in
        /// AllFieldMetadata, so renaming a field means editing three places: the table entry, this
        /// call and the matching Except call.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyPrzebieg(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyPrzebieg", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyPrzebieg()
        {
            return ExceptField("PojazdLadowyPrzebieg");
        }


        /// <summary>
        /// The method name is spelled Vin, but the string sent is "PojazdLadowyNumerVIN", the same
        /// as the table entry; the literal, not the C# name, is what reaches the base class.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyNumerVin(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyNumerVIN", alias, new GraphQlDirective[]{skip, include});
        }

        /// <summary>
        /// Also uses the upper-case VIN literal, so With and Except agree on one field name.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyNumerVin()
        {
            return ExceptField("PojazdLadowyNumerVIN");
        }


        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyNumerNadwozia(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyNumerNadwozia", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyNumerNadwozia()
        {
            return ExceptField("PojazdLadowyNumerNadwozia");
        }


        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyNumerPodwozia(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyNumerPodwozia", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyNumerPodwozia()
        {
            return ExceptField("PojazdLadowyNumerPodwozia");
        }


        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyNumerRamy(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyNumerRamy", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyNumerRamy()
        {
            return ExceptField("PojazdLadowyNumerRamy");
        }


        /// <summary>
        /// Last of the six PojazdLadowy-prefixed fields; the next five share the
        /// NowySrodekTransportu prefix.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithPojazdLadowyTyp(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PojazdLadowyTyp", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptPojazdLadowyTyp()
        {
            return ExceptField("PojazdLadowyTyp");
        }


        public TNowySrodekTransportuV2QueryBuilder WithNowySrodekTransportuKolor(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NowySrodekTransportuKolor", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNowySrodekTransportuKolor()
        {
            return ExceptField("NowySrodekTransportuKolor");
        }


        public TNowySrodekTransportuV2QueryBuilder WithNowySrodekTransportuModel(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NowySrodekTransportuModel", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNowySrodekTransportuModel()
        {
            return ExceptField("NowySrodekTransportuModel");
        }


        public TNowySrodekTransportuV2QueryBuilder WithNowySrodekTransportuMarka(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NowySrodekTransportuMarka", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNowySrodekTransportuMarka()
        {
            return ExceptField("NowySrodekTransportuMarka");
        }


        /// <summary>
        /// The table entry carries no IsComplex flag, so NumerRejestracyjny is requested as a
        /// scalar and the call takes nothing beyond alias and directives.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithNowySrodekTransportuNumerRejestracyjny(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NowySrodekTransportuNumerRejestracyjny", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNowySrodekTransportuNumerRejestracyjny()
        {
            return ExceptField("NowySrodekTransportuNumerRejestracyjny");
        }


        /// <summary>
        /// Example: WithNowySrodekTransportuRokProdukcji() with no arguments passes
        /// "NowySrodekTransportuRokProdukcji", alias null and the array {null, null}.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithNowySrodekTransportuRokProdukcji(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NowySrodekTransportuRokProdukcji", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNowySrodekTransportuRokProdukcji()
        {
            return ExceptField("NowySrodekTransportuRokProdukcji");
        }


        /// <summary>
        /// This field and StatekPowietrznyLiczbaUzytychGodzinRoboczych share the
        /// LiczbaUzytychGodzinRoboczych suffix; only their prefixes keep them apart, so choose the
        /// method by prefix.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithJednostkaPlywajacaLiczbaUzytychGodzinRoboczych(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("JednostkaPlywajacaLiczbaUzytychGodzinRoboczych", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptJednostkaPlywajacaLiczbaUzytychGodzinRoboczych()
        {
            return ExceptField("JednostkaPlywajacaLiczbaUzytychGodzinRoboczych");
        }


        public TNowySrodekTransportuV2QueryBuilder WithJednostkaPlywajacaNumerKadluba(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("JednostkaPlywajacaNumerKadluba", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptJednostkaPlywajacaNumerKadluba()
        {
            return ExceptField("JednostkaPlywajacaNumerKadluba");
        }


        public TNowySrodekTransportuV2QueryBuilder WithStatekPowietrznyLiczbaUzytychGodzinRoboczych(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StatekPowietrznyLiczbaUzytychGodzinRoboczych", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptStatekPowietrznyLiczbaUzytychGodzinRoboczych()
        {
            return ExceptField("StatekPowietrznyLiczbaUzytychGodzinRoboczych");
        }


        public TNowySrodekTransportuV2QueryBuilder WithStatekPowietrznyNumerFabryczny(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("StatekPowietrznyNumerFabryczny", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptStatekPowietrznyNumerFabryczny()
        {
            return ExceptField("StatekPowietrznyNumerFabryczny");
        }


        /// <summary>
        /// NumerWierszaFaktury is the final table entry; a new field needs a table entry plus a
        /// With/Except pair written in the same shape.
        /// </summary>
        public TNowySrodekTransportuV2QueryBuilder WithNumerWierszaFaktury(string alias = default, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NumerWierszaFaktury", alias, new GraphQlDirective[]{skip, include});
        }

        public TNowySrodekTransportuV2QueryBuilder ExceptNumerWierszaFaktury()
        {
            return ExceptField("NumerWierszaFaktury");
        }

    }
}
