/*
 * Selects which fields of the GraphQL type NaglowekV3 a query will request, as a builder on top of
 * the generic GraphQlQueryBuilder base. Each field has a With method and an Except method. The
 * With method hands the base class the exact schema field name, an optional alias and the
 * skip/include directives. The Except method hands over the name alone. Both return this builder
 * type, so selections can be written as one chained expression. Scalar fields go through
 * WithScalarField. The four object fields take a child builder for their nested type and go
 * through WithObjectField. The static metadata table lists the same eighteen fields in the same
 * order, and AllFields reports it.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class NaglowekV3QueryBuilder : GraphQlQueryBuilder<NaglowekV3QueryBuilder>
    {
        /// <summary>
        /// The GraphQL type name, supplied to the base class through this override. GraphQL names
        /// are case-sensitive, so the spelling and the V3 suffix must match the schema exactly.
        /// </summary>
        protected override string TypeName => "NaglowekV3";
        
        /// <summary>
        /// Returns the single static table rather than a per-instance list, so every
        /// NaglowekV3QueryBuilder reports the same fields. Exposing it as IReadOnlyList keeps the
        /// element setters out of the public signature.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Skip and include both default to null. They are always packed into a two-slot array in
        /// skip-then-include order, so the array has length two even when neither directive is
        /// given. The trailing null argument is forwarded to the base unchanged.
        /// </summary>
        public NaglowekV3QueryBuilder WithKodWaluty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KodWaluty", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        /// <summary>
        /// Uses the same literal as WithKodWaluty. A typo in either string would make the pair
        /// target different fields even though the method names still match.
        /// </summary>
        public NaglowekV3QueryBuilder ExceptKodWaluty()
        {
            return ExceptField("KodWaluty");
        }
        public NaglowekV3QueryBuilder WithRodzajFaktury(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RodzajFaktury", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptRodzajFaktury()
        {
            return ExceptField("RodzajFaktury");
        }
        /// <summary>
        /// DataWystawienia and DataDostawy are selected as scalars. Whatever form the schema gives
        /// them comes back as a single value, with no nested selection to build.
        /// </summary>
        public NaglowekV3QueryBuilder WithDataWystawienia(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataWystawienia", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptDataWystawienia()
        {
            return ExceptField("DataWystawienia");
        }
        public NaglowekV3QueryBuilder WithDataDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataDostawy", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptDataDostawy()
        {
            return ExceptField("DataDostawy");
        }
        /// <summary>
        /// The literal is the shortened "MiejsceWystaw", exactly as in the metadata table, not a
        /// longer spelled-out name.
        /// </summary>
        public NaglowekV3QueryBuilder WithMiejsceWystaw(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("MiejsceWystaw", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptMiejsceWystaw()
        {
            return ExceptField("MiejsceWystaw");
        }
        public NaglowekV3QueryBuilder WithNumer(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Numer", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptNumer()
        {
            return ExceptField("Numer");
        }
        /// <summary>
        /// The method reads Wz, but the field literal is upper-case "WZ". Because GraphQL names are
        /// case-sensitive, the string literal, not the method name, decides which field is
        /// requested.
        /// </summary>
        public NaglowekV3QueryBuilder WithWz(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("WZ", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptWz()
        {
            return ExceptField("WZ");
        }
        /// <summary>
        /// KwotaBrutto, KwotaNetto and KwotaVat are three independent scalar selections. Requesting
        /// one does not pull in the others, so each total must be asked for on its own.
        /// </summary>
        public NaglowekV3QueryBuilder WithKwotaBrutto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KwotaBrutto", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptKwotaBrutto()
        {
            return ExceptField("KwotaBrutto");
        }
        public NaglowekV3QueryBuilder WithKwotaNetto(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KwotaNetto", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptKwotaNetto()
        {
            return ExceptField("KwotaNetto");
        }
        public NaglowekV3QueryBuilder WithKwotaVat(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KwotaVat", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptKwotaVat()
        {
            return ExceptField("KwotaVat");
        }
        /// <summary>
        /// As with WZ, the schema names FP and TP are sent in upper case, while the methods are
        /// spelled Fp and Tp.
        /// </summary>
        public NaglowekV3QueryBuilder WithFp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FP", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptFp()
        {
            return ExceptField("FP");
        }
        public NaglowekV3QueryBuilder WithTp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TP", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptTp()
        {
            return ExceptField("TP");
        }
        /// <summary>
        /// Object fields need a child builder that describes the sub-selection of DodatkowyOpis.
        /// Its type, DodatkowyOpisPolaV2QueryBuilder, is the same one recorded for this field in
        /// AllFieldMetadata.
        /// </summary>
        public NaglowekV3QueryBuilder WithDodatkowyOpis(DodatkowyOpisPolaV2QueryBuilder dodatkowyOpisPolaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("DodatkowyOpis", alias, dodatkowyOpisPolaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptDodatkowyOpis()
        {
            return ExceptField("DodatkowyOpis");
        }
        /// <summary>
        /// The child builder sits between the field name and the alias in the base call. That
        /// argument order differs from WithScalarField, which has no builder slot.
        /// </summary>
        public NaglowekV3QueryBuilder WithFakturaZaliczkowa(FakturaZaliczkowaV2QueryBuilder fakturaZaliczkowaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("FakturaZaliczkowa", alias, fakturaZaliczkowaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptFakturaZaliczkowa()
        {
            return ExceptField("FakturaZaliczkowa");
        }
        /// <summary>
        /// KursWalutyZaliczka is a scalar even though it sits between two object fields, so it
        /// takes no child builder.
        /// </summary>
        public NaglowekV3QueryBuilder WithKursWalutyZaliczka(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("KursWalutyZaliczka", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptKursWalutyZaliczka()
        {
            return ExceptField("KursWalutyZaliczka");
        }
        /// <summary>
        /// OkresFaktury is built from ZakresDatV2QueryBuilder, whose name does not echo the
        /// field's. The link between them exists only in this signature and in the matching
        /// metadata entry.
        /// </summary>
        public NaglowekV3QueryBuilder WithOkresFaktury(ZakresDatV2QueryBuilder zakresDatV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("OkresFaktury", alias, zakresDatV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptOkresFaktury()
        {
            return ExceptField("OkresFaktury");
        }
        /// <summary>
        /// ZwrotAkcyzy is a plain scalar selection, with only alias and directives to set.
        /// </summary>
        public NaglowekV3QueryBuilder WithZwrotAkcyzy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZwrotAkcyzy", alias, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptZwrotAkcyzy()
        {
            return ExceptField("ZwrotAkcyzy");
        }
        /// <summary>
        /// Last of the four object fields. Like the others, it forwards the caller's child builder
        /// as given and wraps the directives in a fresh two-slot array.
        /// </summary>
        public NaglowekV3QueryBuilder WithZaliczkaCzesciowa(ZaliczkaCzesciowaV2QueryBuilder zaliczkaCzesciowaV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("ZaliczkaCzesciowa", alias, zaliczkaCzesciowaV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }
                
        public NaglowekV3QueryBuilder ExceptZaliczkaCzesciowa()
        {
            return ExceptField("ZaliczkaCzesciowa");
        }

        /// <summary>
        /// Parameterless, so a fresh builder can be made with new and passed into a parent
        /// builder's object-field method. Both base constructor arguments are left null.
        /// </summary>
        public NaglowekV3QueryBuilder() : base(null, null)
        {
        }      
        
        /// <summary>
        /// One entry per selectable field, in the same order as the method pairs above. Each entry
        /// that carries a QueryBuilderType names exactly the child builder type its With method
        /// accepts. Adding a field therefore means adding a With/Except pair and a table entry
        /// together.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "KodWaluty"},
            new GraphQlFieldMetadata { Name = "RodzajFaktury"},
            new GraphQlFieldMetadata { Name = "DataWystawienia"},
            new GraphQlFieldMetadata { Name = "DataDostawy"},
            new GraphQlFieldMetadata { Name = "MiejsceWystaw"},
            new GraphQlFieldMetadata { Name = "Numer"},
            new GraphQlFieldMetadata { Name = "WZ", IsComplex = true},
            new GraphQlFieldMetadata { Name = "KwotaBrutto"},
            new GraphQlFieldMetadata { Name = "KwotaNetto"},
            new GraphQlFieldMetadata { Name = "KwotaVat"},
            new GraphQlFieldMetadata { Name = "FP"},
            new GraphQlFieldMetadata { Name = "TP"},
            new GraphQlFieldMetadata { Name = "DodatkowyOpis", IsComplex = true, QueryBuilderType = typeof(DodatkowyOpisPolaV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "FakturaZaliczkowa", IsComplex = true, QueryBuilderType = typeof(FakturaZaliczkowaV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "KursWalutyZaliczka"},
            new GraphQlFieldMetadata { Name = "OkresFaktury", IsComplex = true, QueryBuilderType = typeof(ZakresDatV2QueryBuilder)},
            new GraphQlFieldMetadata { Name = "ZwrotAkcyzy"},
            new GraphQlFieldMetadata { Name = "ZaliczkaCzesciowa", IsComplex = true, QueryBuilderType = typeof(ZaliczkaCzesciowaV2QueryBuilder)}
        };
    }
}
