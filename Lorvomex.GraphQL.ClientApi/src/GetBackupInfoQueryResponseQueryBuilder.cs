using System;
using System.Collections.Generic;
namespace Lorvomex.GraphQL.ClientApi
{
    public class GetBackupInfoQueryResponseQueryBuilder : GraphQlQueryBuilder<GetBackupInfoQueryResponseQueryBuilder>
    {
        protected override string TypeName
        {
            get
            {
                return "GetBackupInfoQueryResponse";
            }
        }
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }
        public GetBackupInfoQueryResponseQueryBuilder WithAppStreamBackups(AppStreamBackupQueryBuilder appStreamBackupQueryBuilder, String alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("AppStreamBackups", alias, appStreamBackupQueryBuilder, new GraphQlDirective[] { skip,include}, null);
        }

        public GetBackupInfoQueryResponseQueryBuilder ExceptAppStreamBackups()
		{
			return ExceptField("AppStreamBackups");
		}

        public GetBackupInfoQueryResponseQueryBuilder()
            : base(null, null)
        {
        }

        #region Metadata

        /// <summary>
        /// Marked IsComplex, with QueryBuilderType set to the same builder type that
        /// WithAppStreamBackups accepts as its parameter.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
        new GraphQlFieldMetadata { Name = "AppStreamBackups", IsComplex = true, QueryBuilderType = typeof(AppStreamBackupQueryBuilder)},
        };

        #endregion
    }
}
