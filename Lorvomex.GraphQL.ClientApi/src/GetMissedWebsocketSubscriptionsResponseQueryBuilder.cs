/*
 * Builds a GraphQL selection for GetMissedWebsocketSubscriptionsResponse, whose only field is the
 * Success scalar. WithSuccess forwards the name, an optional alias and the skip and include
 * directives to WithScalarField, and ExceptSuccess forwards the name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetMissedWebsocketSubscriptionsResponseQueryBuilder : GraphQlQueryBuilder<GetMissedWebsocketSubscriptionsResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// A single entry with no IsComplex flag, so no nested builder type is set.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "Success" } };
		
		protected override string TypeName
		{
			get
			{
				return "GetMissedWebsocketSubscriptionsResponse";
			}
		}
		
		public GetMissedWebsocketSubscriptionsResponseQueryBuilder WithSuccess(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("Success", alias, new GraphQlDirective[] { skip, include });
		}
		
		public GetMissedWebsocketSubscriptionsResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}
		
		public GetMissedWebsocketSubscriptionsResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
