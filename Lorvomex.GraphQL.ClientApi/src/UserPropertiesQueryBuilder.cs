/*
 * Builds the selection for UserProperties, whose three fields are all objects with their own
 * builders. KSeF, AutoPosting and EArchive each go through WithObjectField with the nested builder
 * type recorded in the metadata, plus an optional alias and a skip/include array. Each Except
 * method passes the field name to ExceptField. There are no scalar fields, so every With method
 * here needs a nested builder argument.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class UserPropertiesQueryBuilder : GraphQlQueryBuilder<UserPropertiesQueryBuilder>
    {
        /// <summary>
        /// All three entries set IsComplex and name their builder type. The Name "KSeF" keeps its
        /// mixed casing, which the With and Except literals must match exactly.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "KSeF", IsComplex = true, QueryBuilderType = typeof(GetKSeFSettingsResponseQueryBuilder) }, new GraphQlFieldMetadata { Name = "AutoPosting", IsComplex = true, QueryBuilderType = typeof(AutoPostingUserPropertiesTypeQueryBuilder) }, new GraphQlFieldMetadata { Name = "EArchive", IsComplex = true, QueryBuilderType = typeof(GetEArchiveSettingsResponseQueryBuilder) } };

        protected override string TypeName { get; } = "UserProperties";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        /// <summary>
        /// Takes a GetKSeFSettingsResponseQueryBuilder that selects the subfields of KSeF.
        /// Directives fill a two-slot array, skip then include.
        /// </summary>
        public UserPropertiesQueryBuilder WithKSeF(GetKSeFSettingsResponseQueryBuilder getKSeFSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("KSeF", alias, getKSeFSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public UserPropertiesQueryBuilder ExceptKSeF()
        {
            return ExceptField("KSeF");
        }

        /// <summary>
        /// The nested builder is an AutoPostingUserPropertiesTypeQueryBuilder, the type recorded
        /// for AutoPosting.
        /// </summary>
        public UserPropertiesQueryBuilder WithAutoPosting(AutoPostingUserPropertiesTypeQueryBuilder autoPostingUserPropertiesTypeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AutoPosting", alias, autoPostingUserPropertiesTypeQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public UserPropertiesQueryBuilder ExceptAutoPosting()
        {
            return ExceptField("AutoPosting");
        }

        /// <summary>
        /// EArchive takes a GetEArchiveSettingsResponseQueryBuilder, and with alias "ea" the call
        /// sends "EArchive", "ea", the builder and the directive array.
        /// </summary>
        public UserPropertiesQueryBuilder WithEArchive(GetEArchiveSettingsResponseQueryBuilder getEArchiveSettingsResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("EArchive", alias, getEArchiveSettingsResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public UserPropertiesQueryBuilder ExceptEArchive()
        {
            return ExceptField("EArchive");
        }
    }
}
