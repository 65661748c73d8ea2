/*
 * Builds field selections for the GraphQL type CloudServiceAvailabilityTenant. A fixed type name
 * and a static table of nine descriptors go to the generic base builder. Tenant is the one nested
 * object: its With method takes a caller-built TenantResponseQueryBuilder and passes it to
 * WithObjectField. The other eight fields go through WithScalarField, and every Except method
 * calls ExceptField by name. All selectors return this builder's type, so they chain.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    
    
    public class CloudServiceAvailabilityTenantQueryBuilder : GraphQlQueryBuilder<CloudServiceAvailabilityTenantQueryBuilder>
    {
        
        /// <summary>
        /// The fixed type name handed to the base class. It is a literal, unaffected by renaming
        /// the class.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "CloudServiceAvailabilityTenant";
            }
        }

    /// <summary>
    /// The Tenant entry is flagged complex and names TenantResponseQueryBuilder as its nested
    /// builder type, the same type WithTenant accepts. TenantId beside it is a plain scalar, so a
    /// query can ask for the id alone without a sub-selection.
    /// </summary>
    private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
        new GraphQlFieldMetadata {
            Name = "Tenant",
            IsComplex = true,
            QueryBuilderType = typeof(TenantResponseQueryBuilder)
        },
        new GraphQlFieldMetadata {
            Name = "TenantId"
        },
        new GraphQlFieldMetadata {
            Name = "CloudModuleType"
        },
        new GraphQlFieldMetadata {
            Name = "IsTrial"
        },
        new GraphQlFieldMetadata {
            Name = "Id"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedAt"
        },
        new GraphQlFieldMetadata {
            Name = "CreatedBy"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedAt"
        },
        new GraphQlFieldMetadata {
            Name = "ModifiedBy"
        }};

        /// <summary>
        /// Returns the shared static array, with its nine entries, through a read-only interface;
        /// no copy is made.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// The caller builds and configures the nested TenantResponseQueryBuilder first, then hands
        /// it in; it is passed to WithObjectField along with the alias and directives. The shown
        /// code does not check it for null.
        /// </summary>
        public CloudServiceAvailabilityTenantQueryBuilder WithTenant(TenantResponseQueryBuilder tenantResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithObjectField("Tenant", alias, tenantResponseQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        /// <summary>
        /// Removes Tenant by name. TenantId is a separate field and is unaffected.
        /// </summary>
        public CloudServiceAvailabilityTenantQueryBuilder ExceptTenant()
        {
            return this.ExceptField("Tenant");
        }

        /// <summary>
        /// Selects only the id scalar. Use WithTenant when the tenant's own fields are needed.
        /// </summary>
        public CloudServiceAvailabilityTenantQueryBuilder WithTenantId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("TenantId", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptTenantId()
        {
            return this.ExceptField("TenantId");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithCloudModuleType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CloudModuleType", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptCloudModuleType()
        {
            return this.ExceptField("CloudModuleType");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithIsTrial(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("IsTrial", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptIsTrial()
        {
            return this.ExceptField("IsTrial");
        }

        /// <summary>
        /// Id and the four audit fields below use the same scalar pattern; each adds one field per
        /// call.
        /// </summary>
        public CloudServiceAvailabilityTenantQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("Id", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptId()
        {
            return this.ExceptField("Id");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptCreatedAt()
        {
            return this.ExceptField("CreatedAt");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("CreatedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptCreatedBy()
        {
            return this.ExceptField("CreatedBy");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptModifiedAt()
        {
            return this.ExceptField("ModifiedAt");
        }

        public CloudServiceAvailabilityTenantQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return this.WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }

        public CloudServiceAvailabilityTenantQueryBuilder ExceptModifiedBy()
        {
            return this.ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Passes two nulls to the base constructor. This is the only constructor, so nested
        /// builders passed to WithTenant are the only per-call inputs.
        /// </summary>
        public CloudServiceAvailabilityTenantQueryBuilder() : 
                base(null, null)
        {
        }
    }

}
