/*
 * Builds a GraphQL selection for GetMissedWebsocketNotificationCountResponse, whose single field
 * TypesCount is an object described by WebsocketNotificationTypeCountItemQueryBuilder.
 * WithTypesCount forwards that builder, an alias and the skip and include directives to
 * WithObjectField. ExceptTypesCount forwards the field name to ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class GetMissedWebsocketNotificationCountResponseQueryBuilder : GraphQlQueryBuilder<GetMissedWebsocketNotificationCountResponseQueryBuilder>
	{
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get
			{
				return AllFieldMetadata;
			}
		}
		
		/// <summary>
		/// The QueryBuilderType recorded here is the same type that WithTypesCount takes as its
		/// first parameter.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] { new GraphQlFieldMetadata { Name = "TypesCount", IsComplex = true, QueryBuilderType = typeof(WebsocketNotificationTypeCountItemQueryBuilder) } };
		
		protected override string TypeName
		{
			get
			{
				return "GetMissedWebsocketNotificationCountResponse";
			}
		}
		
		/// <summary>
		/// skip comes before include in the directive array, and a null argument leaves a null
		/// slot.
		/// </summary>
		public GetMissedWebsocketNotificationCountResponseQueryBuilder WithTypesCount(WebsocketNotificationTypeCountItemQueryBuilder websocketNotificationTypeCountItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("TypesCount", alias, websocketNotificationTypeCountItemQueryBuilder, new GraphQlDirective[] { skip, include });
		}
		
		public GetMissedWebsocketNotificationCountResponseQueryBuilder ExceptTypesCount()
		{
			return ExceptField("TypesCount");
		}
		
		public GetMissedWebsocketNotificationCountResponseQueryBuilder()
			: base(null, null)
		{
		}
	}
}
