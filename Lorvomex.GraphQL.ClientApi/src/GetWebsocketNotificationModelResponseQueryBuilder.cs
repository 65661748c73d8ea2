/*
 * Chooses which fields of GetWebsocketNotificationModelResponse to request. It covers the extended
 * builder's fields without ResponseModel, thirteen in all. The static metadata table and the With
 * and Except methods share the same name literals. Every method returns this builder's type from a
 * base call, so selections chain. ErrorContent is the only object field, and it needs a
 * KeyValuePairOfStringAndStringQueryBuilder supplied by the caller.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetWebsocketNotificationModelResponseQueryBuilder : GraphQlQueryBuilder<GetWebsocketNotificationModelResponseQueryBuilder>
    {
        /// <summary>
        /// Because this is a literal, it stays the same however the class is renamed. It differs
        /// from the extended builder's name, so the two builders are not interchangeable.
        /// </summary>
        protected override string TypeName => "GetWebsocketNotificationModelResponse";

        /// <summary>
        /// Exposes the shared static array as an IReadOnlyList, so all instances report the same
        /// thirteen entries in the order they are declared.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// The entries are created once per type. Their properties are settable, so a change to one
        /// is seen by every instance. Only ErrorContent is marked complex, and it records the
        /// nested builder type that its With method accepts.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] _allFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "UserId", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "CompanyId", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ErrorType", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ErrorContent", IsComplex = true, QueryBuilderType = typeof(KeyValuePairOfStringAndStringQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Message", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Type", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "NotificationId", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Timestamp", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "Visited", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "HasDownloadableContent", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "ResponseJson", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "State", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "SimultaneousRunType", IsComplex = false, QueryBuilderType = null }
        };

        /// <summary>
        /// The constructor takes no parameters and passes null for both base arguments, so a
        /// builder is made with new and then shaped through With and Except calls.
        /// </summary>
        public GetWebsocketNotificationModelResponseQueryBuilder() : base(null, null)
        {
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithUserId(null, skip) passes { skip, null } as the directives: skip
            // stays in the first slot and include in the second, whether or not either is null.
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptUserId()
        {
            // Takes no arguments because removal is keyed only by the field name literal.
            return ExceptField("UserId");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithErrorType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ErrorType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptErrorType()
        {
            return ExceptField("ErrorType");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithErrorContent(KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Passes the caller's nested builder to WithObjectField between the alias and the
            // directives. The parameter is required, so ErrorContent cannot be selected without a
            // builder.
            return WithObjectField("ErrorContent", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptErrorContent()
        {
            // The object field is dropped with the same call that the scalar fields use.
            return ExceptField("ErrorContent");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Message", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptMessage()
        {
            return ExceptField("Message");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This selects the field literally named Type, independent of the TypeName property.
            return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptType()
        {
            return ExceptField("Type");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithNotificationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NotificationId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptNotificationId()
        {
            return ExceptField("NotificationId");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithTimestamp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Timestamp", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptTimestamp()
        {
            return ExceptField("Timestamp");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithVisited(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Visited", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptVisited()
        {
            return ExceptField("Visited");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithHasDownloadableContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasDownloadableContent", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptHasDownloadableContent()
        {
            return ExceptField("HasDownloadableContent");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithResponseJson(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Unlike the extended builder, this type has no ResponseModel field, so ResponseJson
            // has no object counterpart here.
            return WithScalarField("ResponseJson", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptResponseJson()
        {
            return ExceptField("ResponseJson");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // None of these methods check any values; they only name fields and pass along the
            // alias and directives.
            return WithScalarField("State", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }

        public GetWebsocketNotificationModelResponseQueryBuilder WithSimultaneousRunType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelResponseQueryBuilder ExceptSimultaneousRunType()
        {
            // This closes the pairs in table order. A new field needs a table entry and both
            // methods, all with an identical literal.
            return ExceptField("SimultaneousRunType");
        }
    }
}
