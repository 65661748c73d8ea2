/*
 * Builds the field selection for the CloudServiceDeleteRequests GraphQL type, whose twelve fields
 * are all scalars. Every With method passes a field name, an optional alias and a two-slot
 * skip/include directive array to the inherited WithScalarField, and every Except method passes
 * the same name to ExceptField. No method here takes a child builder or arguments, so the metadata
 * table carries only names. Each method returns the builder type, so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// The self-referencing generic argument makes the inherited helpers return
    /// CloudServiceDeleteRequestsQueryBuilder, which each method here returns unchanged.
    /// </summary>
    public class CloudServiceDeleteRequestsQueryBuilder : GraphQlQueryBuilder<CloudServiceDeleteRequestsQueryBuilder>
    {
        /// <summary>
        /// This literal is the only place the GraphQL type name appears in this class.
        /// </summary>
        protected override string TypeName { get { return "CloudServiceDeleteRequests"; } }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields { get { return AllFieldMetadata; } }
        /// <summary>
        /// alias, skip and include all default to null. WithTenantId() with no arguments therefore
        /// requests TenantId with no alias and both directive slots null.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }
        /// <summary>
        /// CompanyId also exists on AppStreamQueryBuilder, but each builder repeats its own literal
        /// and the two are not linked in code.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }
        /// <summary>
        /// RequesterFirstName, RequesterLastName and RequesterEmail are three separate scalar
        /// fields, and each one is selected or excluded on its own.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder WithRequesterFirstName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RequesterFirstName", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptRequesterFirstName()
        {
            return ExceptField("RequesterFirstName");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithRequesterLastName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RequesterLastName", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptRequesterLastName()
        {
            return ExceptField("RequesterLastName");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithRequesterEmail(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("RequesterEmail", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptRequesterEmail()
        {
            return ExceptField("RequesterEmail");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithReason(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Reason", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptReason()
        {
            return ExceptField("Reason");
        }
        /// <summary>
        /// CloudModuleType is requested as a scalar with no child builder, matching its table
        /// entry, which sets no QueryBuilderType.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder WithCloudModuleType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CloudModuleType", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptCloudModuleType()
        {
            return ExceptField("CloudModuleType");
        }
        /// <summary>
        /// Id and the audit fields below use the same literals as on AppStreamQueryBuilder. The
        /// strings are repeated per builder rather than shared, so a schema rename has to be made
        /// in both.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }
        public CloudServiceDeleteRequestsQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }
        public CloudServiceDeleteRequestsQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Being parameterless, this constructor is the only way to create the builder, and both
        /// base constructor arguments are null.
        /// </summary>
        public CloudServiceDeleteRequestsQueryBuilder() : base(null, null)
        {
        }
        

    /// <summary>
    /// The twelve names follow the same order as the With methods. The declared size 12 must equal
    /// the entry count or the code does not compile.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[12]
        {
        new GraphQlFieldMetadata
    {
    // No entry in this table sets IsComplex or RequiresParameters, so each field here is described
    // by its name alone.
    Name = "TenantId"
    },
new GraphQlFieldMetadata
    {
    Name = "CompanyId"
    },
new GraphQlFieldMetadata
    {
    Name = "RequesterFirstName"
    },
new GraphQlFieldMetadata
    {
    Name = "RequesterLastName"
    },
new GraphQlFieldMetadata
    {
    Name = "RequesterEmail"
    },
new GraphQlFieldMetadata
    {
    Name = "Reason"
    },
new GraphQlFieldMetadata
    {
    Name = "CloudModuleType"
    },
new GraphQlFieldMetadata
    {
    Name = "Id"
    },
new GraphQlFieldMetadata
    {
    Name = "CreatedAt"
    },
new GraphQlFieldMetadata
    {
    Name = "CreatedBy"
    },
new GraphQlFieldMetadata
    {
    Name = "ModifiedAt"
    },
new GraphQlFieldMetadata
    {
    Name = "ModifiedBy"
    }
        };
    }
}
