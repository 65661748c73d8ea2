/*
 * Builds selections for the GraphQL type "GetAutoPostingSettingsResponse". Its single object
 * field, AutoPostingSettings, takes a nested AutoPostingSettingsResponseQueryBuilder for its
 * sub-selection.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetAutoPostingSettingsResponseQueryBuilder : GraphQlQueryBuilder<GetAutoPostingSettingsResponseQueryBuilder>
    {
        protected override string TypeName => "GetAutoPostingSettingsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "AutoPostingSettings", IsComplex = true, QueryBuilderType = typeof(AutoPostingSettingsResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Passes the nested builder, the alias and a directive array of skip then include to
        /// WithObjectField. The array always has both slots, even when they are null.
        /// </summary>
        public GetAutoPostingSettingsResponseQueryBuilder WithAutoPostingSettings(AutoPostingSettingsResponseQueryBuilder autoPostingSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("AutoPostingSettings", alias, autoPostingSettingsResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetAutoPostingSettingsResponseQueryBuilder ExceptAutoPostingSettings()
        {
            return this.ExceptField("AutoPostingSettings");
        }
    }
}
