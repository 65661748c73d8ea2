/*
 * Defines one fluent query builder per GraphQL response type, and each builder describes which
 * fields of that type a client query selects. Every class derives from GraphQlQueryBuilder with
 * itself as the type argument, so the base helpers WithScalarField, WithObjectField and
 * ExceptField return the concrete builder and calls can be chained. Each class reports its schema
 * type name through TypeName and its fields through AllFields, which is backed by a static
 * metadata array shared by all instances of that class. An object-valued field takes a child
 * builder for its subselection, so a nested query is built by configuring builders of the
 * referenced types first and then passing them in.
 */
using System.Collections.Generic;
#nullable enable
namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Selects fields of UpdateAttachmentConfirmationTypeResponse, whose only listed field is the
	/// scalar IsDone.
	/// </summary>
	public class UpdateAttachmentConfirmationTypeResponseQueryBuilder : GraphQlQueryBuilder<UpdateAttachmentConfirmationTypeResponseQueryBuilder>
	{
		/// <summary>
		/// The base class receives this string as the schema type name, not the C# class name, so
		/// the string must match the server schema exactly.
		/// </summary>
		protected override string TypeName => "UpdateAttachmentConfirmationTypeResponse";

		/// <summary>
		/// Built once by the static initializer and returned by every instance through AllFields.
		/// An entry with only Name set, as here, describes a scalar field with no child builder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "IsDone"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Adds IsDone to the selection. A non-null alias is passed to the base helper with the
        /// field name. The skip and include directives are packed into a two-slot array in that
        /// order, and a slot stays null when the caller leaves that directive out.
        /// </summary>
        public UpdateAttachmentConfirmationTypeResponseQueryBuilder WithIsDone(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("IsDone", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        /// <summary>
        /// Removes the field by the same name string that WithIsDone adds, so the two literals and
        /// the metadata entry must stay in step.
        /// </summary>
        public UpdateAttachmentConfirmationTypeResponseQueryBuilder ExceptIsDone()
		{
			return ExceptField("IsDone");
		}

        /// <summary>
        /// The parameterless constructor lets callers create the builder with new, for example to
        /// pass it into a parent's object-field method. Both base constructor arguments are given
        /// as null.
        /// </summary>
        public UpdateAttachmentConfirmationTypeResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Has the same shape as the confirmation-type builder, but targets
	/// UpdateAttachmentsAccessibilityResponse. Its single scalar is also spelled IsDone, with a
	/// capital I.
	/// </summary>
	public class UpdateAttachmentsAccessibilityResponseQueryBuilder : GraphQlQueryBuilder<UpdateAttachmentsAccessibilityResponseQueryBuilder>
	{
		protected override string TypeName => "UpdateAttachmentsAccessibilityResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "IsDone"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public UpdateAttachmentsAccessibilityResponseQueryBuilder WithIsDone(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// A new directive array is allocated on every call, so separate calls never share a
			// directive array.
			return WithScalarField("IsDone", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateAttachmentsAccessibilityResponseQueryBuilder ExceptIsDone()
		{
			return ExceptField("IsDone");
		}

        public UpdateAttachmentsAccessibilityResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Selects the single scalar of UpdateAttachmentShareDetailsResponse.
	/// </summary>
	public class UpdateAttachmentShareDetailsResponseQueryBuilder : GraphQlQueryBuilder<UpdateAttachmentShareDetailsResponseQueryBuilder>
	{
		protected override string TypeName => "UpdateAttachmentShareDetailsResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// Here the schema name is isDone in lower camel case, while the C# methods keep
				// the names WithIsDone and ExceptIsDone. The literal in this entry and in both
				// methods is what reaches the base class, so all three must agree with the server
				// spelling.
				Name = "isDone"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public UpdateAttachmentShareDetailsResponseQueryBuilder WithIsDone(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Passes the lower-case isDone, matching the metadata entry above rather than the
			// method name.
			return WithScalarField("isDone", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateAttachmentShareDetailsResponseQueryBuilder ExceptIsDone()
		{
			return ExceptField("isDone");
		}

        public UpdateAttachmentShareDetailsResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Selects the single scalar Success of UpdateContractorResponse.
	/// </summary>
	public class UpdateContractorResponseQueryBuilder : GraphQlQueryBuilder<UpdateContractorResponseQueryBuilder>
	{
		protected override string TypeName => "UpdateContractorResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Success"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public UpdateContractorResponseQueryBuilder WithSuccess(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// With no arguments, alias is null and the directive array holds two nulls: for
			// example, WithSuccess() passes "Success", null, and { null, null }.
			return WithScalarField("Success", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateContractorResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

        public UpdateContractorResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Mixes a scalar field with an object-valued list of error items for
	/// UpdateInvoiceTagsResponse.
	/// </summary>
	public class UpdateInvoiceTagsResponseQueryBuilder : GraphQlQueryBuilder<UpdateInvoiceTagsResponseQueryBuilder>
	{
		protected override string TypeName => "UpdateInvoiceTagsResponse";

		/// <summary>
		/// Success is scalar. ErrorItems sets IsComplex and names InvoiceTagsErrorItemQueryBuilder
		/// as the builder type for its subfields, so the two kinds of field are told apart by these
		/// flags.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Success"
			},
			new GraphQlFieldMetadata
			{
				Name = "ErrorItems",
				IsComplex = true,
				QueryBuilderType = typeof(InvoiceTagsErrorItemQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public UpdateInvoiceTagsResponseQueryBuilder WithSuccess(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("Success", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateInvoiceTagsResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

		/// <summary>
		/// Unlike the scalar methods, this one requires a child builder as its first argument. The
		/// child's own selections describe which subfields of each error item are requested.
		/// </summary>
		public UpdateInvoiceTagsResponseQueryBuilder WithErrorItems(InvoiceTagsErrorItemQueryBuilder invoiceTagsErrorItemQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// WithObjectField receives the field name, alias, child builder and directive array in
			// that order. Here the directives go in positionally, while the scalar helper call
			// names its directives parameter.
			return WithObjectField("ErrorItems", alias, invoiceTagsErrorItemQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public UpdateInvoiceTagsResponseQueryBuilder ExceptErrorItems()
		{
			return ExceptField("ErrorItems");
		}

        public UpdateInvoiceTagsResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Both fields of UploadInvoicesBatchV3Response are object-valued, and both use
	/// InvoiceBatchUploadItemQueryBuilder as their child builder type.
	/// </summary>
	public class UploadInvoicesBatchV3ResponseQueryBuilder : GraphQlQueryBuilder<UploadInvoicesBatchV3ResponseQueryBuilder>
	{
		protected override string TypeName => "UploadInvoicesBatchV3Response";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// SuccessItems and ErrorItems carry identical metadata apart from Name, so the
				// success list and the error list are described by the same subfield type.
				Name = "SuccessItems",
				IsComplex = true,
				QueryBuilderType = typeof(InvoiceBatchUploadItemQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "ErrorItems",
				IsComplex = true,
				QueryBuilderType = typeof(InvoiceBatchUploadItemQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Each of WithSuccessItems and WithErrorItems takes its own child builder argument. The
		/// two lists therefore get their subselections independently, even though they share one
		/// type.
		/// </summary>
		public UploadInvoicesBatchV3ResponseQueryBuilder WithSuccessItems(InvoiceBatchUploadItemQueryBuilder invoiceBatchUploadItemQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithObjectField("SuccessItems", alias, invoiceBatchUploadItemQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public UploadInvoicesBatchV3ResponseQueryBuilder ExceptSuccessItems()
		{
			return ExceptField("SuccessItems");
		}

		/// <summary>
		/// Takes a child builder of the same type as WithSuccessItems but records it under the
		/// ErrorItems field name.
		/// </summary>
		public UploadInvoicesBatchV3ResponseQueryBuilder WithErrorItems(InvoiceBatchUploadItemQueryBuilder invoiceBatchUploadItemQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithObjectField("ErrorItems", alias, invoiceBatchUploadItemQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public UploadInvoicesBatchV3ResponseQueryBuilder ExceptErrorItems()
		{
			return ExceptField("ErrorItems");
		}

        public UploadInvoicesBatchV3ResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Selects fields of UploadInvoicesResponse: a nested notification model plus a scalar Result.
	/// </summary>
	public class UploadInvoicesResponseQueryBuilder : GraphQlQueryBuilder<UploadInvoicesResponseQueryBuilder>
	{
		protected override string TypeName => "UploadInvoicesResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// NotificationModel is object-valued and uses
				// WebsocketNotificationModelQueryBuilder for its subfields. Result is a plain
				// scalar entry.
				Name = "NotificationModel",
				IsComplex = true,
				QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "Result"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The notification model's subfields come entirely from the supplied
		/// WebsocketNotificationModelQueryBuilder, so that builder must be configured before or
		/// after it is passed in, as the base class allows.
		/// </summary>
		public UploadInvoicesResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public UploadInvoicesResponseQueryBuilder ExceptNotificationModel()
		{
			return ExceptField("NotificationModel");
		}

        public UploadInvoicesResponseQueryBuilder WithResult(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Result is requested as a scalar, so no child builder is involved. The call differs
			// from WithNotificationModel only in the helper used and the missing builder argument.
			return WithScalarField("Result", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UploadInvoicesResponseQueryBuilder ExceptResult()
		{
			return ExceptField("Result");
		}

        public UploadInvoicesResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the nested ShareDetails object of GetAttachmentShareDetailsResponse.
    /// </summary>
    public class GetAttachmentShareDetailsResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareDetailsResponseQueryBuilder>
	{
		protected override string TypeName => "GetAttachmentShareDetailsResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// ShareDetails is the only field listed, and it is object-valued, so this builder
				// has no scalar methods at all.
				Name = "ShareDetails",
				IsComplex = true,
				QueryBuilderType = typeof(AttachmentShareDetailsQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public GetAttachmentShareDetailsResponseQueryBuilder WithShareDetails(AttachmentShareDetailsQueryBuilder attachmentShareDetailsQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Forwards the caller's AttachmentShareDetailsQueryBuilder unchanged as the
			// subselection for ShareDetails.
			return WithObjectField("ShareDetails", alias, attachmentShareDetailsQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareDetailsResponseQueryBuilder ExceptShareDetails()
		{
			return ExceptField("ShareDetails");
		}

        public GetAttachmentShareDetailsResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects a history list and its total count from GetAttachmentShareHistoryResponse.
    /// </summary>
    public class GetAttachmentShareHistoryResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareHistoryResponseQueryBuilder>
	{
		protected override string TypeName => "GetAttachmentShareHistoryResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// HistoryList uses AttachmentShareHistoryQueryBuilder for its items. TotalCount is
				// scalar and needs no child builder.
				Name = "HistoryList",
				IsComplex = true,
				QueryBuilderType = typeof(AttachmentShareHistoryQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "TotalCount"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public GetAttachmentShareHistoryResponseQueryBuilder WithHistoryList(AttachmentShareHistoryQueryBuilder attachmentShareHistoryQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// The child builder determines which fields of each history entry are requested. This
			// method only attaches it under the HistoryList name.
			return WithObjectField("HistoryList", alias, attachmentShareHistoryQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareHistoryResponseQueryBuilder ExceptHistoryList()
		{
			return ExceptField("HistoryList");
		}

        public GetAttachmentShareHistoryResponseQueryBuilder WithTotalCount(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// TotalCount can be selected on its own, without HistoryList, since each field is
			// added by a separate call.
			return WithScalarField("TotalCount", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareHistoryResponseQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}

        public GetAttachmentShareHistoryResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects two scalars from GetAttachmentShareProtectionInfoResponse, and both use the scalar
    /// helper.
    /// </summary>
    public class GetAttachmentShareProtectionInfoResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareProtectionInfoResponseQueryBuilder>
	{
		protected override string TypeName => "GetAttachmentShareProtectionInfoResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// Both entries set only Name, marking IsProtected and ExpirationDate as scalars.
				Name = "IsProtected"
			},
			new GraphQlFieldMetadata
			{
				Name = "ExpirationDate"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public GetAttachmentShareProtectionInfoResponseQueryBuilder WithIsProtected(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("IsProtected", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareProtectionInfoResponseQueryBuilder ExceptIsProtected()
		{
			return ExceptField("IsProtected");
		}

        public GetAttachmentShareProtectionInfoResponseQueryBuilder WithExpirationDate(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// ExpirationDate is requested as a scalar. Any parsing of its value happens outside
			// this builder.
			return WithScalarField("ExpirationDate", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareProtectionInfoResponseQueryBuilder ExceptExpirationDate()
		{
			return ExceptField("ExpirationDate");
		}

        public GetAttachmentShareProtectionInfoResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects a recipient action history and its total count from
    /// GetAttachmentShareRecipientActionHistoryResponse.
    /// </summary>
    public class GetAttachmentShareRecipientActionHistoryResponseQueryBuilder : GraphQlQueryBuilder<GetAttachmentShareRecipientActionHistoryResponseQueryBuilder>
	{
		protected override string TypeName => "GetAttachmentShareRecipientActionHistoryResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// The list field here is named History, not HistoryList as in the share history
				// builder, and its child type is
				// AttachmentShareRecipientActionHistoryQueryBuilder.
				Name = "History",
				IsComplex = true,
				QueryBuilderType = typeof(AttachmentShareRecipientActionHistoryQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "TotalCount"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public GetAttachmentShareRecipientActionHistoryResponseQueryBuilder WithHistory(AttachmentShareRecipientActionHistoryQueryBuilder attachmentShareRecipientActionHistoryQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Attaches the caller's child builder under the History field name.
			return WithObjectField("History", alias, attachmentShareRecipientActionHistoryQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareRecipientActionHistoryResponseQueryBuilder ExceptHistory()
		{
			return ExceptField("History");
		}

        public GetAttachmentShareRecipientActionHistoryResponseQueryBuilder WithTotalCount(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("TotalCount", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public GetAttachmentShareRecipientActionHistoryResponseQueryBuilder ExceptTotalCount()
		{
			return ExceptField("TotalCount");
		}

        public GetAttachmentShareRecipientActionHistoryResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the Tags list of GetTagsForCurrentCompanyResponse.
    /// </summary>
    public class GetTagsForCurrentCompanyResponseQueryBuilder : GraphQlQueryBuilder<GetTagsForCurrentCompanyResponseQueryBuilder>
	{
		protected override string TypeName => "GetTagsForCurrentCompanyResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// Tags is object-valued, and its items are described by TagQueryBuilder.
				Name = "Tags",
				IsComplex = true,
				QueryBuilderType = typeof(TagQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public GetTagsForCurrentCompanyResponseQueryBuilder WithTags(TagQueryBuilder tagQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// The caller's TagQueryBuilder decides which tag fields are requested. Without this
			// call no Tags field is added through this class.
			return WithObjectField("Tags", alias, tagQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public GetTagsForCurrentCompanyResponseQueryBuilder ExceptTags()
		{
			return ExceptField("Tags");
		}

        public GetTagsForCurrentCompanyResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the single scalar TagId of AddTagForCurrentCompanyResponse.
    /// </summary>
    public class AddTagForCurrentCompanyResponseQueryBuilder : GraphQlQueryBuilder<AddTagForCurrentCompanyResponseQueryBuilder>
	{
		protected override string TypeName => "AddTagForCurrentCompanyResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "TagId"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public AddTagForCurrentCompanyResponseQueryBuilder WithTagId(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Adds TagId as a scalar with the optional alias and the two directive slots.
			return WithScalarField("TagId", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public AddTagForCurrentCompanyResponseQueryBuilder ExceptTagId()
		{
			return ExceptField("TagId");
		}

        public AddTagForCurrentCompanyResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the nested tag assignment list of AssignTagsToAttachmentSharesResponse.
    /// </summary>
    public class AssignTagsToAttachmentSharesResponseQueryBuilder : GraphQlQueryBuilder<AssignTagsToAttachmentSharesResponseQueryBuilder>
	{
		protected override string TypeName => "AssignTagsToAttachmentSharesResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// The only field is object-valued and uses
				// AttachmentShareTagAssignmentQueryBuilder for its subfields.
				Name = "AttachmentShareTagAssignments",
				IsComplex = true,
				QueryBuilderType = typeof(AttachmentShareTagAssignmentQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public AssignTagsToAttachmentSharesResponseQueryBuilder WithAttachmentShareTagAssignments(AttachmentShareTagAssignmentQueryBuilder attachmentShareTagAssignmentQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Passes the field name exactly as listed in the metadata, along with the caller's
			// child builder.
			return WithObjectField("AttachmentShareTagAssignments", alias, attachmentShareTagAssignmentQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public AssignTagsToAttachmentSharesResponseQueryBuilder ExceptAttachmentShareTagAssignments()
		{
			return ExceptField("AttachmentShareTagAssignments");
		}

        public AssignTagsToAttachmentSharesResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects fields of AuthorizeInKSeFWithTokenResponse. Its field set, a NotificationModel
    /// object and a Result scalar, matches that of UploadInvoicesResponse.
    /// </summary>
    public class AuthorizeInKSeFWithTokenResponseQueryBuilder : GraphQlQueryBuilder<AuthorizeInKSeFWithTokenResponseQueryBuilder>
	{
		protected override string TypeName => "AuthorizeInKSeFWithTokenResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// Uses the same WebsocketNotificationModelQueryBuilder child type as the upload
				// response, so one configured child builder type serves both responses.
				Name = "NotificationModel",
				IsComplex = true,
				QueryBuilderType = typeof(WebsocketNotificationModelQueryBuilder)
			},
			new GraphQlFieldMetadata
			{
				Name = "Result"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public AuthorizeInKSeFWithTokenResponseQueryBuilder WithNotificationModel(WebsocketNotificationModelQueryBuilder websocketNotificationModelQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithObjectField("NotificationModel", alias, websocketNotificationModelQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public AuthorizeInKSeFWithTokenResponseQueryBuilder ExceptNotificationModel()
		{
			return ExceptField("NotificationModel");
		}

        public AuthorizeInKSeFWithTokenResponseQueryBuilder WithResult(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Result is selected as a scalar with the usual alias and directive handling.
			return WithScalarField("Result", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public AuthorizeInKSeFWithTokenResponseQueryBuilder ExceptResult()
		{
			return ExceptField("Result");
		}

        public AuthorizeInKSeFWithTokenResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the single scalar Success of UnassignTagsToAttachmentSharesResponse.
    /// </summary>
    public class UnassignTagsToAttachmentSharesResponseQueryBuilder : GraphQlQueryBuilder<UnassignTagsToAttachmentSharesResponseQueryBuilder>
	{
		protected override string TypeName => "UnassignTagsToAttachmentSharesResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "Success"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public UnassignTagsToAttachmentSharesResponseQueryBuilder WithSuccess(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Builds the same call shape as the other Success builders, with only the receiving
			// class differing.
			return WithScalarField("Success", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UnassignTagsToAttachmentSharesResponseQueryBuilder ExceptSuccess()
		{
			return ExceptField("Success");
		}

        public UnassignTagsToAttachmentSharesResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects up to three scalars of UpdateTagForCurrentCompanyResponse.
    /// </summary>
    public class UpdateTagForCurrentCompanyResponseQueryBuilder : GraphQlQueryBuilder<UpdateTagForCurrentCompanyResponseQueryBuilder>
	{
		protected override string TypeName => "UpdateTagForCurrentCompanyResponse";

		/// <summary>
		/// TagId, Name and IsActive are all plain scalar entries, so every With method in this
		/// class uses WithScalarField.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "TagId"
			},
			new GraphQlFieldMetadata
			{
				Name = "Name"
			},
			new GraphQlFieldMetadata
			{
				Name = "IsActive"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Calls chain because each method returns this class type. For example, new
        /// UpdateTagForCurrentCompanyResponseQueryBuilder().WithTagId().WithName(alias: "label")
        /// adds TagId and passes label as the alias for Name.
        /// </summary>
        public UpdateTagForCurrentCompanyResponseQueryBuilder WithTagId(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("TagId", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder ExceptTagId()
		{
			return ExceptField("TagId");
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder WithName(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Name is passed as the field string, and the alias parameter is unrelated to it: it
			// only supplies an alternative key for this field.
			return WithScalarField("Name", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder WithIsActive(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("IsActive", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder ExceptIsActive()
		{
			return ExceptField("IsActive");
		}

        public UpdateTagForCurrentCompanyResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects the single scalar of OnAutoPostingInitializationCompletedSubscriptionResponse,
    /// spelled isCompleted in lower camel case.
    /// </summary>
    public class OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder : GraphQlQueryBuilder<OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder>
	{
		protected override string TypeName => "OnAutoPostingInitializationCompletedSubscriptionResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "isCompleted"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder WithIsCompleted(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// The literal isCompleted, not the method name WithIsCompleted, is what reaches the
			// base class.
			return WithScalarField("isCompleted", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder ExceptIsCompleted()
		{
			return ExceptField("isCompleted");
		}

        public OnAutoPostingInitializationCompletedSubscriptionResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects up to four lower-camel-case scalars describing an auto-posting initialization status
    /// change.
    /// </summary>
    public class OnAutoPostingInitializationStatusChangedResponseQueryBuilder : GraphQlQueryBuilder<OnAutoPostingInitializationStatusChangedResponseQueryBuilder>
	{
		protected override string TypeName => "OnAutoPostingInitializationStatusChangedResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// All four entries are scalars, and each one's name matches the literal used in
				// its With and Except methods.
				Name = "status"
			},
			new GraphQlFieldMetadata
			{
				Name = "taskType"
			},
			new GraphQlFieldMetadata
			{
				Name = "errorDetails"
			},
			new GraphQlFieldMetadata
			{
				Name = "errorType"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder WithStatus(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("status", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder ExceptStatus()
		{
			return ExceptField("status");
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder WithTaskType(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("taskType", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder ExceptTaskType()
		{
			return ExceptField("taskType");
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder WithErrorDetails(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("errorDetails", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder ExceptErrorDetails()
		{
			return ExceptField("errorDetails");
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder WithErrorType(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Any combination of the four fields can be selected, since each With call adds one
			// field on its own.
			return WithScalarField("errorType", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder ExceptErrorType()
		{
			return ExceptField("errorType");
		}

        public OnAutoPostingInitializationStatusChangedResponseQueryBuilder() : base(null, null)
		{
		}
	}

    /// <summary>
    /// Selects a failure flag and an error message from the reset-completed response.
    /// </summary>
    public class OnAutoPostingResetInitializationCompletedResponseQueryBuilder : GraphQlQueryBuilder<OnAutoPostingResetInitializationCompletedResponseQueryBuilder>
	{
		/// <summary>
		/// This type name starts with a lower-case o, unlike the class name. The string is returned
		/// as written and used as the schema type name.
		/// </summary>
		protected override string TypeName => "onAutoPostingResetInitializationCompletedResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				Name = "hasFailed"
			},
			new GraphQlFieldMetadata
			{
				Name = "errorMessage"
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public OnAutoPostingResetInitializationCompletedResponseQueryBuilder WithHasFailed(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Adds the hasFailed scalar. Together with errorMessage, the caller can request just
			// the flag or both fields.
			return WithScalarField("hasFailed", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingResetInitializationCompletedResponseQueryBuilder ExceptHasFailed()
		{
			return ExceptField("hasFailed");
		}

        public OnAutoPostingResetInitializationCompletedResponseQueryBuilder WithErrorMessage(
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			return WithScalarField("errorMessage", alias, directives: new GraphQlDirective?[] { skip, include });
		}

        public OnAutoPostingResetInitializationCompletedResponseQueryBuilder ExceptErrorMessage()
		{
			return ExceptField("errorMessage");
		}

        public OnAutoPostingResetInitializationCompletedResponseQueryBuilder() : base(null, null)
		{
		}
	}

	/// <summary>
	/// Selects the nested AccountsPlan of GetAccountsForPostingResponse.
	/// </summary>
	public class GetAccountsForPostingResponseQueryBuilder : GraphQlQueryBuilder<GetAccountsForPostingResponseQueryBuilder>
	{
		protected override string TypeName => "GetAccountsForPostingResponse";

		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// AccountsPlan is object-valued, and its subfields are described by
				// AccountResponseQueryBuilder.
				Name = "AccountsPlan",
				IsComplex = true,
				QueryBuilderType = typeof(AccountResponseQueryBuilder)
			}
		};

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public GetAccountsForPostingResponseQueryBuilder WithAccountsPlan(AccountResponseQueryBuilder accountResponseQueryBuilder,
			string? alias = null, SkipDirective? skip = null, IncludeDirective? include = null)
		{
			// Attaches the caller's AccountResponseQueryBuilder under the AccountsPlan name with
			// the optional alias and directives.
			return WithObjectField("AccountsPlan", alias, accountResponseQueryBuilder, new GraphQlDirective?[] { skip, include });
		}

        public GetAccountsForPostingResponseQueryBuilder ExceptAccountsPlan()
		{
			return ExceptField("AccountsPlan");
		}

        /// <summary>
        /// As in every builder here, the parameterless constructor passes null for both base
        /// arguments, so the builder can be created with new and nested into a parent query.
        /// </summary>
        public GetAccountsForPostingResponseQueryBuilder() : base(null, null)
		{
		}
	}
}
#nullable restore
