/*
 * Builds GraphQL selections for the GusResponseData type, which has five scalar fields and no
 * nested objects. Each field has a With method that adds it, with an optional alias and optional
 * skip or include directives, and an Except method that drops it. Both forward to the base builder
 * by the field's schema name and return the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class GusResponseDataQueryBuilder : GraphQlQueryBuilder<GusResponseDataQueryBuilder>
{
    protected override string TypeName { get { return "GusResponseData"; } }

    /// <summary>
    /// Holds five plain scalar entries. None is complex, so no With method in this class takes a
    /// nested builder.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Name" },
        new GraphQlFieldMetadata { Name = "AddressLine" },
        new GraphQlFieldMetadata { Name = "City" },
        new GraphQlFieldMetadata { Name = "ZipCode" },
        new GraphQlFieldMetadata { Name = "State" },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// An alias makes the server return the value under that key instead of Name; this is standard
    /// GraphQL behaviour.
    /// </summary>
    public GusResponseDataQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Name", alias, new GraphQlDirective[]{ skip, include });
    }

    public GusResponseDataQueryBuilder ExceptName() { return ExceptField("Name"); }

    public GusResponseDataQueryBuilder WithAddressLine(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("AddressLine", alias, new GraphQlDirective[]{ skip, include });
    }

    public GusResponseDataQueryBuilder ExceptAddressLine() { return ExceptField("AddressLine"); }

    public GusResponseDataQueryBuilder WithCity(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("City", alias, new GraphQlDirective[]{ skip, include });
    }

    public GusResponseDataQueryBuilder ExceptCity() { return ExceptField("City"); }

    public GusResponseDataQueryBuilder WithZipCode(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("ZipCode", alias, new GraphQlDirective[]{ skip, include });
    }

    public GusResponseDataQueryBuilder ExceptZipCode() { return ExceptField("ZipCode"); }

    public GusResponseDataQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("State", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Uses "State", the same name string that WithState and the metadata table use.
    /// </summary>
    public GusResponseDataQueryBuilder ExceptState() { return ExceptField("State"); }
}}
