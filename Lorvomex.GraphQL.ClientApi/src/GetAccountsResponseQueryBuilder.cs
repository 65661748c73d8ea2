/*
 * Builds selections for the GraphQL type "GetAccountsResponse", whose only field, AccountsPlan, is
 * an object field described by AccountResponseQueryBuilder.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    public class GetAccountsResponseQueryBuilder : GraphQlQueryBuilder<GetAccountsResponseQueryBuilder>
    {
        protected override string TypeName => "GetAccountsResponse";
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "AccountsPlan", IsComplex = true, QueryBuilderType = typeof(AccountResponseQueryBuilder) },
        };
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Hands the caller's AccountResponseQueryBuilder to WithObjectField together with the
        /// alias and a two-item array holding skip then include, either of which may be null.
        /// </summary>
        public GetAccountsResponseQueryBuilder WithAccountsPlan(AccountResponseQueryBuilder accountResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null) =>
            WithObjectField("AccountsPlan", alias, accountResponseQueryBuilder, new GraphQlDirective[]{skip, include});

        public GetAccountsResponseQueryBuilder ExceptAccountsPlan()
        {
            return this.ExceptField("AccountsPlan");
        }
    }
}
