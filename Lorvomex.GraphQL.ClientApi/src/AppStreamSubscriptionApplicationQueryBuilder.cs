/*
 * Chooses the fields of an AppStreamSubscriptionApplication object for a GraphQL selection set.
 * Callers chain With methods to add fields and Except methods to drop them, and each returns
 * AppStreamSubscriptionApplicationQueryBuilder, so the chain stays typed. The linked subscription
 * can be selected in full through WithObjectField with an AppStreamSubscriptionQueryBuilder, or as
 * just AppStreamSubscriptionId through WithScalarField. Every method hands a literal field name to
 * the base builder. The static AllFieldMetadata table repeats those nine names so that AllFields
 * can report what is selectable.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Selection builder for AppStreamSubscriptionApplication, which has the same Id, CreatedAt,
    /// CreatedBy, ModifiedAt and ModifiedBy fields as the other entity builders.
    /// </summary>
    public class AppStreamSubscriptionApplicationQueryBuilder : GraphQlQueryBuilder<AppStreamSubscriptionApplicationQueryBuilder>
    {
        /// <summary>
        /// Must match the schema type name exactly.
        /// </summary>
        protected override string TypeName { get; } = "AppStreamSubscriptionApplication";

        /// <summary>
        /// Reports the static table shared by all instances. Its IsComplex and QueryBuilderType
        /// entries show that AppStreamSubscription is the only field needing a child builder.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Selecting the nested subscription needs its own builder; if only the key is wanted,
        /// WithAppStreamSubscriptionId returns it without a sub-selection.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithAppStreamSubscription(AppStreamSubscriptionQueryBuilder appStreamSubscriptionQueryBuilder, string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The child builder and directives are passed to WithObjectField unchanged. Skip and
            // include both default to null and go into the two-slot array as given, so omitting
            // both gives an array holding two nulls.
            return WithObjectField("AppStreamSubscription", @alias, appStreamSubscriptionQueryBuilder, new GraphQlDirective[]{skip, include});
        }
        /// <summary>
        /// Drops only the nested subscription by name. AppStreamSubscriptionId is a separate name,
        /// so removing it takes its own ExceptAppStreamSubscriptionId call.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder ExceptAppStreamSubscription()
        {
            return ExceptField("AppStreamSubscription");
        }

        /// <summary>
        /// Selecting this key and the nested AppStreamSubscription in the same query is valid
        /// GraphQL, since they are distinct fields with distinct response keys.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithAppStreamSubscriptionId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AppStreamSubscriptionId", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptAppStreamSubscriptionId()
        {
            return ExceptField("AppStreamSubscriptionId");
        }

        /// <summary>
        /// ApplicationType and SerialNumber are plain scalars of this type; only their names are
        /// sent, and the schema decides their value types.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithApplicationType(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ApplicationType", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptApplicationType()
        {
            return ExceptField("ApplicationType");
        }

        public AppStreamSubscriptionApplicationQueryBuilder WithSerialNumber(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SerialNumber", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptSerialNumber()
        {
            return ExceptField("SerialNumber");
        }

        /// <summary>
        /// Id and the four audit fields that follow are selected exactly like the fields above;
        /// only the name string changes between them.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithId(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public AppStreamSubscriptionApplicationQueryBuilder WithCreatedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        /// <summary>
        /// With an alias, as in WithCreatedBy("author"), the response carries the value under
        /// author rather than CreatedBy, while ExceptCreatedBy still passes the name CreatedBy.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithCreatedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public AppStreamSubscriptionApplicationQueryBuilder WithModifiedAt(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        /// <summary>
        /// ModifiedBy is last in both the method list and AllFieldMetadata, which keeps the two in
        /// the same order.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder WithModifiedBy(string @alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", @alias, new GraphQlDirective[]{skip, include});
        }
        public AppStreamSubscriptionApplicationQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }

        /// <summary>
        /// Passes null for both base arguments, so this builder has no operation name or parameters
        /// of its own.
        /// </summary>
        public AppStreamSubscriptionApplicationQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Only AppStreamSubscription is complex; every other entry is selected as a plain scalar.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata {Name = "AppStreamSubscription", IsComplex = true, QueryBuilderType = typeof(AppStreamSubscriptionQueryBuilder)},
            new GraphQlFieldMetadata {Name = "AppStreamSubscriptionId"},
            new GraphQlFieldMetadata {Name = "ApplicationType"},
            new GraphQlFieldMetadata {Name = "SerialNumber"},
            new GraphQlFieldMetadata {Name = "Id"},
            new GraphQlFieldMetadata {Name = "CreatedAt"},
            new GraphQlFieldMetadata {Name = "CreatedBy"},
            new GraphQlFieldMetadata {Name = "ModifiedAt"},
            new GraphQlFieldMetadata {Name = "ModifiedBy"},
        };
    }
}
