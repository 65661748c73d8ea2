/*
 * Builds GraphQL selections for the Stopka type. Each of its five fields has a With method that
 * adds it by schema name, with an optional alias and optional skip or include directives, and an
 * Except method that removes it. All of them forward to the generic base class and return the
 * builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class StopkaQueryBuilder : GraphQlQueryBuilder<StopkaQueryBuilder>
{
    protected override string TypeName { get { return "Stopka"; } }

    /// <summary>
    /// Informacje is flagged complex but names no QueryBuilderType; the other four entries are
    /// plain scalars.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Informacje", IsComplex = true },
        new GraphQlFieldMetadata { Name = "PelnaNazwa" },
        new GraphQlFieldMetadata { Name = "KRS" },
        new GraphQlFieldMetadata { Name = "REGON" },
        new GraphQlFieldMetadata { Name = "BDO" },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// Added through WithScalarField with no nested builder, the same way as the plain fields, even
    /// though its table entry is flagged complex.
    /// </summary>
    public StopkaQueryBuilder WithInformacje(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Informacje", alias, new GraphQlDirective[]{ skip, include });
    }

    public StopkaQueryBuilder ExceptInformacje() { return ExceptField("Informacje"); }

    public StopkaQueryBuilder WithPelnaNazwa(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("PelnaNazwa", alias, new GraphQlDirective[]{ skip, include });
    }

    public StopkaQueryBuilder ExceptPelnaNazwa() { return ExceptField("PelnaNazwa"); }

    /// <summary>
    /// The C# method is named WithKrs, but the schema name it sends is the upper-case "KRS".
    /// WithRegon and WithBdo follow the same pattern.
    /// </summary>
    public StopkaQueryBuilder WithKrs(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("KRS", alias, new GraphQlDirective[]{ skip, include });
    }

    public StopkaQueryBuilder ExceptKrs() { return ExceptField("KRS"); }

    public StopkaQueryBuilder WithRegon(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("REGON", alias, new GraphQlDirective[]{ skip, include });
    }

    public StopkaQueryBuilder ExceptRegon() { return ExceptField("REGON"); }

    public StopkaQueryBuilder WithBdo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("BDO", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes "BDO", which must stay spelled the same as in WithBdo and the metadata table.
    /// </summary>
    public StopkaQueryBuilder ExceptBdo() { return ExceptField("BDO"); }
}}
