using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    #nullable enable
    /// <summary>
    /// Builder for the "Adnotacje" type, the invoice's tax annotations. Most fields are scalar
    /// markers. PowodZwolnienia, SrodekTrwalyInfo and Marza are object fields with their own
    /// sub-builders.
    /// </summary>
    public class AdnotacjeQueryBuilder : GraphQlQueryBuilder<AdnotacjeQueryBuilder>
    {
        /// <summary>
        /// Reverse charge for the cash accounting method.
        /// </summary>
        public AdnotacjeQueryBuilder WithMetodaKasowa(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Every With method wraps skip and include into a two-slot array, whether or not
            // either is set.
            return WithScalarField("MetodaKasowa", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Reverse charge for the cash accounting method.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptMetodaKasowa()
        {
             return ExceptField("MetodaKasowa");
        }

        /// <summary>
        /// Is self-billing.
        /// </summary>
        public AdnotacjeQueryBuilder WithSamofakturowanie(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("Samofakturowanie", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Is self-billing.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptSamofakturowanie()
        {
             return ExceptField("Samofakturowanie");
        }

        /// <summary>
        /// In case of reverse charge mechanism.
        /// </summary>
        public AdnotacjeQueryBuilder WithOdwrotneObciazenie(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("OdwrotneObciazenie", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// In case of reverse charge mechanism.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptOdwrotneObciazenie()
        {
             return ExceptField("OdwrotneObciazenie");
        }

        /// <summary>
        /// Is a split payment mechanism.
        /// </summary>
        public AdnotacjeQueryBuilder WithPodzielonaPlatnosc(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("PodzielonaPlatnosc", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Is a split payment mechanism.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptPodzielonaPlatnosc()
        {
             return ExceptField("PodzielonaPlatnosc");
        }

        /// <summary>
        /// An invoice can be issued by a taxpayer performing transactions:.
        ///  - transactions that are tax exempt or not subject to tax, in which case add the 'brak' (none) element.
        ///  - for which the taxpayer may apply relief - art. 43 sec. 1, art. 113 sec. 9 or art. 82 sec. 3 in case on intra-EU acquisition of dispatched goods.
        /// </summary>
        public AdnotacjeQueryBuilder WithZwolnieniaPodmiotowe(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // This is a scalar field. The list in the summary describes the possible data, not
            // separate subfields.
            return WithScalarField("ZwolnieniaPodmiotowe", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// An invoice can be issued by a taxpayer performing transactions:.
        ///  - transactions that are tax exempt or not subject to tax, in which case add the 'brak' (none) element.
        ///  - for which the taxpayer may apply relief - art. 43 sec. 1, art. 113 sec. 9 or art. 82 sec. 3 in case on intra-EU acquisition of dispatched goods.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptZwolnieniaPodmiotowe()
        {
             return ExceptField("ZwolnieniaPodmiotowe");
        }

        /// <summary>
        /// The reason for the relief from tax.
        /// </summary>
        public AdnotacjeQueryBuilder WithPowodZwolnienia(
            TPowodZwolnieniaQueryBuilder? tPowodZwolnieniaQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // Subfields of the exemption reason are chosen through the given
            // TPowodZwolnieniaQueryBuilder. The metadata entry for "PowodZwolnienia" names the
            // same type.
            return WithObjectField("PowodZwolnienia", alias, tPowodZwolnieniaQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The reason for the relief from tax.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptPowodZwolnienia()
        {
             return ExceptField("PowodZwolnienia");
        }

        /// <summary>
        /// The invoice includes fixed asset sales.
        /// </summary>
        public AdnotacjeQueryBuilder WithSrodekTrwaly(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // SrodekTrwaly is the scalar marker. The detail object is the separate field
            // SrodekTrwalyInfo below, so selecting one does not select the other.
            return WithScalarField("SrodekTrwaly", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The invoice includes fixed asset sales.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptSrodekTrwaly()
        {
             return ExceptField("SrodekTrwaly");
        }

        /// <summary>
        /// The fixed asset sales.
        /// </summary>
        public AdnotacjeQueryBuilder WithSrodekTrwalyInfo(
            TSrodekTrwalyQueryBuilder? tSrodekTrwalyQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // This is an object field backed by TSrodekTrwalyQueryBuilder. Keep it in step with
            // the metadata entry.
            return WithObjectField("SrodekTrwalyInfo", alias, tSrodekTrwalyQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The fixed asset sales.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptSrodekTrwalyInfo()
        {
             return ExceptField("SrodekTrwalyInfo");
        }

        /// <summary>
        /// Invoice indicates the simplified procedure for invoicing second-hand goods, works of art, collector's items, antique items.
        /// </summary>
        public AdnotacjeQueryBuilder WithProceduraUproszczona(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            return WithScalarField("ProceduraUproszczona", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Invoice indicates the simplified procedure for invoicing second-hand goods, works of art, collector's items, antique items.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptProceduraUproszczona()
        {
             return ExceptField("ProceduraUproszczona");
        }

        /// <summary>
        /// Invoice indicates the margin procedure for the sale of second-hand goods, works of art, collector's items, antique items.
        /// </summary>
        public AdnotacjeQueryBuilder WithProceduraMarzy(
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // ProceduraMarzy is the scalar marker. The margin type itself is the object field
            // Marza.
            return WithScalarField("ProceduraMarzy", alias, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// Invoice indicates the margin procedure for the sale of second-hand goods, works of art, collector's items, antique items.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptProceduraMarzy()
        {
             return ExceptField("ProceduraMarzy");
        }

        /// <summary>
        /// The type of taxation margin.
        /// </summary>
        public AdnotacjeQueryBuilder WithMarza(
            TMarzaQueryBuilder? tMarzaQueryBuilder,
            string? alias = null,
            SkipDirective? skip = default(SkipDirective?),
            IncludeDirective? include = default(IncludeDirective?))
        {
            // The margin type is selected through TMarzaQueryBuilder, as recorded in the metadata
            // for "Marza".
            return WithObjectField("Marza", alias, tMarzaQueryBuilder, new GraphQlDirective?[] {skip, include}, null);
        }

        /// <summary>
        /// The type of taxation margin.
        /// </summary>
        public AdnotacjeQueryBuilder ExceptMarza()
        {
             return ExceptField("Marza");
        }
        
        /// <summary>
        /// This must equal the server-side type name "Adnotacje".
        /// </summary>
        protected override string TypeName { get; } = "Adnotacje";
        
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    
        /// <summary>
        /// Both base arguments are null, which allows generic construction when walking field
        /// metadata.
        /// </summary>
        public AdnotacjeQueryBuilder() : base(null, null) // Used by FieldsMetadata.
        {
        }

        /// <summary>
        /// Lists the fields in schema order. The three complex entries must name the same builder
        /// types as the parameters of WithPowodZwolnienia, WithSrodekTrwalyInfo and WithMarza.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata
            {
                Name = "MetodaKasowa",
            },
            new GraphQlFieldMetadata
            {
                Name = "Samofakturowanie",
            },
            new GraphQlFieldMetadata
            {
                Name = "OdwrotneObciazenie",
            },
            new GraphQlFieldMetadata
            {
                Name = "PodzielonaPlatnosc",
            },
            new GraphQlFieldMetadata
            {
                Name = "ZwolnieniaPodmiotowe",
            },
            new GraphQlFieldMetadata
            {
                Name = "PowodZwolnienia",
                IsComplex = true,
                QueryBuilderType = typeof(TPowodZwolnieniaQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "SrodekTrwaly",
            },
            new GraphQlFieldMetadata
            {
                Name = "SrodekTrwalyInfo",
                IsComplex = true,
                QueryBuilderType = typeof(TSrodekTrwalyQueryBuilder),
            },
            new GraphQlFieldMetadata
            {
                Name = "ProceduraUproszczona",
            },
            new GraphQlFieldMetadata
            {
                Name = "ProceduraMarzy",
            },
            new GraphQlFieldMetadata
            {
                Name = "Marza",
                IsComplex = true,
                QueryBuilderType = typeof(TMarzaQueryBuilder),
            },
        };
    }
}
