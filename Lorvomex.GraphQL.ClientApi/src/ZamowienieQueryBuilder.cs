/*
 * Builds GraphQL selections for the Zamowienie type, which has the scalar Wartosc and the object
 * field Wiersze. Each has a With method that adds it and an Except method that removes it through
 * the base builder, and all return the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class ZamowienieQueryBuilder : GraphQlQueryBuilder<ZamowienieQueryBuilder>
{
    protected override string TypeName { get { return "Zamowienie"; } }

    /// <summary>
    /// Holds two entries; only Wiersze is complex, and it names WierszQueryBuilder as its
    /// sub-builder type.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Wartosc" },
        new GraphQlFieldMetadata { Name = "Wiersze", IsComplex = true, QueryBuilderType = typeof(WierszQueryBuilder) },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    public ZamowienieQueryBuilder WithWartosc(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Wartosc", alias, new GraphQlDirective[]{ skip, include });
    }

    public ZamowienieQueryBuilder ExceptWartosc() { return ExceptField("Wartosc"); }

    /// <summary>
    /// Wiersze needs a WierszQueryBuilder that describes which of its subfields to fetch. The alias
    /// and directives apply to the Wiersze field itself.
    /// </summary>
    public ZamowienieQueryBuilder WithWiersze(WierszQueryBuilder wierszQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Wiersze", alias, wierszQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public ZamowienieQueryBuilder ExceptWiersze() { return ExceptField("Wiersze"); }
}}
