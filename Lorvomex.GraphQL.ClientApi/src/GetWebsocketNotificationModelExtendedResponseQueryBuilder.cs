/*
 * Chooses which fields of GetWebsocketNotificationModelExtendedResponse to request. A shared
 * static metadata table lists its fourteen fields, and two of them are object fields that name a
 * nested builder type. Each field has a With method that adds it and an Except method that removes
 * it, both using the same name literal as its table entry. Every method passes its work to the
 * generic base and returns this builder's type, so calls such as WithUserId() and
 * WithResponseModel(nested) chain in any order. Object fields take a nested builder as a required
 * argument, so the caller must create it before the call.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class GetWebsocketNotificationModelExtendedResponseQueryBuilder : GraphQlQueryBuilder<GetWebsocketNotificationModelExtendedResponseQueryBuilder>
    {
        /// <summary>
        /// The type name is a fixed literal, the same for every instance, and is not built from the
        /// class name, so renaming the class leaves it unchanged.
        /// </summary>
        protected override string TypeName => "GetWebsocketNotificationModelExtendedResponse";

        /// <summary>
        /// Returns the static array itself through a read-only interface, so every instance sees
        /// the same list in declaration order and callers using the interface cannot replace
        /// entries.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => _allFieldMetadata;

        /// <summary>
        /// This array is shared by all instances. readonly only stops the array reference from
        /// being reassigned; the entries have settable properties, so changing one would affect
        /// every builder. Each Name must equal the literal in its With and Except methods. Entries
        /// with IsComplex true record the nested builder type that the matching With method takes:
        /// KeyValuePairOfStringAndStringQueryBuilder for ErrorContent and ResponseModelQueryBuilder
        /// for ResponseModel.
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
            new GraphQlFieldMetadata { Name = "ResponseModel", IsComplex = true, QueryBuilderType = typeof(ResponseModelQueryBuilder) },
            new GraphQlFieldMetadata { Name = "State", IsComplex = false, QueryBuilderType = null },
            new GraphQlFieldMetadata { Name = "SimultaneousRunType", IsComplex = false, QueryBuilderType = null }
        };

        /// <summary>
        /// This is the only constructor. It takes no arguments and passes null for both base
        /// constructor parameters, so any further set-up happens in the base.
        /// </summary>
        public GetWebsocketNotificationModelExtendedResponseQueryBuilder() : base(null, null)
        {
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithUserId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // For example, WithUserId("uid") calls WithScalarField("UserId", "uid", { null, null
            // }, null). The directive array always has two slots, skip then include, and a new
            // array is made on each call.
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptUserId()
        {
            // Removal is keyed only by the literal name, so no alias or directives are taken. The
            // string must match the metadata entry exactly, including case.
            return ExceptField("UserId");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptCompanyId()
        {
            return ExceptField("CompanyId");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithErrorType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("ErrorType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptErrorType()
        {
            return ExceptField("ErrorType");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithErrorContent(KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Object fields go through WithObjectField, which receives the nested builder between
            // the alias and the directives. The builder parameter has no default, and its type
            // matches the QueryBuilderType recorded for ErrorContent in the table.
            return WithObjectField("ErrorContent", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptErrorContent()
        {
            // This uses the same ExceptField call as the scalar fields, so dropping an object
            // field needs no nested builder.
            return ExceptField("ErrorContent");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithMessage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Message", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptMessage()
        {
            return ExceptField("Message");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // This selects the field literally named Type, which has nothing to do with the
            // TypeName property above.
            return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptType()
        {
            return ExceptField("Type");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithNotificationId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("NotificationId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptNotificationId()
        {
            return ExceptField("NotificationId");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithTimestamp(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Timestamp", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptTimestamp()
        {
            return ExceptField("Timestamp");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithVisited(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Visited", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptVisited()
        {
            return ExceptField("Visited");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithHasDownloadableContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("HasDownloadableContent", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptHasDownloadableContent()
        {
            return ExceptField("HasDownloadableContent");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithResponseJson(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ResponseJson is a scalar field, separate from the ResponseModel object field below;
            // nothing here stops a caller from selecting both.
            return WithScalarField("ResponseJson", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptResponseJson()
        {
            return ExceptField("ResponseJson");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithResponseModel(ResponseModelQueryBuilder responseModelQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Takes a ResponseModelQueryBuilder, the type recorded for ResponseModel in the table.
            // This field is what the plain GetWebsocketNotificationModelResponse builder lacks.
            return WithObjectField("ResponseModel", alias, responseModelQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptResponseModel()
        {
            return ExceptField("ResponseModel");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // State is added like the other scalars, with only an optional alias and directives.
            return WithScalarField("State", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptState()
        {
            return ExceptField("State");
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder WithSimultaneousRunType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public GetWebsocketNotificationModelExtendedResponseQueryBuilder ExceptSimultaneousRunType()
        {
            // This is the last pair, matching the last table entry. A new field needs a table
            // entry plus With and Except methods that all use the identical literal.
            return ExceptField("SimultaneousRunType");
        }
    }
}
