/*
 * Builds a GraphQL selection for the Subscription type, which has eighteen fields. Seventeen are
 * scalars, each with a With method that forwards the name, an optional alias and a two-slot
 * skip/include directive array to WithScalarField, and an Except method that drops the field by
 * name. Packages is the one object field, added through WithObjectField with a PackageQueryBuilder
 * describing its nested selection. All calls return SubscriptionQueryBuilder so selections chain,
 * and AllFields exposes the static metadata array that lists every field once.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class SubscriptionQueryBuilder : GraphQlQueryBuilder<SubscriptionQueryBuilder>
    {
        /// <summary>
        /// Equals the class name minus the QueryBuilder suffix, like the other builders in this
        /// namespace.
        /// </summary>
        protected override string TypeName => "Subscription";
        /// <summary>
        /// AllFields returns the shared static array, so every SubscriptionQueryBuilder instance
        /// reports the same field list.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// A call such as WithTenantId("tenant") passes TenantId as the field, tenant as the alias,
        /// and two default directive values in skip-then-include order.
        /// </summary>
        public SubscriptionQueryBuilder WithTenantId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("TenantId", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        public SubscriptionQueryBuilder WithSerialNumber(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("SerialNumber", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptSerialNumber()
        {
            return ExceptField("SerialNumber");
        }

        public SubscriptionQueryBuilder WithSubscriptionNumber(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("SubscriptionNumber", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptSubscriptionNumber()
        {
            return ExceptField("SubscriptionNumber");
        }

        public SubscriptionQueryBuilder WithCustomerNumber(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CustomerNumber", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptCustomerNumber()
        {
            return ExceptField("CustomerNumber");
        }

        /// <summary>
        /// Email is a scalar here, not a nested object, so it takes no sub-builder.
        /// </summary>
        public SubscriptionQueryBuilder WithEmail(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Email", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptEmail()
        {
            return ExceptField("Email");
        }

        /// <summary>
        /// DateTo and DateFrom are separate fields with their own With and Except pairs; selecting
        /// one passes only its own name and does not select the other.
        /// </summary>
        public SubscriptionQueryBuilder WithDateTo(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("DateTo", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptDateTo()
        {
            return ExceptField("DateTo");
        }

        /// <summary>
        /// Status is selected as a plain scalar; this builder does no mapping of its values.
        /// </summary>
        public SubscriptionQueryBuilder WithStatus(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        public SubscriptionQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        /// <summary>
        /// Identifier and IdentifierType are independent fields; requesting Identifier does not
        /// bring IdentifierType along.
        /// </summary>
        public SubscriptionQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }

        /// <summary>
        /// UniqueSubscriptionId, SubscriptionNumber, SerialNumber and Id are four distinct field
        /// names, each selected or excluded on its own.
        /// </summary>
        public SubscriptionQueryBuilder WithUniqueSubscriptionId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("UniqueSubscriptionId", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptUniqueSubscriptionId()
        {
            return ExceptField("UniqueSubscriptionId");
        }

        public SubscriptionQueryBuilder WithSubscriptionType(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("SubscriptionType", alias, new GraphQlDirective[] {skip, include});
        }

        /// <summary>
        /// Each Except method is the counterpart of the With method above it and takes no alias or
        /// directives, only the fixed field name.
        /// </summary>
        public SubscriptionQueryBuilder ExceptSubscriptionType()
        {
            return ExceptField("SubscriptionType");
        }

        public SubscriptionQueryBuilder WithDateFrom(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("DateFrom", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptDateFrom()
        {
            return ExceptField("DateFrom");
        }

        /// <summary>
        /// Unlike the scalar methods, this one needs a PackageQueryBuilder; it goes to
        /// WithObjectField with the name Packages, so the fields chosen on it form the nested
        /// selection under Packages.
        /// </summary>
        public SubscriptionQueryBuilder WithPackages(PackageQueryBuilder packageQueryBuilder, string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithObjectField("Packages", alias, packageQueryBuilder, new GraphQlDirective[] {skip, include});
        }

        /// <summary>
        /// Dropping Packages needs only the name, not a nested builder.
        /// </summary>
        public SubscriptionQueryBuilder ExceptPackages()
        {
            return ExceptField("Packages");
        }

        /// <summary>
        /// Id and the four Created/Modified fields that follow use the same names as in the other
        /// builders of this namespace.
        /// </summary>
        public SubscriptionQueryBuilder WithId(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public SubscriptionQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public SubscriptionQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public SubscriptionQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public SubscriptionQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default, IncludeDirective include = default)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] {skip, include});
        }

        public SubscriptionQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// The eighteen entries are in the same order as the With methods. Only Packages is
        /// IsComplex, and it names PackageQueryBuilder, the type WithPackages takes. The field
        /// strings here and in the methods are identical literals, so a rename must change both.
        /// Adding a field means a new With/Except pair plus an entry here to keep them aligned.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "TenantId" },
            new GraphQlFieldMetadata { Name = "SerialNumber" },
            new GraphQlFieldMetadata { Name = "SubscriptionNumber" },
            new GraphQlFieldMetadata { Name = "CustomerNumber" },
            new GraphQlFieldMetadata { Name = "Email" },
            new GraphQlFieldMetadata { Name = "DateTo" },
            new GraphQlFieldMetadata { Name = "Status" },
            new GraphQlFieldMetadata { Name = "Identifier" },
            new GraphQlFieldMetadata { Name = "IdentifierType" },
            new GraphQlFieldMetadata { Name = "UniqueSubscriptionId" },
            new GraphQlFieldMetadata { Name = "SubscriptionType" },
            new GraphQlFieldMetadata { Name = "DateFrom" },
            new GraphQlFieldMetadata { Name = "Packages", IsComplex = true, QueryBuilderType = typeof(PackageQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };
    }
}
