/*
 * Builds the selection for a VatRegistriesResponse with two scalar fields, Id and Name. Each is
 * selected through WithScalarField with an optional alias and skip/include directives, and each is
 * passed to ExceptField by the same name.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class VatRegistriesResponseQueryBuilder : GraphQlQueryBuilder<VatRegistriesResponseQueryBuilder>
    {
        /// <summary>
        /// Both entries are scalars, and their names must match the With and Except literals,
        /// including case.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = { new GraphQlFieldMetadata { Name = "Id" }, new GraphQlFieldMetadata { Name = "Name" } };

        protected override string TypeName { get; } = "VatRegistriesResponse";

        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields { get; } = AllFieldMetadata;

        public VatRegistriesResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public VatRegistriesResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public VatRegistriesResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public VatRegistriesResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }
    }
}
