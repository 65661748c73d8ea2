/*
 * Defines fluent builders, one per message type, that each list the selectable fields of a GraphQL
 * object type and let a caller add or drop those fields by name. Every builder derives from
 * GraphQlQueryBuilder with itself as the type argument, so the inherited WithScalarField,
 * WithObjectField and ExceptField helpers return the concrete builder type and calls can be
 * chained. Each class exposes a static field table through AllFields and a type name string
 * through TypeName. Its With methods forward a field name, an optional alias and a two-slot
 * directive array to a base helper, and its Except methods forward only the name. The methods for
 * successItems, errorItems, invoices, permissionList and missingInvoices also take a separately
 * built child builder that supplies the nested selection.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Selects fields of the OnOcrInvoiceImportedUserMessage type; all four of its With methods go
    /// through WithScalarField, so none of them takes a child builder.
    /// </summary>
    public class OnOcrInvoiceImportedUserMessageQueryBuilder : GraphQlQueryBuilder<OnOcrInvoiceImportedUserMessageQueryBuilder>
    {
        /// <summary>
        /// Field table in declaration order, shared by every instance because it is static;
        /// IsComplex flags a field as an object, and an entry names a child builder class only when
        /// it sets QueryBuilderType, which no entry here does.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
			new GraphQlFieldMetadata { Name = "invoiceId", IsComplex = false },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
        };

        /// <summary>
        /// The type name is a fixed string rather than something derived from the class name, so
        /// renaming the class leaves it unchanged.
        /// </summary>
        protected override string TypeName => "OnOcrInvoiceImportedUserMessage";

        /// <summary>
        /// Returns the same static array from every instance as a read-only list; changing an
        /// element of it would affect all builders of this type at once.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Passes null for both base constructor arguments and sets no state of its own, so a new
        /// builder starts from whatever the base class does with those nulls.
        /// </summary>
        public OnOcrInvoiceImportedUserMessageQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// The directive array always has two slots, skip first and include second, and a slot
        /// holds null when its argument is omitted; for example WithInvoiceId("id") passes alias
        /// "id" and { null, null }, followed by the trailing null that every With method in this
        /// file passes.
        /// </summary>
        public OnOcrInvoiceImportedUserMessageQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("invoiceId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Drops invoiceId by name only; any alias or directives given to an earlier WithInvoiceId
        /// call play no part in this call.
        /// </summary>
        public OnOcrInvoiceImportedUserMessageQueryBuilder ExceptInvoiceId()
        {
            return ExceptField("invoiceId");
        }

        public OnOcrInvoiceImportedUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public OnOcrInvoiceImportedUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        /// <summary>
        /// This field name starts with a capital letter unlike its neighbours; the string matches
        /// the metadata entry letter for letter, which is what keeps the With and Except pair
        /// pointed at one field.
        /// </summary>
        public OnOcrInvoiceImportedUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public OnOcrInvoiceImportedUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        /// <summary>
        /// refreshNeeded, SimultaneousRunRelatedTypes and retryCount recur with identical names in
        /// every builder in this file except RegistrationNumberCreatedQueryBuilder.
        /// </summary>
        public OnOcrInvoiceImportedUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public OnOcrInvoiceImportedUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

    /// <summary>
    /// Selects fields of OnUploadInvoicesResultUserMessage; the success and error lists are object
    /// fields and both nest UploadInvoicesResultItemQueryBuilder for their subfields.
    /// </summary>
    public class OnUploadInvoicesResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnUploadInvoicesResultUserMessageQueryBuilder>
    {
        /// <summary>
        /// successItems and errorItems are the entries here that name a child builder type; the
        /// remaining three are the shared trailing fields.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
			new GraphQlFieldMetadata { Name = "successItems", IsComplex = true, QueryBuilderType = typeof(UploadInvoicesResultItemQueryBuilder) },
			new GraphQlFieldMetadata { Name = "errorItems", IsComplex = true, QueryBuilderType = typeof(UploadInvoicesResultItemQueryBuilder) },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
        };

        protected override string TypeName => "OnUploadInvoicesResultUserMessage";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        public OnUploadInvoicesResultUserMessageQueryBuilder() : base(null, null)
        {
        }

        /// <summary>
        /// Takes a caller-built child builder that defines which subfields of successItems come
        /// back; with a child builder b and alias "ok", the helper receives ("successItems", "ok",
        /// b, { null, null }, null), the child sitting ahead of the directives.
        /// </summary>
        public OnUploadInvoicesResultUserMessageQueryBuilder WithSuccessItems(UploadInvoicesResultItemQueryBuilder uploadInvoicesResultItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("successItems", alias, uploadInvoicesResultItemQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder ExceptSuccessItems()
        {
            return ExceptField("successItems");
        }

        /// <summary>
        /// Accepts the same child builder type as WithSuccessItems; the two methods differ only in
        /// the field name passed to WithObjectField.
        /// </summary>
        public OnUploadInvoicesResultUserMessageQueryBuilder WithErrorItems(UploadInvoicesResultItemQueryBuilder uploadInvoicesResultItemQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithObjectField("errorItems", alias, uploadInvoicesResultItemQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder ExceptErrorItems()
        {
            return ExceptField("errorItems");
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder ExceptRefreshNeeded()
        {
            return ExceptField("refreshNeeded");
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
        {
            return ExceptField("SimultaneousRunRelatedTypes");
        }

        public OnUploadInvoicesResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Removal goes through ExceptField whether the field is scalar or object, as
        /// ExceptSuccessItems and ExceptErrorItems show; no child builder is needed to drop an
        /// object field.
        /// </summary>
        public OnUploadInvoicesResultUserMessageQueryBuilder ExceptRetryCount()
        {
            return ExceptField("retryCount");
        }
    }

	/// <summary>
	/// Selects fields of RegistrationNumberCreated; unlike the other builders here its three field
	/// names are capitalised and it lacks the refreshNeeded, SimultaneousRunRelatedTypes and
	/// retryCount trio.
	/// </summary>
	public class RegistrationNumberCreatedQueryBuilder : GraphQlQueryBuilder<RegistrationNumberCreatedQueryBuilder>
	{
		/// <summary>
		/// All three entries are scalar, so every With method in this class uses WithScalarField.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "CompanyId", IsComplex = false },
			new GraphQlFieldMetadata { Name = "InvoiceId", IsComplex = false },
			new GraphQlFieldMetadata { Name = "RegistrationNumber", IsComplex = false }
		};

		/// <summary>
		/// This is the only type name in the file without the UserMessage suffix.
		/// </summary>
		protected override string TypeName => "RegistrationNumberCreated";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public RegistrationNumberCreatedQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// GraphQL field names are case-sensitive, so "CompanyId" is a different name from
		/// "companyId"; keep the capital letter matching the metadata table.
		/// </summary>
		public RegistrationNumberCreatedQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RegistrationNumberCreatedQueryBuilder ExceptCompanyId()
		{
			return ExceptField("CompanyId");
		}

		public RegistrationNumberCreatedQueryBuilder WithInvoiceId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("InvoiceId", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RegistrationNumberCreatedQueryBuilder ExceptInvoiceId()
		{
			return ExceptField("InvoiceId");
		}

		/// <summary>
		/// RegistrationNumber is selected like the two identifier fields, with only an alias and
		/// the two optional directives to configure.
		/// </summary>
		public RegistrationNumberCreatedQueryBuilder WithRegistrationNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("RegistrationNumber", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public RegistrationNumberCreatedQueryBuilder ExceptRegistrationNumber()
		{
			return ExceptField("RegistrationNumber");
		}
	}

	/// <summary>
	/// Selects fields of OnSendingInvoicesResultUserMessage, where a deprecated invoices list sits
	/// beside successItems and errorItems and all three nest SendingInvoiceItemMessageQueryBuilder.
	/// </summary>
	public class OnSendingInvoicesResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnSendingInvoicesResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// invoices is the only entry in this file flagged IsDeprecated, and its With method
		/// carries a matching Obsolete attribute.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "successItems", IsComplex = true, QueryBuilderType = typeof(SendingInvoiceItemMessageQueryBuilder) },
			new GraphQlFieldMetadata { Name = "errorItems", IsComplex = true, QueryBuilderType = typeof(SendingInvoiceItemMessageQueryBuilder) },
			new GraphQlFieldMetadata { Name = "invoices", IsDeprecated = true, IsComplex = true, QueryBuilderType = typeof(SendingInvoiceItemMessageQueryBuilder) },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
		};

		protected override string TypeName => "OnSendingInvoicesResultUserMessage";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public OnSendingInvoicesResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// The child builder decides which subfields of successItems are requested; errorItems
		/// below takes a builder of the same type for its own selection.
		/// </summary>
		public OnSendingInvoicesResultUserMessageQueryBuilder WithSuccessItems(SendingInvoiceItemMessageQueryBuilder sendingInvoiceItemMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("successItems", alias, sendingInvoiceItemMessageQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptSuccessItems()
		{
			return ExceptField("successItems");
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder WithErrorItems(SendingInvoiceItemMessageQueryBuilder sendingInvoiceItemMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("errorItems", alias, sendingInvoiceItemMessageQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptErrorItems()
		{
			return ExceptField("errorItems");
		}

		/// <summary>
		/// The Obsolete attribute gives callers a build warning whose message says the list was
		/// split into successItems and errorItems; the call still adds the field through
		/// WithObjectField like any other object field.
		/// </summary>
		[System.Obsolete("Ta lista została podzielona na successItems i errorItems.")]
		public OnSendingInvoicesResultUserMessageQueryBuilder WithInvoices(SendingInvoiceItemMessageQueryBuilder sendingInvoiceItemMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("invoices", alias, sendingInvoiceItemMessageQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// ExceptInvoices has no Obsolete attribute, so dropping the deprecated field raises no
		/// warning.
		/// </summary>
		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptInvoices()
		{
			return ExceptField("invoices");
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnSendingInvoicesResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}

	/// <summary>
	/// Selects fields of OnGrantKSeFPermissionsResultUserMessage: four scalars about the identifier
	/// and operation, a permissionList nested through
	/// OnCredentialOperationResultUserMessageQueryBuilder, and the shared trailing trio.
	/// </summary>
	public class OnGrantKSeFPermissionsResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnGrantKSeFPermissionsResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// With eight entries this is the second-largest table in the file; permissionList is its
		/// only entry that names a child builder type.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "identifier", IsComplex = false },
			new GraphQlFieldMetadata { Name = "identifierType", IsComplex = false },
			new GraphQlFieldMetadata { Name = "completed", IsComplex = false },
			new GraphQlFieldMetadata { Name = "operationType", IsComplex = false },
			new GraphQlFieldMetadata { Name = "permissionList", IsComplex = true, QueryBuilderType = typeof(OnCredentialOperationResultUserMessageQueryBuilder) },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
		};

		protected override string TypeName => "OnGrantKSeFPermissionsResultUserMessage";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("identifier", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptIdentifier()
		{
			return ExceptField("identifier");
		}

		/// <summary>
		/// identifierType is its own field, separate from identifier, so selecting or dropping one
		/// leaves the other as it was.
		/// </summary>
		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("identifierType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptIdentifierType()
		{
			return ExceptField("identifierType");
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithCompleted(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("completed", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptCompleted()
		{
			return ExceptField("completed");
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithOperationType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("operationType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptOperationType()
		{
			return ExceptField("operationType");
		}

		/// <summary>
		/// The parameter type matches the QueryBuilderType in the permissionList metadata entry;
		/// the child builder passed here decides which subfields of permissionList are requested.
		/// </summary>
		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithPermissionList(OnCredentialOperationResultUserMessageQueryBuilder onCredentialOperationResultUserMessageQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("permissionList", alias, onCredentialOperationResultUserMessageQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptPermissionList()
		{
			return ExceptField("permissionList");
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGrantKSeFPermissionsResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}

	/// <summary>
	/// Selects fields of OnTerminateKSeFSessionResultUserMessage, whose only type-specific field is
	/// the scalar result; the other three are the shared trailing fields.
	/// </summary>
	public class OnTerminateKSeFSessionResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnTerminateKSeFSessionResultUserMessageQueryBuilder>
	{
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "result", IsComplex = false },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
		};

		protected override string TypeName => "OnTerminateKSeFSessionResultUserMessage";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// result is a plain scalar here, so only an alias and the two directives can be set for
		/// it.
		/// </summary>
		public OnTerminateKSeFSessionResultUserMessageQueryBuilder WithResult(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("result", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder ExceptResult()
		{
			return ExceptField("result");
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnTerminateKSeFSessionResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}

	/// <summary>
	/// Selects fields of OnGetUPOResultUserMessage: a missingInvoices object field, scalars for
	/// file name, content, MIME type and file type, the requested and returned invoice fields, and
	/// the shared trio.
	/// </summary>
	public class OnGetUpoResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnGetUpoResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// Ten entries, the largest table in this file; missingInvoices is the only one that names
		/// a child builder, MissedInvoicesQueryBuilder.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata { Name = "missingInvoices", IsComplex = true, QueryBuilderType = typeof(MissedInvoicesQueryBuilder) },
			new GraphQlFieldMetadata { Name = "fileName", IsComplex = false },
			new GraphQlFieldMetadata { Name = "fileContent", IsComplex = false },
			new GraphQlFieldMetadata { Name = "mimeType", IsComplex = false },
			new GraphQlFieldMetadata { Name = "requestedInvoices", IsComplex = true },
			new GraphQlFieldMetadata { Name = "returnedInvoices", IsComplex = true },
			new GraphQlFieldMetadata { Name = "fileType", IsComplex = false },
			new GraphQlFieldMetadata { Name = "refreshNeeded", IsComplex = false },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount", IsComplex = false }
		};

		/// <summary>
		/// The type name spells UPO in capitals while the class name uses Upo; TypeName returns
		/// this string, so the class name's casing has no effect on it.
		/// </summary>
		protected override string TypeName => "OnGetUPOResultUserMessage";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public OnGetUpoResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		/// <summary>
		/// The field string is missingInvoices although the child builder type is named
		/// MissedInvoicesQueryBuilder; the string, not the type name, identifies the field.
		/// </summary>
		public OnGetUpoResultUserMessageQueryBuilder WithMissingInvoices(MissedInvoicesQueryBuilder missedInvoicesQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithObjectField("missingInvoices", alias, missedInvoicesQueryBuilder, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptMissingInvoices()
		{
			return ExceptField("missingInvoices");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithFileName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("fileName", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptFileName()
		{
			return ExceptField("fileName");
		}

		/// <summary>
		/// fileName, fileContent, mimeType and fileType each go through the scalar helper and can
		/// be selected or dropped on their own; for example WithFileName().WithFileContent()
		/// selects both without aliases.
		/// </summary>
		public OnGetUpoResultUserMessageQueryBuilder WithFileContent(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("fileContent", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptFileContent()
		{
			return ExceptField("fileContent");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithMimeType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("mimeType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptMimeType()
		{
			return ExceptField("mimeType");
		}

		/// <summary>
		/// requestedInvoices and returnedInvoices take no child builder in their With methods, so
		/// only the alias and directives can be configured for them.
		/// </summary>
		public OnGetUpoResultUserMessageQueryBuilder WithRequestedInvoices(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("requestedInvoices", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptRequestedInvoices()
		{
			return ExceptField("requestedInvoices");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithReturnedInvoices(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("returnedInvoices", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptReturnedInvoices()
		{
			return ExceptField("returnedInvoices");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithFileType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("fileType", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptFileType()
		{
			return ExceptField("fileType");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithRefreshNeeded(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("refreshNeeded", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("SimultaneousRunRelatedTypes", alias, new GraphQlDirective[] { skip, include }, null);
		}

		public OnGetUpoResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnGetUpoResultUserMessageQueryBuilder WithRetryCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("retryCount", alias, new GraphQlDirective[] { skip, include }, null);
		}

		/// <summary>
		/// Uses the same literal as WithRetryCount; the two strings have to stay identical for the
		/// pair to refer to one field.
		/// </summary>
		public OnGetUpoResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
