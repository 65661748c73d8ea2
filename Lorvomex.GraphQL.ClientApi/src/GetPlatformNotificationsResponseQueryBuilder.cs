using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class GetPlatformNotificationsResponseQueryBuilder : GraphQlQueryBuilder<GetPlatformNotificationsResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "GetPlatformNotificationsResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        /// <summary>
        /// No child builder parameter is taken, so the field is requested without a nested
        /// selection supplied by the caller.
        /// </summary>
        public GetPlatformNotificationsResponseQueryBuilder WithNotifications(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Notifications", alias, new GraphQlDirective[] { skip,include}, null);
        }

        public GetPlatformNotificationsResponseQueryBuilder ExceptNotifications()
		{
			return ExceptField("Notifications");
		}

        public GetPlatformNotificationsResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "Notifications", IsComplex = true},
        };

        #endregion
    }
}
