/*
 * Builds the selection for a RoleInfo, which has two scalar fields, Id and Name. Each is selected
 * through WithScalarField with an optional alias and skip/include directives, and each is passed
 * to ExceptField by the same name.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class RoleInfoQueryBuilder : GraphQlQueryBuilder<RoleInfoQueryBuilder>
    {
        /// <summary>
        /// Both entries are scalars with no nested builder type.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "Id" }, new GraphQlFieldMetadata { Name = "Name" } };

        protected override string TypeName { get; } = "RoleInfo";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        public RoleInfoQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public RoleInfoQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public RoleInfoQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public RoleInfoQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }
    }
}
