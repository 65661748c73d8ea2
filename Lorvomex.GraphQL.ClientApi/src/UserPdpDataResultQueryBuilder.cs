/*
 * Builds selections for the UserPdpDataResult GraphQL type, with two fields, Access and
 * AssignedProfiles. WithAccess goes through WithScalarField with no nested builder.
 * WithAssignedProfiles takes a caller-built AssignedProfileItemQueryBuilder and hands it to
 * WithObjectField together with the alias and skip/include directives. Both Except methods forward
 * only the field name. AllFields returns a static two-entry metadata array.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class UserPdpDataResultQueryBuilder : GraphQlQueryBuilder<UserPdpDataResultQueryBuilder>
    {
        public UserPdpDataResultQueryBuilder WithAccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Access", alias, new GraphQlDirective[] { skip, include });
        }

        public UserPdpDataResultQueryBuilder ExceptAccess()
        {
            return ExceptField("Access");
        }

        /// <summary>
        /// The supplied AssignedProfileItemQueryBuilder decides which fields of each assigned
        /// profile are selected.
        /// </summary>
        public UserPdpDataResultQueryBuilder WithAssignedProfiles(AssignedProfileItemQueryBuilder assignedProfileItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AssignedProfiles", alias, assignedProfileItemQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public UserPdpDataResultQueryBuilder ExceptAssignedProfiles()
        {
            return ExceptField("AssignedProfiles");
        }

        public UserPdpDataResultQueryBuilder() : base(null, null) { }
        
        protected override string TypeName => "UserPdpDataResult";
        /// <summary>
        /// AssignedProfiles records AssignedProfileItemQueryBuilder as its builder type, matching
        /// WithAssignedProfiles' parameter.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata
            {
                Name = "Access",
                IsComplex = true,
            },
            new GraphQlFieldMetadata
            {
                Name = "AssignedProfiles",
                IsComplex = true,
                QueryBuilderType = typeof(AssignedProfileItemQueryBuilder)
            },
        };
        /// <summary>
        /// Returns the shared static array without copying.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
    }
}
