/*
 * Builds GraphQL selections for the UserTenantPdpPermissionAndAccessResult type, which has two
 * fields, Access and Permission. Each has a With method that adds it and an Except method that
 * removes it through the base builder, and both return the builder for chaining.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class UserTenantPdpPermissionAndAccessResultQueryBuilder : GraphQlQueryBuilder<UserTenantPdpPermissionAndAccessResultQueryBuilder>
{
    protected override string TypeName { get { return "UserTenantPdpPermissionAndAccessResult"; } }

    /// <summary>
    /// Both entries are flagged complex but name no builder type, and both are added through
    /// WithScalarField with no nested selection.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Access", IsComplex = true },
        new GraphQlFieldMetadata { Name = "Permission", IsComplex = true },
    };

    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    public UserTenantPdpPermissionAndAccessResultQueryBuilder WithAccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Access", alias, new GraphQlDirective[]{ skip, include });
    }

    public UserTenantPdpPermissionAndAccessResultQueryBuilder ExceptAccess() { return ExceptField("Access"); }

    public UserTenantPdpPermissionAndAccessResultQueryBuilder WithPermission(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Permission", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes "Permission" by the same name that WithPermission and the table use.
    /// </summary>
    public UserTenantPdpPermissionAndAccessResultQueryBuilder ExceptPermission() { return ExceptField("Permission"); }
}}
