/*
 * Builds the field selection for the OnAttachmentShareActionResultUserMessage GraphQL type on the
 * generic GraphQlQueryBuilder base. Its static metadata table names six fields, mostly in
 * camelCase. The matching With and Except methods add or remove those fields by the exact same
 * strings through the base helpers. No field here takes a nested builder, so every With call goes
 * through WithScalarField. Each With or Except method returns this builder's type for chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class OnAttachmentShareActionResultUserMessageQueryBuilder : GraphQlQueryBuilder<OnAttachmentShareActionResultUserMessageQueryBuilder>
	{
		/// <summary>
		/// SimultaneousRunRelatedTypes is PascalCase among camelCase names, and it is flagged
		/// complex without a QueryBuilderType. The methods below use every string exactly as
		/// written, so keep each spelling.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "shareId" },
			new GraphQlFieldMetadata { Name = "message" },
			new GraphQlFieldMetadata { Name = "notificationType" },
			new GraphQlFieldMetadata { Name = "refreshNeeded" },
			new GraphQlFieldMetadata { Name = "SimultaneousRunRelatedTypes", IsComplex = true },
			new GraphQlFieldMetadata { Name = "retryCount" },
		};
		
		protected override string TypeName
		{
			get { return "OnAttachmentShareActionResultUserMessage"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null is passed for both base constructor arguments.
		/// </summary>
		public OnAttachmentShareActionResultUserMessageQueryBuilder() : base(null, null)
		{
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithShareId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// The field string stays lower-case shareId even though the method is named
			// WithShareId. Only the string reaches the base helper.
			return WithScalarField(fieldName: "shareId", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptShareId()
		{
			// This removes the field by the same string the With method uses, so the two must stay
			// in step.
			return ExceptField("shareId");
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithMessage(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "message", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptMessage()
		{
			return ExceptField("message");
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithNotificationType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "notificationType", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptNotificationType()
		{
			return ExceptField("notificationType");
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithRefreshNeeded(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "refreshNeeded", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptRefreshNeeded()
		{
			return ExceptField("refreshNeeded");
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithSimultaneousRunRelatedTypes(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// Its metadata marks this field complex, yet it is selected through the scalar path
			// with no sub-builder, and no QueryBuilderType is listed for it.
			return WithScalarField(fieldName: "SimultaneousRunRelatedTypes", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptSimultaneousRunRelatedTypes()
		{
			return ExceptField("SimultaneousRunRelatedTypes");
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder WithRetryCount(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "retryCount", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public OnAttachmentShareActionResultUserMessageQueryBuilder ExceptRetryCount()
		{
			return ExceptField("retryCount");
		}
	}
}
