/*
 * Builds the selection set of a GraphQL query for the CloudServiceAvailabilityCompany type. Each
 * With method adds one field by its schema name, with an optional alias and optional skip and
 * include directives. Each Except method removes a field by that same name. All of them hand the
 * work to the generic base class and return its result typed as this builder, so calls chain. The
 * static metadata table lists the fields the type offers, and its Company entry names
 * CompanyQueryBuilder for the nested selection.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
public class CloudServiceAvailabilityCompanyQueryBuilder : GraphQlQueryBuilder<CloudServiceAvailabilityCompanyQueryBuilder>
{
    /// <summary>
    /// The schema type name this builder supplies to the base class through the protected override;
    /// it has to match the server's type name exactly, including casing.
    /// </summary>
    protected override string TypeName { get { return "CloudServiceAvailabilityCompany"; } }

    /// <summary>
    /// Holds one entry per field, eight in all. Because it is static readonly, it is built once and
    /// shared by every instance. Only Company is complex and names the builder type for its
    /// sub-selection; the other seven are scalars.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata { Name = "Company", IsComplex = true, QueryBuilderType = typeof(CompanyQueryBuilder) },
        new GraphQlFieldMetadata { Name = "CompanyId" },
        new GraphQlFieldMetadata { Name = "CloudModuleType" },
        new GraphQlFieldMetadata { Name = "Id" },
        new GraphQlFieldMetadata { Name = "CreatedAt" },
        new GraphQlFieldMetadata { Name = "CreatedBy" },
        new GraphQlFieldMetadata { Name = "ModifiedAt" },
        new GraphQlFieldMetadata { Name = "ModifiedBy" },
    };

    /// <summary>
    /// Returns the shared static array itself rather than a copy, exposed through the read-only
    /// list interface.
    /// </summary>
    public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }

    /// <summary>
    /// Company is an object field, so the caller supplies a CompanyQueryBuilder holding the nested
    /// fields to select. skip and include default to null and always go in as a two-element array,
    /// whether or not they are set.
    /// </summary>
    public CloudServiceAvailabilityCompanyQueryBuilder WithCompany(CompanyQueryBuilder companyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithObjectField("Company", alias, companyQueryBuilder, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptCompany() { return ExceptField("Company"); }

    /// <summary>
    /// Scalar fields take no nested builder. The name string repeats the Name in the metadata
    /// table, so renaming a field means changing the table entry, this method and its Except method
    /// together.
    /// </summary>
    public CloudServiceAvailabilityCompanyQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("CompanyId", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptCompanyId() { return ExceptField("CompanyId"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithCloudModuleType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("CloudModuleType", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptCloudModuleType() { return ExceptField("CloudModuleType"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("Id", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptId() { return ExceptField("Id"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("CreatedAt", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptCreatedAt() { return ExceptField("CreatedAt"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("CreatedBy", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptCreatedBy() { return ExceptField("CreatedBy"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("ModifiedAt", alias, new GraphQlDirective[]{ skip, include });
    }

    public CloudServiceAvailabilityCompanyQueryBuilder ExceptModifiedAt() { return ExceptField("ModifiedAt"); }

    public CloudServiceAvailabilityCompanyQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
    {
        return WithScalarField("ModifiedBy", alias, new GraphQlDirective[]{ skip, include });
    }

    /// <summary>
    /// Removes ModifiedBy using the same name string that WithModifiedBy and the metadata table
    /// use.
    /// </summary>
    public CloudServiceAvailabilityCompanyQueryBuilder ExceptModifiedBy() { return ExceptField("ModifiedBy"); }
}}
