/*
 * Builds GraphQL selections for the Platnosc type, which mixes five scalar fields with four object
 * fields whose contents come from separate builders. Scalar With methods forward the field name,
 * the alias and the skip and include directives to WithScalarField. Object With methods also pass
 * the caller's nested builder to WithObjectField. Each Except method removes its field by the same
 * name, and every method returns the base result typed as PlatnoscQueryBuilder so calls chain.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class PlatnoscQueryBuilder : GraphQlQueryBuilder<PlatnoscQueryBuilder>
{
    protected override string TypeName { get { return "Platnosc"; } }

    /// <summary>
    /// Holds nine entries: the first five are scalars and the last four are complex and name their
    /// sub-builder type. RachunekBankowy and RachunekBankowyFaktora share
    /// TRachunekBankowyQueryBuilder, so one builder class describes both fields.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Zaplacono" },
        new GraphQlFieldMetadata { Name = "DataZaplaty" },
        new GraphQlFieldMetadata { Name = "FormaPlatnosci" },
        new GraphQlFieldMetadata { Name = "PlatnoscInna" },
        new GraphQlFieldMetadata { Name = "OpisPlatnosci" },
        new GraphQlFieldMetadata { Name = "ZaplataCzesciowa", IsComplex = true, QueryBuilderType = typeof(TZaplataCzesciowaQueryBuilder) },
        new GraphQlFieldMetadata { Name = "RachunekBankowy", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyQueryBuilder) },
        new GraphQlFieldMetadata { Name = "RachunekBankowyFaktora", IsComplex = true, QueryBuilderType = typeof(TRachunekBankowyQueryBuilder) },
        new GraphQlFieldMetadata { Name = "TerminPlatnosci", IsComplex = true, QueryBuilderType = typeof(TTerminPlatnosciQueryBuilder) },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// The directive array always has two slots, skip then include, and either may be null when the
    /// caller leaves it out.
    /// </summary>
    public PlatnoscQueryBuilder WithZaplacono(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Zaplacono", alias, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptZaplacono() { return ExceptField("Zaplacono"); }

    public PlatnoscQueryBuilder WithDataZaplaty(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("DataZaplaty", alias, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptDataZaplaty() { return ExceptField("DataZaplaty"); }

    public PlatnoscQueryBuilder WithFormaPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("FormaPlatnosci", alias, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptFormaPlatnosci() { return ExceptField("FormaPlatnosci"); }

    public PlatnoscQueryBuilder WithPlatnoscInna(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("PlatnoscInna", alias, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptPlatnoscInna() { return ExceptField("PlatnoscInna"); }

    public PlatnoscQueryBuilder WithOpisPlatnosci(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("OpisPlatnosci", alias, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptOpisPlatnosci() { return ExceptField("OpisPlatnosci"); }

    /// <summary>
    /// The caller first fills a TZaplataCzesciowaQueryBuilder with the wanted subfields and then
    /// passes it here. The field is added under "ZaplataCzesciowa", or under the alias if one is
    /// given.
    /// </summary>
    public PlatnoscQueryBuilder WithZaplataCzesciowa(TZaplataCzesciowaQueryBuilder tZaplataCzesciowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("ZaplataCzesciowa", alias, tZaplataCzesciowaQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptZaplataCzesciowa() { return ExceptField("ZaplataCzesciowa"); }

    /// <summary>
    /// Takes the same builder type as WithRachunekBankowyFaktora. Each call has its own builder
    /// argument, so the two fields can select different subfields.
    /// </summary>
    public PlatnoscQueryBuilder WithRachunekBankowy(TRachunekBankowyQueryBuilder tRachunekBankowyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("RachunekBankowy", alias, tRachunekBankowyQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptRachunekBankowy() { return ExceptField("RachunekBankowy"); }

    /// <summary>
    /// Differs from WithRachunekBankowy only in the field name string it sends.
    /// </summary>
    public PlatnoscQueryBuilder WithRachunekBankowyFaktora(TRachunekBankowyQueryBuilder tRachunekBankowyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("RachunekBankowyFaktora", alias, tRachunekBankowyQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public PlatnoscQueryBuilder ExceptRachunekBankowyFaktora() { return ExceptField("RachunekBankowyFaktora"); }

    /// <summary>
    /// The last object field; it takes a TTerminPlatnosciQueryBuilder for its nested selection.
    /// </summary>
    public PlatnoscQueryBuilder WithTerminPlatnosci(TTerminPlatnosciQueryBuilder tTerminPlatnosciQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("TerminPlatnosci", alias, tTerminPlatnosciQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes TerminPlatnosci by the same name string that its With method and the metadata table
    /// use.
    /// </summary>
    public PlatnoscQueryBuilder ExceptTerminPlatnosci() { return ExceptField("TerminPlatnosci"); }
}}
