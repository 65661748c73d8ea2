/*
 * Builds the field selection for the GraphQL object type named by the literal "PlatnoscV3",
 * through chained calls on one instance. Each With method passes four things to the base class's
 * WithScalarField or WithObjectField: a schema field name, an optional alias, a two-slot array
 * holding the skip and include directives, and a trailing null. Each Except method passes the same
 * name to ExceptField. Every method returns PlatnoscV3QueryBuilder, so calls can be chained.
 * Object fields also take a second builder that carries their own sub-selection. The static
 * AllFieldMetadata table describes the same eleven fields and is exposed through AllFields.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PlatnoscV3QueryBuilder : GraphQlQueryBuilder<PlatnoscV3QueryBuilder>
    {
        /// <summary>
        /// This is a literal that does not depend on the class name, so renaming the class leaves
        /// the type name sent unchanged.
        /// </summary>
        protected override string TypeName => "PlatnoscV3";

        /// <summary>
        /// Returns the one static table, so every instance reports the same fields, in the table's
        /// order.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// The passed builder holds the sub-selection for TerminPlatnosci. Skip and include both go
        /// into the array even when null, so a caller may give either one, both or neither. Every
        /// With method in this class passes null as the final argument.
        /// </summary>
        public PlatnoscV3QueryBuilder WithTerminPlatnosci(TTerminPlatnosciV3QueryBuilder tTerminPlatnosciV3QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("TerminPlatnosci", alias, tTerminPlatnosciV3QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptTerminPlatnosci()
        {
            return ExceptField("TerminPlatnosci");
        }

        /// <summary>
        /// This is a scalar field, so no nested builder is passed, only the name, the alias and the
        /// directives. The string here and the name in the table entry are written separately, so
        /// both must be edited together.
        /// </summary>
        public PlatnoscV3QueryBuilder WithZnacznikZaplatyCzesciowej(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ZnacznikZaplatyCzesciowej", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptZnacznikZaplatyCzesciowej()
        {
            return ExceptField("ZnacznikZaplatyCzesciowej");
        }

        /// <summary>
        /// RachunekBankowy and RachunekBankowyFaktora take the same builder type,
        /// TRachunekBankowyV2QueryBuilder, so the same sub-selection shape can be requested for
        /// both.
        /// </summary>
        public PlatnoscV3QueryBuilder WithRachunekBankowy(TRachunekBankowyV2QueryBuilder tRachunekBankowyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("RachunekBankowy", alias, tRachunekBankowyV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptRachunekBankowy()
        {
            return ExceptField("RachunekBankowy");
        }

        /// <summary>
        /// This differs from WithRachunekBankowy only in the field name string it forwards.
        /// </summary>
        public PlatnoscV3QueryBuilder WithRachunekBankowyFaktora(TRachunekBankowyV2QueryBuilder tRachunekBankowyV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("RachunekBankowyFaktora", alias, tRachunekBankowyV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptRachunekBankowyFaktora()
        {
            return ExceptField("RachunekBankowyFaktora");
        }

        /// <summary>
        /// Skonto is an object field; what gets selected inside it is decided by the
        /// TSkontoV2QueryBuilder passed in, not by this class.
        /// </summary>
        public PlatnoscV3QueryBuilder WithSkonto(TSkontoV2QueryBuilder tSkontoV2QueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Skonto", alias, tSkontoV2QueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptSkonto()
        {
            return ExceptField("Skonto");
        }

        public PlatnoscV3QueryBuilder WithZaplacono(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Zaplacono", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptZaplacono()
        {
            return ExceptField("Zaplacono");
        }

        public PlatnoscV3QueryBuilder WithDataZaplaty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("DataZaplaty", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptDataZaplaty()
        {
            return ExceptField("DataZaplaty");
        }

        public PlatnoscV3QueryBuilder WithFormaPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FormaPlatnosci", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptFormaPlatnosci()
        {
            return ExceptField("FormaPlatnosci");
        }

        public PlatnoscV3QueryBuilder WithPlatnoscInna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PlatnoscInna", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptPlatnoscInna()
        {
            return ExceptField("PlatnoscInna");
        }

        public PlatnoscV3QueryBuilder WithOpisPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("OpisPlatnosci", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public PlatnoscV3QueryBuilder ExceptOpisPlatnosci()
        {
            return ExceptField("OpisPlatnosci");
        }

        /// <summary>
        /// ZaplataCzesciowa is an object field with its own builder type, while the similarly named
        /// ZnacznikZaplatyCzesciowej is passed as a scalar.
        /// </summary>
        public PlatnoscV3QueryBuilder WithZaplataCzesciowa(TZaplataCzesciowaQueryBuilder tZaplataCzesciowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("ZaplataCzesciowa", alias, tZaplataCzesciowaQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Each Except method identifies its field by schema name alone; no alias or directive is
        /// passed.
        /// </summary>
        public PlatnoscV3QueryBuilder ExceptZaplataCzesciowa()
        {
            return ExceptField("ZaplataCzesciowa");
        }

        /// <summary>
        /// The constructor takes no parameters, so the builder can be created with new and then
        /// configured by chaining.
        /// </summary>
        public PlatnoscV3QueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// There is one entry per field, in the same order as the method pairs above. Complex
        /// entries name the builder type that their With method takes, and scalar entries set only
        /// Name. Nothing in this class ties the table to the methods, so adding a field needs both
        /// a method pair and an entry here.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "TerminPlatnosci", IsComplex = true, QueryBuilderType = typeof(TTerminPlatnosciV3QueryBuilder) },new GraphQlFieldMetadata { Name = "ZnacznikZaplatyCzesciowej" },new GraphQlFieldMetadata { Name = "RachunekBankowy", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyV2QueryBuilder) },new GraphQlFieldMetadata { Name = "RachunekBankowyFaktora", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyV2QueryBuilder) },new GraphQlFieldMetadata { Name = "Skonto", IsComplex = true, QueryBuilderType = typeof(TSkontoV2QueryBuilder) },new GraphQlFieldMetadata { Name = "Zaplacono" },new GraphQlFieldMetadata { Name = "DataZaplaty" },new GraphQlFieldMetadata { Name = "FormaPlatnosci" },new GraphQlFieldMetadata { Name = "PlatnoscInna" },new GraphQlFieldMetadata { Name = "OpisPlatnosci" },new GraphQlFieldMetadata { Name = "ZaplataCzesciowa", IsComplex = true, QueryBuilderType = typeof(TZaplataCzesciowaQueryBuilder) }        };
    }
}
