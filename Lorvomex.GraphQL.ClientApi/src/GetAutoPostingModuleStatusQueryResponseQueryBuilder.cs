/*
 * Builds selections for the GraphQL type "GetAutoPostingModuleStatusQueryResponse", which has two
 * object fields, ModuleSettings and ConfigurationStatus, each needing its own nested builder. The
 * static metadata array names both fields along with the builder type for each. The With and
 * Except pairs add or drop each field independently, so a query can request either, both or
 * neither.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetAutoPostingModuleStatusQueryResponseQueryBuilder : GraphQlQueryBuilder<GetAutoPostingModuleStatusQueryResponseQueryBuilder>
    {
        protected override string TypeName => "GetAutoPostingModuleStatusQueryResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "ModuleSettings", IsComplex = true, QueryBuilderType = typeof(InitializationStatusResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "ConfigurationStatus", IsComplex = true, QueryBuilderType = typeof(ConfigurationStatusResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// ModuleSettings is described by InitializationStatusResponseQueryBuilder, as its metadata
        /// entry records, so the nested builder passed here must be of that type.
        /// </summary>
        public GetAutoPostingModuleStatusQueryResponseQueryBuilder WithModuleSettings(InitializationStatusResponseQueryBuilder initializationStatusResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("ModuleSettings", alias, initializationStatusResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetAutoPostingModuleStatusQueryResponseQueryBuilder ExceptModuleSettings()
        {
            return this.ExceptField("ModuleSettings");
        }

        /// <summary>
        /// ConfigurationStatus takes a ConfigurationStatusResponseQueryBuilder, the type its
        /// metadata entry names.
        /// </summary>
        public GetAutoPostingModuleStatusQueryResponseQueryBuilder WithConfigurationStatus(ConfigurationStatusResponseQueryBuilder configurationStatusResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("ConfigurationStatus", alias, configurationStatusResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetAutoPostingModuleStatusQueryResponseQueryBuilder ExceptConfigurationStatus()
        {
            return this.ExceptField("ConfigurationStatus");
        }
    }
}
