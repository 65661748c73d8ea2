/*
 * Builds GraphQL selections for the TTransportV2 type, which mixes four object fields with ten
 * scalar fields. Object fields take a child builder that the caller prepares first: a
 * PodmiotV2QueryBuilder for Przewoznik, and an AdresV2QueryBuilder for each of WysylkaZ,
 * WysylkaPrzez and WysylkaDo. These are passed to WithObjectField, so the child's own selection
 * becomes the nested part of this field. Scalar fields go through WithScalarField as in the other
 * builders. Every Except method removes a field by name alone, and the static metadata array
 * records which fields are complex and which builder type each expects.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The class passes itself as the base's type argument, so chained calls return
    /// TTransportV2QueryBuilder whether they add object or scalar fields.
    /// </summary>
    public class TTransportV2QueryBuilder : GraphQlQueryBuilder<TTransportV2QueryBuilder>
    {
        protected override string TypeName => "TTransportV2";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        
        /// <summary>
        /// The child builder comes before the optional alias and directives. The object field gets
        /// the same two-slot directive array as the scalars and the same trailing null.
        /// </summary>
        public TTransportV2QueryBuilder WithPrzewoznik(PodmiotV2QueryBuilder podmiotV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithObjectField("Przewoznik", alias, podmiotV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        
        /// <summary>
        /// Removing an object field needs no child builder, because only the field name
        /// "Przewoznik" identifies it.
        /// </summary>
        public TTransportV2QueryBuilder ExceptPrzewoznik()
            => ExceptField("Przewoznik");
        
        /// <summary>
        /// WysylkaZ, WysylkaPrzez and WysylkaDo all take an AdresV2QueryBuilder. Each call can
        /// therefore nest a different choice of address fields under its own name.
        /// </summary>
        public TTransportV2QueryBuilder WithWysylkaZ(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithObjectField("WysylkaZ", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptWysylkaZ()
            => ExceptField("WysylkaZ");
        
        /// <summary>
        /// This passes the field name "WysylkaPrzez" and the given address builder. The nested
        /// selection is whatever that builder holds when it is passed.
        /// </summary>
        public TTransportV2QueryBuilder WithWysylkaPrzez(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithObjectField("WysylkaPrzez", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptWysylkaPrzez()
            => ExceptField("WysylkaPrzez");
        
        /// <summary>
        /// The third address field follows the same pattern under the name "WysylkaDo".
        /// </summary>
        public TTransportV2QueryBuilder WithWysylkaDo(AdresV2QueryBuilder adresV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithObjectField("WysylkaDo", alias, adresV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptWysylkaDo()
            => ExceptField("WysylkaDo");
        
        /// <summary>
        /// From here on, every field is a scalar added with WithScalarField, which takes no child
        /// builder.
        /// </summary>
        public TTransportV2QueryBuilder WithRodzajTransportu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("RodzajTransportu", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptRodzajTransportu()
            => ExceptField("RodzajTransportu");
        
        /// <summary>
        /// The TransportInny and OpisInnegoTransportu fields are separate scalars. Selecting one
        /// does not add the other.
        /// </summary>
        public TTransportV2QueryBuilder WithTransportInny(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("TransportInny", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptTransportInny()
            => ExceptField("TransportInny");
        
        /// <summary>
        /// The method name and the field literal match exactly here. The literal is still the only
        /// part the query depends on.
        /// </summary>
        public TTransportV2QueryBuilder WithOpisInnegoTransportu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("OpisInnegoTransportu", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptOpisInnegoTransportu()
            => ExceptField("OpisInnegoTransportu");
        
        public TTransportV2QueryBuilder WithNrZleceniaTransportu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("NrZleceniaTransportu", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptNrZleceniaTransportu()
            => ExceptField("NrZleceniaTransportu");
        
        /// <summary>
        /// The OpisLadunku, JednostkaOpakowania, LadunekInny and OpisInnegoLadunku fields are each
        /// added or removed independently.
        /// </summary>
        public TTransportV2QueryBuilder WithOpisLadunku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("OpisLadunku", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptOpisLadunku()
            => ExceptField("OpisLadunku");
        
        public TTransportV2QueryBuilder WithJednostkaOpakowania(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("JednostkaOpakowania", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptJednostkaOpakowania()
            => ExceptField("JednostkaOpakowania");
        
        /// <summary>
        /// Like the other scalar methods, this passes skip before include in a fresh array, and
        /// either may be null.
        /// </summary>
        public TTransportV2QueryBuilder WithLadunekInny(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("LadunekInny", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptLadunekInny()
            => ExceptField("LadunekInny");
        
        public TTransportV2QueryBuilder WithOpisInnegoLadunku(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("OpisInnegoLadunku", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptOpisInnegoLadunku()
            => ExceptField("OpisInnegoLadunku");
        
        /// <summary>
        /// DataGodzRozpTransportu and DataGodzZakTransportu are two separate scalar fields. Each
        /// has its own With and Except pair.
        /// </summary>
        public TTransportV2QueryBuilder WithDataGodzRozpTransportu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("DataGodzRozpTransportu", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptDataGodzRozpTransportu()
            => ExceptField("DataGodzRozpTransportu");
        
        public TTransportV2QueryBuilder WithDataGodzZakTransportu(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
            => WithScalarField("DataGodzZakTransportu", alias, new GraphQlDirective[] { skip, include }, null);
        
        public TTransportV2QueryBuilder ExceptDataGodzZakTransportu()
            => ExceptField("DataGodzZakTransportu");
        
        /// <summary>
        /// There are fourteen entries. The first four set IsComplex and a QueryBuilderType equal to
        /// the parameter type of their With method, so changing a method's builder parameter means
        /// changing the matching entry too. The remaining ten are plain scalars.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new[]
        {
            new GraphQlFieldMetadata { Name = "Przewoznik", IsComplex = true, QueryBuilderType = typeof(PodmiotV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "WysylkaZ", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "WysylkaPrzez", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "WysylkaDo", IsComplex = true, QueryBuilderType = typeof(AdresV2QueryBuilder) },
            new GraphQlFieldMetadata { Name = "RodzajTransportu" },
            new GraphQlFieldMetadata { Name = "TransportInny" },
            new GraphQlFieldMetadata { Name = "OpisInnegoTransportu" },
            new GraphQlFieldMetadata { Name = "NrZleceniaTransportu" },
            new GraphQlFieldMetadata { Name = "OpisLadunku" },
            new GraphQlFieldMetadata { Name = "JednostkaOpakowania" },
            new GraphQlFieldMetadata { Name = "LadunekInny" },
            new GraphQlFieldMetadata { Name = "OpisInnegoLadunku" },
            new GraphQlFieldMetadata { Name = "DataGodzRozpTransportu" },
            new GraphQlFieldMetadata { Name = "DataGodzZakTransportu" }
        };
    }
}
