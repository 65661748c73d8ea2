/*
 * Selects fields of the WhiteListStatusDtoModel schema type. There are two fields: the scalar
 * IsValidated and the object field Accounts, whose contents are chosen through a
 * WhiteListServiceResultQueryBuilder. With methods forward to WithScalarField or WithObjectField,
 * and Except methods pass a name to ExceptField. Every method returns this builder so calls chain.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class WhiteListStatusDtoModelQueryBuilder : GraphQlQueryBuilder<WhiteListStatusDtoModelQueryBuilder>
	{
		protected override string TypeName => "WhiteListStatusDtoModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public WhiteListStatusDtoModelQueryBuilder WithIsValidated(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IsValidated", alias, new GraphQlDirective[] { skip, include }, null);

		public WhiteListStatusDtoModelQueryBuilder ExceptIsValidated()
			=> ExceptField("IsValidated");

		/// <summary>
		/// The nested builder is required. It is passed to WithObjectField after the alias and
		/// before the skip/include array.
		/// </summary>
		public WhiteListStatusDtoModelQueryBuilder WithAccounts(WhiteListServiceResultQueryBuilder whiteListServiceResultQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithObjectField("Accounts", alias, whiteListServiceResultQueryBuilder, new GraphQlDirective[] { skip, include }, null);

		public WhiteListStatusDtoModelQueryBuilder ExceptAccounts()
			=> ExceptField("Accounts");

		public WhiteListStatusDtoModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Two shared entries. Accounts is marked complex with the same builder type that
		/// WithAccounts accepts.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "IsValidated"
			},
			new GraphQlFieldMetadata
			{
				Name = "Accounts",
				IsComplex = true,
				QueryBuilderType = typeof(WhiteListServiceResultQueryBuilder)
			}
		};
	}
}
