/*
 * Builds GraphQL selections for the TenantDetailsViewModel type, which has six scalar fields and
 * one Address object. Scalar With methods forward the name, the alias and the pair of skip and
 * include directives to WithScalarField. WithAddress also passes the caller's
 * AddressViewModelQueryBuilder to WithObjectField for the nested fields. Every Except method
 * removes a field by the same name, and all methods return the base result typed as this builder
 * so selections are composed by chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class TenantDetailsViewModelQueryBuilder : GraphQlQueryBuilder<TenantDetailsViewModelQueryBuilder>
{
    protected override string TypeName { get { return "TenantDetailsViewModel"; } }

    /// <summary>
    /// Holds seven entries; only Address is complex, and it points at AddressViewModelQueryBuilder.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Id" },
        new GraphQlFieldMetadata { Name = "Name" },
        new GraphQlFieldMetadata { Name = "Identifier" },
        new GraphQlFieldMetadata { Name = "AccountOffice" },
        new GraphQlFieldMetadata { Name = "Address", IsComplex = true, QueryBuilderType = typeof(AddressViewModelQueryBuilder) },
        new GraphQlFieldMetadata { Name = "TotalCompanies" },
        new GraphQlFieldMetadata { Name = "TotalUsers" },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// skip and include default to null, and both go into a two-element directive array whether
    /// they are set or not.
    /// </summary>
    public TenantDetailsViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Id", alias, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptId() { return ExceptField("Id"); }

    public TenantDetailsViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Name", alias, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptName() { return ExceptField("Name"); }

    public TenantDetailsViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Identifier", alias, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptIdentifier() { return ExceptField("Identifier"); }

    public TenantDetailsViewModelQueryBuilder WithAccountOffice(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("AccountOffice", alias, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptAccountOffice() { return ExceptField("AccountOffice"); }

    /// <summary>
    /// The nested builder decides which Address subfields are requested. If an alias is given, it
    /// renames the Address key in the response.
    /// </summary>
    public TenantDetailsViewModelQueryBuilder WithAddress(AddressViewModelQueryBuilder addressViewModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Address", alias, addressViewModelQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptAddress() { return ExceptField("Address"); }

    /// <summary>
    /// TotalCompanies and TotalUsers are plain scalar fields, and these methods pass no field
    /// arguments for them.
    /// </summary>
    public TenantDetailsViewModelQueryBuilder WithTotalCompanies(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("TotalCompanies", alias, new GraphQlDirective[]{ skip, include });
    }

    public TenantDetailsViewModelQueryBuilder ExceptTotalCompanies() { return ExceptField("TotalCompanies"); }

    public TenantDetailsViewModelQueryBuilder WithTotalUsers(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("TotalUsers", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Uses "TotalUsers", which matches both the metadata entry and WithTotalUsers.
    /// </summary>
    public TenantDetailsViewModelQueryBuilder ExceptTotalUsers() { return ExceptField("TotalUsers"); }
}}
