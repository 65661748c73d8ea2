/*
 * Chooses which fields of a WebsocketNotificationModel object a GraphQL request selects. Every
 * field has a With and an Except method: each With method hands the field name, an optional alias
 * and a skip/include pair to the base builder, using WithScalarField for seventeen fields and
 * WithObjectField with a child builder for ErrorContent. Each Except method passes the same name
 * to ExceptField. All of them return this builder's own type, so calls can be chained. The static
 * table behind AllFields lists the same eighteen names, so each name string, its With method, its
 * Except method and its table entry must agree.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Builds the selection set for WebsocketNotificationModel. All fields are scalars except
    /// ErrorContent, which needs a child builder.
    /// </summary>
    public class WebsocketNotificationModelQueryBuilder : GraphQlQueryBuilder<WebsocketNotificationModelQueryBuilder>
    {
        /// <summary>
        /// This string must match the server's type name exactly.
        /// </summary>
        protected override string TypeName => "WebsocketNotificationModel";

        /// <summary>
        /// Returns the shared static table. Its entries must match the fields the With methods can
        /// request.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// As a worked case, WithUserId(alias: "owner") passes "UserId", "owner" and the array
        /// {null, null} to WithScalarField. The alias renames the field in the response, while the
        /// name string stays "UserId".
        /// </summary>
        public WebsocketNotificationModelQueryBuilder WithUserId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Scalar fields take no child builder, only an optional alias and the skip/include
            // conditions.
            return WithScalarField("UserId", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Uses the exact "UserId" string from WithUserId and the table entry, so all three refer
        /// to one field.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder ExceptUserId() => ExceptField("UserId");

        public WebsocketNotificationModelQueryBuilder WithCompanyId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The directive array always has two slots, skip first and include second. For
            // example, WithCompanyId(skip: s) passes {s, null}, and a call with no directives
            // passes {null, null}.
            return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptCompanyId() => ExceptField("CompanyId");

        public WebsocketNotificationModelQueryBuilder WithErrorType(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // ErrorType is a scalar of its own, separate from the nested ErrorContent object, so a
            // caller can select either one without the other.
            return WithScalarField("ErrorType", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptErrorType() => ExceptField("ErrorType");

        /// <summary>
        /// ErrorContent is the only object field of this type. Its child builder selects the
        /// key/value pair's own fields.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder WithErrorContent(
            KeyValuePairOfStringAndStringQueryBuilder keyValuePairOfStringAndStringQueryBuilder,
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // This is an object field, so it needs the child builder. Listing it as a scalar would
            // leave its sub-fields unselected.
            return WithObjectField("ErrorContent", alias, keyValuePairOfStringAndStringQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Needs only the field name, not the child builder that was given to WithErrorContent.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder ExceptErrorContent() => ExceptField("ErrorContent");

        public WebsocketNotificationModelQueryBuilder WithMessage(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Message is a plain scalar on the notification itself and is not part of the
            // ErrorContent pair.
            return WithScalarField("Message", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptMessage() => ExceptField("Message");

        public WebsocketNotificationModelQueryBuilder WithType(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The server field is just "Type". It is not the same thing as TypeName, which names
            // the whole object type "WebsocketNotificationModel".
            return WithScalarField("Type", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptType() => ExceptField("Type");

        public WebsocketNotificationModelQueryBuilder WithNotificationId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // NotificationId is selected like the other scalars. Only the name string decides
            // which server field is asked for.
            return WithScalarField("NotificationId", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptNotificationId() => ExceptField("NotificationId");

        public WebsocketNotificationModelQueryBuilder WithTimestamp(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Timestamp is requested as a scalar, so its value arrives in whatever form the server
            // sends, with no formatting added by this builder.
            return WithScalarField("Timestamp", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptTimestamp() => ExceptField("Timestamp");

        public WebsocketNotificationModelQueryBuilder WithVisited(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // Visited is one of several flag-like scalars here. Each one must be requested with
            // its own With call.
            return WithScalarField("Visited", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptVisited() => ExceptField("Visited");

        public WebsocketNotificationModelQueryBuilder WithHasDownloadableContent(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The name string must match the table entry "HasDownloadableContent" letter for
            // letter, because ExceptHasDownloadableContent uses the same string.
            return WithScalarField("HasDownloadableContent", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptHasDownloadableContent() => ExceptField("HasDownloadableContent");

        public WebsocketNotificationModelQueryBuilder WithResponseJson(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // ResponseJson is requested as a scalar. Any structure inside it is not selected
            // through this builder.
            return WithScalarField("ResponseJson", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Drops ResponseJson as a whole. Because it is a scalar, it has no inner parts that could
        /// be left out on their own.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder ExceptResponseJson() => ExceptField("ResponseJson");

        public WebsocketNotificationModelQueryBuilder WithState(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // State is requested as a single scalar value. No child builder is involved.
            return WithScalarField("State", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptState() => ExceptField("State");

        public WebsocketNotificationModelQueryBuilder WithSimultaneousRunType(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // The name keeps the "SimultaneousRunType" casing. That casing must match both the
            // Except method below and the metadata table.
            return WithScalarField("SimultaneousRunType", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptSimultaneousRunType() => ExceptField("SimultaneousRunType");

        public WebsocketNotificationModelQueryBuilder WithJobId(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // JobId and IsJobAttached are separate fields. Selecting one does not select the
            // other.
            return WithScalarField("JobId", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptJobId() => ExceptField("JobId");

        public WebsocketNotificationModelQueryBuilder WithServiceCode(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // ServiceCode follows the same pattern as the other scalars: the field name, the alias
            // and the two-slot directive array.
            return WithScalarField("ServiceCode", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptServiceCode() => ExceptField("ServiceCode");

        public WebsocketNotificationModelQueryBuilder WithOperationInterrupted(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // OperationInterrupted is a plain scalar. Renaming the method would not change the
            // string sent here.
            return WithScalarField("OperationInterrupted", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptOperationInterrupted() => ExceptField("OperationInterrupted");

        public WebsocketNotificationModelQueryBuilder WithRetryDate(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // RetryDate, like Timestamp, is requested as a scalar with no child builder.
            return WithScalarField("RetryDate", alias, new GraphQlDirective[] { skip, include });
        }

        public WebsocketNotificationModelQueryBuilder ExceptRetryDate() => ExceptField("RetryDate");

        public WebsocketNotificationModelQueryBuilder WithIsJobAttached(
            string alias = default,
            SkipDirective skip = default,
            IncludeDirective include = default)
        {
            // This is the last With method, and it matches the last entry in the table. A new
            // field needs a With method, an Except method and a table entry added together.
            return WithScalarField("IsJobAttached", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Ends the Except methods. Every With method above has a matching Except method that takes
        /// the same name string.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder ExceptIsJobAttached() => ExceptField("IsJobAttached");
        
        /// <summary>
        /// Starts an empty selection. Fields are added only through the With methods.
        /// </summary>
        public WebsocketNotificationModelQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Only ErrorContent is marked complex and carries a builder type. All other entries are
        /// plain scalars, as their With methods request them.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "UserId" },
            new GraphQlFieldMetadata { Name = "CompanyId" },
            new GraphQlFieldMetadata { Name = "ErrorType" },
            new GraphQlFieldMetadata { Name = "ErrorContent", IsComplex = true, QueryBuilderType = typeof(KeyValuePairOfStringAndStringQueryBuilder) },
            new GraphQlFieldMetadata { Name = "Message" },
            new GraphQlFieldMetadata { Name = "Type" },
            new GraphQlFieldMetadata { Name = "NotificationId" },
            new GraphQlFieldMetadata { Name = "Timestamp" },
            new GraphQlFieldMetadata { Name = "Visited" },
            new GraphQlFieldMetadata { Name = "HasDownloadableContent" },
            new GraphQlFieldMetadata { Name = "ResponseJson" },
            new GraphQlFieldMetadata { Name = "State" },
            new GraphQlFieldMetadata { Name = "SimultaneousRunType" },
            new GraphQlFieldMetadata { Name = "JobId" },
            new GraphQlFieldMetadata { Name = "ServiceCode" },
            new GraphQlFieldMetadata { Name = "OperationInterrupted" },
            new GraphQlFieldMetadata { Name = "RetryDate" },
            new GraphQlFieldMetadata { Name = "IsJobAttached" },
        };
    }
}
