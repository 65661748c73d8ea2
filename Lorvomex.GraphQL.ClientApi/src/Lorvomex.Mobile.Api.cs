/*
 * Declares seven fluent query builders, one per GraphQL object type, each deriving from
 * GraphQlQueryBuilder with itself as the type argument so every With and Except call returns the
 * concrete builder and can be chained. Each class reports its type name through TypeName and its
 * selectable fields through AllFields, which returns a static metadata array shared by every
 * instance of that class. A With method hands a field name, an optional alias and a two-slot
 * skip/include directive array to the inherited WithScalarField or WithObjectField. Object fields
 * also take a nested builder for the child type, such as DateTimeRangeQueryBuilder or
 * KSeFCredentialStateQueryBuilder, while Except methods pass only the field name to the inherited
 * ExceptField.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// OnDownloadInvoicesResultUserMessage
    /// </summary>
    public class OnDownloadInvoicesResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnDownloadInvoicesResultUserMessageQueryBuilder>
    {
        /// <summary>
        /// Supplies the type name this builder stands for; it is a constant, so every instance
        /// reports the same name, and it is paired with the field list in AllFieldMetadata below.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "OnDownloadInvoicesResultUserMessage";
            }
        }

        /// <summary>
        /// Returns the static array itself rather than a copy, so all instances see the same
        /// metadata in the same listed order; the IReadOnlyList return type exposes only reading
        /// and indexing.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Lists 14 fields in a fixed order. Entries that set IsComplex and a QueryBuilderType name
        /// the builder used for a nested selection: errorItems and successItems both use
        /// DownloadInvoiceItemMessageQueryBuilder, while internal and external both use
        /// DateTimeRangeQueryBuilder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                // Entries that set only Name leave IsComplex at its default and carry no
                // QueryBuilderType; these are the fields that the With methods below request
                // through WithScalarField.
                Name = "imported"
            },
            new GraphQlFieldMetadata {
                Name = "importedSelfInvoicing"
            },
            new GraphQlFieldMetadata {
                Name = "errorItems",
                IsComplex = true,
                QueryBuilderType = typeof(Lorvomex.GraphQL.ClientApi.DownloadInvoiceItemMessageQueryBuilder)
            },
            new GraphQlFieldMetadata {
                Name = "successItems",
                IsComplex = true,
                QueryBuilderType = typeof(Lorvomex.GraphQL.ClientApi.DownloadInvoiceItemMessageQueryBuilder)
            },
            new GraphQlFieldMetadata {
                Name = "internalEnabled"
            },
            new GraphQlFieldMetadata {
                Name = "internal",
                IsComplex = true,
                QueryBuilderType = typeof(Lorvomex.GraphQL.ClientApi.DateTimeRangeQueryBuilder)
            },
            new GraphQlFieldMetadata {
                Name = "externalEnabled"
            },
            new GraphQlFieldMetadata {
                Name = "external",
                IsComplex = true,
                QueryBuilderType = typeof(Lorvomex.GraphQL.ClientApi.DateTimeRangeQueryBuilder)
            },
            new GraphQlFieldMetadata {
                Name = "state"
            },
            new GraphQlFieldMetadata {
                Name = "pendingTimeInSeconds"
            },
            new GraphQlFieldMetadata {
                Name = "stateTime"
            },
            new GraphQlFieldMetadata {
                Name = "refreshNeeded"
            },
            new GraphQlFieldMetadata {
                Name = "SimultaneousRunRelatedTypes",
                IsComplex = true
            },
            new GraphQlFieldMetadata {
                Name = "retryCount"
            }
        };

        /// <summary>
        /// Passes null for both base constructor arguments, as every constructor in this file does;
        /// fields are then chosen by chaining With and Except calls on the new instance.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// alias, skip and include all default to null. The directive array always has two slots,
        /// skip first and include second, so a call with no arguments passes {null, null};
        /// WithImported("count") passes alias "count" with that same array.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithImported(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("imported", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Uses the same string as WithImported; the two must stay identical, since the name is the
        /// only thing that ties an exclusion to its field.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptImported()
        {
            return ExceptField("imported");
        }

        /// <summary>
        /// Scalar companion to imported; like every scalar With method here it forwards through
        /// named arguments, so the order of alias and directives in the call does not depend on
        /// parameter position.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithImportedSelfInvoicing(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("importedSelfInvoicing", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptImportedSelfInvoicing()
        {
            return ExceptField("importedSelfInvoicing");
        }

        /// <summary>
        /// The nested builder is the first, required argument. It is forwarded positionally as
        /// (name, alias, builder, directives), unlike the scalar methods, which use named
        /// arguments, so this order must match the WithObjectField signature.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithErrorItems(DownloadInvoiceItemMessageQueryBuilder downloadInvoiceItemMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("errorItems", alias, downloadInvoiceItemMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptErrorItems()
        {
            return ExceptField("errorItems");
        }

        /// <summary>
        /// Shares its nested builder type with WithErrorItems, matching the two metadata entries;
        /// each call still receives its own builder argument, so the two lists can select different
        /// child fields.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithSuccessItems(DownloadInvoiceItemMessageQueryBuilder downloadInvoiceItemMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("successItems", alias, downloadInvoiceItemMessageQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptSuccessItems()
        {
            return ExceptField("successItems");
        }

        /// <summary>
        /// Scalar flag listed directly before the internal object field; selecting one does not
        /// select the other, and each needs its own With call.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithInternalEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("internalEnabled", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptInternalEnabled()
        {
            return ExceptField("internalEnabled");
        }

        /// <summary>
        /// internal and external are separate fields with the same DateTimeRangeQueryBuilder child
        /// type; passing a different builder type does not compile, because the parameter is typed.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithInternal(DateTimeRangeQueryBuilder dateTimeRangeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("internal", alias, dateTimeRangeQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptInternal()
        {
            return ExceptField("internal");
        }

        /// <summary>
        /// Scalar counterpart of internalEnabled for the external range; it follows the same alias
        /// and directive handling as the other scalar methods.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithExternalEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("externalEnabled", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptExternalEnabled()
        {
            return ExceptField("externalEnabled");
        }

        /// <summary>
        /// Mirrors WithInternal with the field name "external"; only the name string differs
        /// between the two methods.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithExternal(DateTimeRangeQueryBuilder dateTimeRangeQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("external", alias, dateTimeRangeQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptExternal()
        {
            return ExceptField("external");
        }

        /// <summary>
        /// Requests state as a scalar; the metadata gives no child builder for it, so it takes no
        /// nested selection.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithState(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("state", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptState()
        {
            return ExceptField("state");
        }

        /// <summary>
        /// The name is passed unchanged, so a caller wanting a different key in the result uses
        /// alias, for example WithPendingTimeInSeconds("pending").
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithPendingTimeInSeconds(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("pendingTimeInSeconds", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptPendingTimeInSeconds()
        {
            return ExceptField("pendingTimeInSeconds");
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder WithStateTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("stateTime", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptStateTime()
        {
            return ExceptField("stateTime");
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        /// <summary>
        /// Requested by name alone through WithScalarField, with no nested builder argument; its
        /// metadata entry sets IsComplex but names no QueryBuilderType. The leading capital S
        /// matches the metadata string and must stay as written.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        /// <summary>
        /// retryCount, refreshNeeded and SimultaneousRunRelatedTypes end the field list of each of
        /// the four result-message builders in this file, always with the same names and method
        /// shapes.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes retryCount by the same string the metadata and WithRetryCount use.
        /// </summary>
        public OnDownloadInvoicesResultUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

    /// <summary>
    /// OnUnauthorizedKSeFResultUserMessage
    /// </summary>
    public class OnUnauthorizedKSeFResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnUnauthorizedKSeFResultUserMessageQueryBuilder>
    {
        /// <summary>
        /// Type name for the unauthorized result message; paired with the nine entries in
        /// AllFieldMetadata below.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "OnUnauthorizedKSeFResultUserMessage";
            }
        }

        /// <summary>
        /// Same pattern as the other builders: the shared static array is returned directly, in
        /// listed order.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Nine fields; credentials is the only entry with a nested builder type,
        /// KSeFCredentialStateQueryBuilder. The last three entries repeat the trailing three of the
        /// other result-message builders here.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                // authorizedUserFound, interruptedPendingCount and interruptedSendingCount are
                // plain scalar entries and have matching scalar With methods below.
                Name = "authorizedUserFound"
            },
            new GraphQlFieldMetadata {
                Name = "interruptedPendingCount"
            },
            new GraphQlFieldMetadata {
                Name = "interruptedSendingCount"
            },
            new GraphQlFieldMetadata {
                Name = "credentials",
                IsComplex = true,
                QueryBuilderType = typeof(Lorvomex.GraphQL.ClientApi.KSeFCredentialStateQueryBuilder)
            },
            new GraphQlFieldMetadata {
                Name = "isUnauthorized"
            },
            new GraphQlFieldMetadata {
                Name = "signedType"
            },
            new GraphQlFieldMetadata {
                Name = "refreshNeeded"
            },
            new GraphQlFieldMetadata {
                Name = "SimultaneousRunRelatedTypes",
                IsComplex = true
            },
            new GraphQlFieldMetadata {
                Name = "retryCount"
            }
        };

        /// <summary>
        /// Same null, null base call as the other constructors; the instance starts with no fields
        /// chosen by this class.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Scalar request; skip and include are placed into a fresh two-element array on every
        /// call, so arrays are never shared between calls.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithAuthorizedUserFound(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("authorizedUserFound", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptAuthorizedUserFound()
        {
            return ExceptField("authorizedUserFound");
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithInterruptedPendingCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("interruptedPendingCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptInterruptedPendingCount()
        {
            return ExceptField("interruptedPendingCount");
        }

        /// <summary>
        /// Differs from WithInterruptedPendingCount only in the field name string; keep each string
        /// aligned with its metadata entry.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithInterruptedSendingCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("interruptedSendingCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptInterruptedSendingCount()
        {
            return ExceptField("interruptedSendingCount");
        }

        /// <summary>
        /// Requires a KSeFCredentialStateQueryBuilder for the nested selection, matching the
        /// QueryBuilderType recorded for credentials; it is forwarded positionally to
        /// WithObjectField.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithCredentials(KSeFCredentialStateQueryBuilder kSeFCredentialStateQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("credentials", alias, kSeFCredentialStateQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Removes credentials by name; the nested builder given to WithCredentials is not needed
        /// here.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptCredentials()
        {
            return ExceptField("credentials");
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithIsUnauthorized(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("isUnauthorized", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptIsUnauthorized()
        {
            return ExceptField("isUnauthorized");
        }

        /// <summary>
        /// signedType is requested as a scalar; its metadata entry names no child builder.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithSignedType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("signedType", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptSignedType()
        {
            return ExceptField("signedType");
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        /// <summary>
        /// Same handling as in the download result builder: scalar request, no nested builder,
        /// capitalized name kept as listed.
        /// </summary>
        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUnauthorizedKSeFResultUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

    /// <summary>
    /// OnAuthorizedInKSeFResultUserMessage
    /// </summary>
    public class OnAuthorizedInKSeFResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnAuthorizedInKSeFResultUserMessageQueryBuilder>
    {
        /// <summary>
        /// Type name for the authorized result message, which has the smallest field set of the
        /// result messages apart from the undefined one.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "OnAuthorizedInKSeFResultUserMessage";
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
        /// Four fields: result plus the three trailing fields shared with the other result-message
        /// builders.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                Name = "result"
            },
            new GraphQlFieldMetadata {
                Name = "refreshNeeded"
            },
            new GraphQlFieldMetadata {
                Name = "SimultaneousRunRelatedTypes",
                IsComplex = true
            },
            new GraphQlFieldMetadata {
                Name = "retryCount"
            }
        };

        /// <summary>
        /// Same null, null base call as every other constructor here.
        /// </summary>
        public OnAuthorizedInKSeFResultUserMessageQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// result is the only field specific to this type; it is a scalar, so no nested builder is
        /// taken.
        /// </summary>
        public OnAuthorizedInKSeFResultUserMessageQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("result", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder ExceptResult()
        {
            return ExceptField("result");
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        /// <summary>
        /// Returns this concrete builder type, so it chains with WithResult and the other methods
        /// of this class only.
        /// </summary>
        public OnAuthorizedInKSeFResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnAuthorizedInKSeFResultUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

    /// <summary>
    /// OnUndefinedResultUserMessage
    /// </summary>
    public class OnUndefinedResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnUndefinedResultUserMessageQueryBuilder>
    {
        /// <summary>
        /// Type name for the undefined result message, whose fields are only the three shared
        /// trailing fields.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "OnUndefinedResultUserMessage";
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
        /// Three entries, identical in name and flags to the last three entries of each other
        /// result-message builder in this file.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                Name = "refreshNeeded"
            },
            new GraphQlFieldMetadata {
                Name = "SimultaneousRunRelatedTypes",
                IsComplex = true
            },
            new GraphQlFieldMetadata {
                Name = "retryCount"
            }
        };

        /// <summary>
        /// No fields beyond the shared trio exist here, so everything a caller selects comes from
        /// the three pairs of methods below.
        /// </summary>
        public OnUndefinedResultUserMessageQueryBuilder() : base(null, null)
        {
        }

        public OnUndefinedResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUndefinedResultUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        /// <summary>
        /// Same scalar request of SimultaneousRunRelatedTypes as in the other result-message
        /// builders.
        /// </summary>
        public OnUndefinedResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUndefinedResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        public OnUndefinedResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public OnUndefinedResultUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

    /// <summary>
    /// LorvomexRateLimitUsageResponse
    /// </summary>
    public class LorvomexRateLimitUsageResponseQueryBuilder : GraphQlQueryBuilder<LorvomexRateLimitUsageResponseQueryBuilder>
    {
        /// <summary>
        /// Type name for the rate-limit usage response; unlike the message types, its field names
        /// start with a capital letter.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "LorvomexRateLimitUsageResponse";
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
        /// Four capitalized field names; each With and Except method below uses exactly the same
        /// string, and changing the case in one place breaks the link to its metadata entry.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                Name = "AttemptsCount"
            },
            new GraphQlFieldMetadata {
                Name = "Limit"
            },
            new GraphQlFieldMetadata {
                Name = "Remaining"
            },
            new GraphQlFieldMetadata {
                Name = "LastExecutionTime"
            }
        };

        /// <summary>
        /// Same null, null base call as the other constructors.
        /// </summary>
        public LorvomexRateLimitUsageResponseQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// AttemptsCount is requested as a scalar with the usual optional alias and two-slot
        /// directive array.
        /// </summary>
        public LorvomexRateLimitUsageResponseQueryBuilder WithAttemptsCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AttemptsCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexRateLimitUsageResponseQueryBuilder ExceptAttemptsCount()
        {
            return ExceptField("AttemptsCount");
        }

        /// <summary>
        /// The name "Limit" also exists in LorvomexOperationLimitsQueryBuilder. The two are separate
        /// schema fields on different types and are kept separately.
        /// </summary>
        public LorvomexRateLimitUsageResponseQueryBuilder WithLimit(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Returns LorvomexRateLimitUsageResponseQueryBuilder, so this Limit call cannot be
            // chained into a LorvomexOperationLimitsQueryBuilder selection even though the string
            // is shared.
            return WithScalarField("Limit", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexRateLimitUsageResponseQueryBuilder ExceptLimit()
        {
            return ExceptField("Limit");
        }

        public LorvomexRateLimitUsageResponseQueryBuilder WithRemaining(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Remaining is a scalar like the other three fields; none of this type's fields has a
            // nested builder.
            return WithScalarField("Remaining", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexRateLimitUsageResponseQueryBuilder ExceptRemaining()
        {
            return ExceptField("Remaining");
        }

        /// <summary>
        /// LastExecutionTime is requested by name only; its format comes from the response, not
        /// from this builder.
        /// </summary>
        public LorvomexRateLimitUsageResponseQueryBuilder WithLastExecutionTime(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastExecutionTime", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexRateLimitUsageResponseQueryBuilder ExceptLastExecutionTime()
        {
            return ExceptField("LastExecutionTime");
        }
    }

    /// <summary>
    /// LorvomexOperationLimits
    /// </summary>
    public class LorvomexOperationLimitsQueryBuilder : GraphQlQueryBuilder<LorvomexOperationLimitsQueryBuilder>
    {
        /// <summary>
        /// Type name for the operation limits object, whose three fields are all scalars.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "LorvomexOperationLimits";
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
        /// Three capitalized scalar entries; Limit appears here and in
        /// LorvomexRateLimitUsageResponseQueryBuilder as two separate entries in two separate
        /// arrays.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                Name = "Limit"
            },
            new GraphQlFieldMetadata {
                Name = "Lifespan"
            },
            new GraphQlFieldMetadata {
                Name = "Average"
            }
        };

        /// <summary>
        /// Same null, null base call as the other constructors.
        /// </summary>
        public LorvomexOperationLimitsQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// This Limit belongs to LorvomexOperationLimits, not to the rate-limit usage response, even
        /// though the string is the same.
        /// </summary>
        public LorvomexOperationLimitsQueryBuilder WithLimit(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The string matches the other type's Limit, but the call goes through this class's
            // own inherited method and returns this builder type.
            return WithScalarField("Limit", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexOperationLimitsQueryBuilder ExceptLimit()
        {
            return ExceptField("Limit");
        }

        public LorvomexOperationLimitsQueryBuilder WithLifespan(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Lifespan is a scalar; its alias and directive handling is the same as for every
            // scalar here.
            return WithScalarField("Lifespan", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexOperationLimitsQueryBuilder ExceptLifespan()
        {
            return ExceptField("Lifespan");
        }

        public LorvomexOperationLimitsQueryBuilder WithAverage(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Average is requested by name only; this builder does not compute anything from it.
            return WithScalarField("Average", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public LorvomexOperationLimitsQueryBuilder ExceptAverage()
        {
            return ExceptField("Average");
        }
    }

    /// <summary>
    /// SelfInvoicing
    /// </summary>
    public class SelfInvoicingQueryBuilder : GraphQlQueryBuilder<SelfInvoicingQueryBuilder>
    {
        /// <summary>
        /// Type name for the self-invoicing object, which has three capitalized scalar fields.
        /// </summary>
        protected override string TypeName
        {
            get
            {
                return "SelfInvoicing";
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
        /// Three entries with no nested builders; each has one With and one Except method below
        /// using the same string.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[] {
            new GraphQlFieldMetadata {
                Name = "AuthorizedDescription"
            },
            new GraphQlFieldMetadata {
                Name = "AuthorizedIdentifier"
            },
            new GraphQlFieldMetadata {
                Name = "AuthorizingIdentifier"
            }
        };

        /// <summary>
        /// Same null, null base call as the other constructors.
        /// </summary>
        public SelfInvoicingQueryBuilder() : base(null, null)
        {
        }

        public SelfInvoicingQueryBuilder WithAuthorizedDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AuthorizedDescription", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public SelfInvoicingQueryBuilder ExceptAuthorizedDescription()
        {
            return ExceptField("AuthorizedDescription");
        }

        /// <summary>
        /// AuthorizedIdentifier and AuthorizingIdentifier differ by a few letters; check the string
        /// against the metadata entry when editing either method.
        /// </summary>
        public SelfInvoicingQueryBuilder WithAuthorizedIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AuthorizedIdentifier", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public SelfInvoicingQueryBuilder ExceptAuthorizedIdentifier()
        {
            return ExceptField("AuthorizedIdentifier");
        }

        public SelfInvoicingQueryBuilder WithAuthorizingIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Last field of the file; follows the same scalar pattern, with the directive array
            // ordered skip then include.
            return WithScalarField("AuthorizingIdentifier", alias: alias, directives: new GraphQlDirective[] { skip, include });
        }

        public SelfInvoicingQueryBuilder ExceptAuthorizingIdentifier()
        {
            return ExceptField("AuthorizingIdentifier");
        }
    }
}
