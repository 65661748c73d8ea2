/*
 * Describes the InitializationStatusResponse GraphQL type to GraphQlQueryBuilder and gives
 * With/Except pairs for its 4 scalar fields. Each With method forwards the literal field name, the
 * optional alias and a two-slot directive array (skip first, include second) to WithScalarField,
 * with null as the last argument. The three fields ending in "Value" are selected as plain
 * scalars, so interpreting those values is left to the code that reads the response.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for InitializationStatusResponse GraphQL type
    /// </summary>
    public class InitializationStatusResponseQueryBuilder: GraphQlQueryBuilder<InitializationStatusResponseQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on InitializationStatusResponse
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "ModuleSubscriptionStatusValue", IsComplex = false },
            new GraphQlFieldMetadata { Name = "InitializationStatusValue", IsComplex = false },
            new GraphQlFieldMetadata { Name = "InitializationTaskTypeValue", IsComplex = false },
            new GraphQlFieldMetadata { Name = "ErrorDetails", IsComplex = false }
        };

        /// <summary>
        /// Literal type name reported to the base; it is not derived from the class name.
        /// </summary>
        protected override string TypeName => "InitializationStatusResponse";

        /// <summary>
        /// Static 4-entry table shared by all instances.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: ModuleSubscriptionStatusValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder WithModuleSubscriptionStatusValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithModuleSubscriptionStatusValue("sub", include: i) forwards
            // "ModuleSubscriptionStatusValue", alias "sub", directives {null, i} and a final null.
            return WithScalarField("ModuleSubscriptionStatusValue", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ModuleSubscriptionStatusValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder ExceptModuleSubscriptionStatusValue()
        {
            return ExceptField("ModuleSubscriptionStatusValue");
        }

        /// <summary>
        /// Field: InitializationStatusValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder WithInitializationStatusValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InitializationStatusValue", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: InitializationStatusValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder ExceptInitializationStatusValue()
        {
            return ExceptField("InitializationStatusValue");
        }

        /// <summary>
        /// Field: InitializationTaskTypeValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder WithInitializationTaskTypeValue(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("InitializationTaskTypeValue", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: InitializationTaskTypeValue
        /// </summary>
        public InitializationStatusResponseQueryBuilder ExceptInitializationTaskTypeValue()
        {
            return ExceptField("InitializationTaskTypeValue");
        }

        /// <summary>
        /// Field: ErrorDetails
        /// </summary>
        public InitializationStatusResponseQueryBuilder WithErrorDetails(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ErrorDetails is flagged not complex in the metadata and is selected without a nested
            // builder.
            return WithScalarField("ErrorDetails", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ErrorDetails
        /// </summary>
        public InitializationStatusResponseQueryBuilder ExceptErrorDetails()
        {
            // Only the literal name reaches ExceptField; it must match the string used in
            // WithErrorDetails.
            return ExceptField("ErrorDetails");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public InitializationStatusResponseQueryBuilder() : base(null, null) { }
    }
}
