using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class CurrentUserPhotoResponseQueryBuilder : GraphQlQueryBuilder<CurrentUserPhotoResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "CurrentUserPhotoResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public CurrentUserPhotoResponseQueryBuilder WithImageUrl(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ImageUrl", alias, new GraphQlDirective[] { skip,include}, null);
        }

        /// <summary>
        /// Passes the same "ImageUrl" literal that WithImageUrl and the metadata entry use.
        /// </summary>
        public CurrentUserPhotoResponseQueryBuilder ExceptImageUrl()
		{
			return ExceptField("ImageUrl");
		}

        public CurrentUserPhotoResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "ImageUrl",  },
        };

        #endregion
    }
}
