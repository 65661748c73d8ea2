/*
 * Builds the field selection for a SetUserTenantProfilesResponse object, whose single field,
 * UserTenantProfiles, is an object field. WithUserTenantProfiles requires a
 * UserTenantProfileItemQueryBuilder that describes the sub-fields to fetch. It passes that
 * builder, with an optional alias and a skip/include pair, to the generic base class, while
 * ExceptUserTenantProfiles names the same field for exclusion. The static metadata list behind
 * AllFields records the field as complex, with that builder type.
 */
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// _QueryBuilder for type SetUserTenantProfilesResponse
    /// </summary>
    public class SetUserTenantProfilesResponseQueryBuilder : GraphQlQueryBuilder<SetUserTenantProfilesResponseQueryBuilder>
    {
        
        /// <summary>
        /// Gets the GraphQl type name
        /// </summary>
        protected override string TypeName {
            get {
                return "SetUserTenantProfilesResponse";
            }
        }
        
        /// <summary>
        /// Gets fields contained inside the SetUserTenantProfilesResponse type
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields {
            get {
                return AllFieldMetadata;
            }
        }
        
        public SetUserTenantProfilesResponseQueryBuilder WithUserTenantProfiles(UserTenantProfileItemQueryBuilder userTenantProfileItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The child builder parameter has no default, so this field can only be selected
            // together with the sub-fields chosen on that builder.
            return WithObjectField("UserTenantProfiles", alias, userTenantProfileItemQueryBuilder, new GraphQlDirective[] {
                        skip,
                        include}, null);
        }
        
        public SetUserTenantProfilesResponseQueryBuilder ExceptUserTenantProfiles()
        {
            return ExceptField("UserTenantProfiles");
        }
        
        public SetUserTenantProfilesResponseQueryBuilder() : base(null, null)
        {
        }
        
        /// <summary>
        /// Holds only one entry, and its QueryBuilderType must stay the same type that
        /// WithUserTenantProfiles accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
                new GraphQlFieldMetadata(){
                    Name = "UserTenantProfiles", 
                    IsComplex = true,
                    QueryBuilderType = typeof(UserTenantProfileItemQueryBuilder)}};
    }
}
