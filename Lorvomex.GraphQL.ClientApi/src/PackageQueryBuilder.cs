/*
 * Selects fields of the GraphQL type Package: nine scalar fields and one nested object,
 * Subscription. Subscription is the only entry marked complex, and it carries
 * SubscriptionQueryBuilder as its builder type. Scalar With methods pass a name, an optional alias
 * and a skip/include pair to the generic base; WithSubscription also takes a child builder and
 * passes it on through WithObjectField. Except methods pass only the name. All methods return
 * PackageQueryBuilder, so calls chain, and the static field array is shared by every instance.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class PackageQueryBuilder : GraphQlQueryBuilder<PackageQueryBuilder>
    {
        protected override string TypeName
        {
            get { return "Package"; }
        }

        /// <summary>
        /// Names here must match the strings in the methods below exactly, and the order of entries
        /// follows the order of the method pairs. Subscription and SubscriptionId are separate
        /// entries: one names the nested object, the other a scalar.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "PackageTypeEnum" },
            new GraphQlFieldMetadata { Name = "PackageValue" },
            new GraphQlFieldMetadata { Name = "PackageDescription" },
            new GraphQlFieldMetadata { Name = "Subscription", IsComplex = true, QueryBuilderType = typeof(SubscriptionQueryBuilder) },
            new GraphQlFieldMetadata { Name = "SubscriptionId" },
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CreatedAt" },
            new GraphQlFieldMetadata { Name = "CreatedBy" },
            new GraphQlFieldMetadata { Name = "ModifiedAt" },
            new GraphQlFieldMetadata { Name = "ModifiedBy" },
        };

        /// <summary>
        /// Returns the shared static array through a read-only interface; no copy is made here, so
        /// each call yields the same instance.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get { return AllFieldMetadata; }
        }


        /// <summary>
        /// Example: WithPackageTypeEnum(skip: s) passes "PackageTypeEnum", a null alias and {s,
        /// null}; named arguments let a caller set one directive without the other.
        /// </summary>
        public PackageQueryBuilder WithPackageTypeEnum(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PackageTypeEnum", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptPackageTypeEnum()
        {
            return ExceptField("PackageTypeEnum");
        }

        public PackageQueryBuilder WithPackageValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PackageValue", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptPackageValue()
        {
            return ExceptField("PackageValue");
        }

        public PackageQueryBuilder WithPackageDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("PackageDescription", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptPackageDescription()
        {
            return ExceptField("PackageDescription");
        }

        /// <summary>
        /// The QueryBuilderType in the metadata is SubscriptionQueryBuilder, the same type this
        /// parameter takes, so keep the two in step if the nested builder type changes. The passed
        /// builder goes to WithObjectField after the alias and before the directives.
        /// </summary>
        public PackageQueryBuilder WithSubscription(SubscriptionQueryBuilder subscriptionQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("Subscription", alias, subscriptionQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptSubscription()
        {
            return ExceptField("Subscription");
        }

        /// <summary>
        /// SubscriptionId is a plain scalar and needs no child builder, unlike WithSubscription
        /// above.
        /// </summary>
        public PackageQueryBuilder WithSubscriptionId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SubscriptionId", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptSubscriptionId()
        {
            return ExceptField("SubscriptionId");
        }

        public PackageQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public PackageQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public PackageQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public PackageQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public PackageQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public PackageQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Takes no arguments and passes null for both base-constructor parameters, so a Package
        /// builder can be created with new and then configured by chaining.
        /// </summary>
        public PackageQueryBuilder()
            : base(null, null)
        {
        }
    }
}
