/*
 * Describes the ConfigurationStatusResponse GraphQL type to GraphQlQueryBuilder, with With/Except
 * pairs for its 2 fields, both selected through WithScalarField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for ConfigurationStatusResponse GraphQL type
    /// </summary>
    public class ConfigurationStatusResponseQueryBuilder: GraphQlQueryBuilder<ConfigurationStatusResponseQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on ConfigurationStatusResponse
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "IsRequiredConfiguration", IsComplex = false },
            new GraphQlFieldMetadata { Name = "RequiredModulesToFill", IsComplex = true }
        };

        /// <summary>
        /// Literal GraphQL type name for the base class.
        /// </summary>
        protected override string TypeName => "ConfigurationStatusResponse";

        /// <summary>
        /// Static 2-entry table shared by all instances.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: IsRequiredConfiguration
        /// </summary>
        public ConfigurationStatusResponseQueryBuilder WithIsRequiredConfiguration(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // WithIsRequiredConfiguration(skip: s) forwards "IsRequiredConfiguration", a null
            // alias, directives {s, null} and a final null.
            return WithScalarField("IsRequiredConfiguration", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsRequiredConfiguration
        /// </summary>
        public ConfigurationStatusResponseQueryBuilder ExceptIsRequiredConfiguration()
        {
            return ExceptField("IsRequiredConfiguration");
        }

        /// <summary>
        /// Field: RequiredModulesToFill
        /// </summary>
        public ConfigurationStatusResponseQueryBuilder WithRequiredModulesToFill(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // RequiredModulesToFill is flagged complex in the metadata but has no
            // QueryBuilderType, and it is selected here through WithScalarField with no nested
            // builder.
            return WithScalarField("RequiredModulesToFill", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: RequiredModulesToFill
        /// </summary>
        public ConfigurationStatusResponseQueryBuilder ExceptRequiredModulesToFill()
        {
            // Only the name goes to ExceptField.
            return ExceptField("RequiredModulesToFill");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; it is the only constructor declared.
        /// </summary>
        public ConfigurationStatusResponseQueryBuilder() : base(null, null) { }
    }
}
