/*
 * Builds GraphQL selections for the UserTenantProfileItem type, whose seven fields are all
 * scalars. For each field, a With method forwards its schema name, an optional alias and the skip
 * and include directives to WithScalarField. A matching Except method removes the same name
 * through ExceptField. Both return the base result typed as this builder, so a query is assembled
 * by chaining calls.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class UserTenantProfileItemQueryBuilder : GraphQlQueryBuilder<UserTenantProfileItemQueryBuilder>
{
    protected override string TypeName { get { return "UserTenantProfileItem"; } }

    /// <summary>
    /// Holds seven scalar entries and none is complex, so no method in this class takes a nested
    /// builder.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Id" },
        new GraphQlFieldMetadata { Name = "UserId" },
        new GraphQlFieldMetadata { Name = "TenantId" },
        new GraphQlFieldMetadata { Name = "ApplicationId" },
        new GraphQlFieldMetadata { Name = "AvailableProfileId" },
        new GraphQlFieldMetadata { Name = "AvailableProfileName" },
        new GraphQlFieldMetadata { Name = "ApplicationName" },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// An alias makes the server return the value under that key instead of Id; this is standard
    /// GraphQL behaviour.
    /// </summary>
    public UserTenantProfileItemQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Id", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptId() { return ExceptField("Id"); }

    public UserTenantProfileItemQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("UserId", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptUserId() { return ExceptField("UserId"); }

    public UserTenantProfileItemQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("TenantId", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptTenantId() { return ExceptField("TenantId"); }

    public UserTenantProfileItemQueryBuilder WithApplicationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("ApplicationId", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptApplicationId() { return ExceptField("ApplicationId"); }

    /// <summary>
    /// AvailableProfileId and AvailableProfileName are separate scalars, so requesting the name
    /// needs its own WithAvailableProfileName call.
    /// </summary>
    public UserTenantProfileItemQueryBuilder WithAvailableProfileId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("AvailableProfileId", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptAvailableProfileId() { return ExceptField("AvailableProfileId"); }

    public UserTenantProfileItemQueryBuilder WithAvailableProfileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("AvailableProfileName", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantProfileItemQueryBuilder ExceptAvailableProfileName() { return ExceptField("AvailableProfileName"); }

    /// <summary>
    /// ApplicationName is separate from ApplicationId in the same way, and each needs its own call.
    /// </summary>
    public UserTenantProfileItemQueryBuilder WithApplicationName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("ApplicationName", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes "ApplicationName", which matches the With method and the last metadata entry.
    /// </summary>
    public UserTenantProfileItemQueryBuilder ExceptApplicationName() { return ExceptField("ApplicationName"); }
}}
