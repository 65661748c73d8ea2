/*
 * Builds the field selection for the AttachmentDetails GraphQL type through the generic
 * GraphQlQueryBuilder base. All seven fields in its static metadata table are scalars, so there is
 * no nested builder. Each With method adds one field by its schema name through WithScalarField,
 * optionally with an alias and skip/include directives, and each Except method drops one through
 * ExceptField. The methods return this builder's type, so a caller can chain them in any mix.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AttachmentDetailsQueryBuilder : GraphQlQueryBuilder<AttachmentDetailsQueryBuilder>
	{
		/// <summary>
		/// This is the shared, static list of the fields the type exposes, in schema naming. None
		/// is flagged complex, so all of them are selected without sub-fields.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "Id" },
			new GraphQlFieldMetadata { Name = "FileName" },
			new GraphQlFieldMetadata { Name = "BlobPath" },
			new GraphQlFieldMetadata { Name = "Size" },
			new GraphQlFieldMetadata { Name = "ConfirmationType" },
			new GraphQlFieldMetadata { Name = "IsInvoice" },
			new GraphQlFieldMetadata { Name = "InvoiceDocumentType" },
		};
		
		protected override string TypeName
		{
			get { return "AttachmentDetails"; }
		}

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields
		{
			get { return AllFieldMetadata; }
		}

		/// <summary>
		/// Null is passed for both arguments of the base constructor, as in every builder in this
		/// set.
		/// </summary>
		public AttachmentDetailsQueryBuilder() : base(null, null)
		{
		}

		public AttachmentDetailsQueryBuilder WithId(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// skip and include are packed into a fixed two-element array even when either is null,
			// so the base helper receives both slots every time.
			return WithScalarField(fieldName: "Id", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		public AttachmentDetailsQueryBuilder WithFileName(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "FileName", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptFileName()
		{
			return ExceptField("FileName");
		}

		public AttachmentDetailsQueryBuilder WithBlobPath(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "BlobPath", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptBlobPath()
		{
			return ExceptField("BlobPath");
		}

		public AttachmentDetailsQueryBuilder WithSize(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "Size", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptSize()
		{
			return ExceptField("Size");
		}

		public AttachmentDetailsQueryBuilder WithConfirmationType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "ConfirmationType", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptConfirmationType()
		{
			return ExceptField("ConfirmationType");
		}

		public AttachmentDetailsQueryBuilder WithIsInvoice(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField(fieldName: "IsInvoice", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptIsInvoice()
		{
			return ExceptField("IsInvoice");
		}

		public AttachmentDetailsQueryBuilder WithInvoiceDocumentType(String alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			// This string and its entry in AllFieldMetadata must stay identical. Renaming one
			// without the other splits the metadata from the selection.
			return WithScalarField(fieldName: "InvoiceDocumentType", alias: alias, directives: new GraphQlDirective[] { skip, include });
		}

		public AttachmentDetailsQueryBuilder ExceptInvoiceDocumentType()
		{
			return ExceptField("InvoiceDocumentType");
		}
	}
}
