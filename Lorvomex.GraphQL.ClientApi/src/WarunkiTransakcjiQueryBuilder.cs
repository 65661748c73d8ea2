/*
 * Builds GraphQL selections for the WarunkiTransakcji type, which has three object fields that
 * take nested builders and two fields added as scalars. Object With methods pass the caller's
 * builder to WithObjectField, and scalar ones use WithScalarField. Every Except method removes a
 * field by its schema name, and all of them return the base result typed as this builder for
 * chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class WarunkiTransakcjiQueryBuilder : GraphQlQueryBuilder<WarunkiTransakcjiQueryBuilder>
{
    protected override string TypeName { get { return "WarunkiTransakcji"; } }

    /// <summary>
    /// Umowy, Zamowienia and Transport name their sub-builder types. NrPartiiTowaru is flagged
    /// complex but names no builder type, and WarunkiDostawy is a plain scalar.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Umowy", IsComplex = true, QueryBuilderType = typeof(TUmowaQueryBuilder) },
        new GraphQlFieldMetadata { Name = "Zamowienia", IsComplex = true, QueryBuilderType = typeof(TZamowienieQueryBuilder) },
        new GraphQlFieldMetadata { Name = "NrPartiiTowaru", IsComplex = true },
        new GraphQlFieldMetadata { Name = "WarunkiDostawy" },
        new GraphQlFieldMetadata { Name = "Transport", IsComplex = true, QueryBuilderType = typeof(TTransportQueryBuilder) },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// The field name is the plural "Umowy", while its builder type is TUmowaQueryBuilder.
    /// Zamowienia likewise takes TZamowienieQueryBuilder.
    /// </summary>
    public WarunkiTransakcjiQueryBuilder WithUmowy(TUmowaQueryBuilder tUmowaQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Umowy", alias, tUmowaQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public WarunkiTransakcjiQueryBuilder ExceptUmowy() { return ExceptField("Umowy"); }

    public WarunkiTransakcjiQueryBuilder WithZamowienia(TZamowienieQueryBuilder tZamowienieQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Zamowienia", alias, tZamowienieQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public WarunkiTransakcjiQueryBuilder ExceptZamowienia() { return ExceptField("Zamowienia"); }

    /// <summary>
    /// Added through WithScalarField with no nested builder, even though its table entry is flagged
    /// complex.
    /// </summary>
    public WarunkiTransakcjiQueryBuilder WithNrPartiiTowaru(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("NrPartiiTowaru", alias, new GraphQlDirective[]{ skip, include });
    }

    public WarunkiTransakcjiQueryBuilder ExceptNrPartiiTowaru() { return ExceptField("NrPartiiTowaru"); }

    public WarunkiTransakcjiQueryBuilder WithWarunkiDostawy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("WarunkiDostawy", alias, new GraphQlDirective[]{ skip, include });
    }

    public WarunkiTransakcjiQueryBuilder ExceptWarunkiDostawy() { return ExceptField("WarunkiDostawy"); }

    /// <summary>
    /// Takes a TTransportQueryBuilder that describes which Transport subfields to fetch.
    /// </summary>
    public WarunkiTransakcjiQueryBuilder WithTransport(TTransportQueryBuilder tTransportQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Transport", alias, tTransportQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes "Transport" by the same name that its With method and the table use.
    /// </summary>
    public WarunkiTransakcjiQueryBuilder ExceptTransport() { return ExceptField("Transport"); }
}}
