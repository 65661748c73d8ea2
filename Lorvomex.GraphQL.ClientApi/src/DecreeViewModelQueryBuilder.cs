using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "DecreeViewModel". ContractorId and Contractor are separate fields, so
	/// selecting one does not select the other.
	/// </summary>
	public class DecreeViewModelQueryBuilder : GraphQlQueryBuilder<DecreeViewModelQueryBuilder>
	{
		protected override string TypeName => "DecreeViewModel";

		/// <summary>
		/// The static metadata array is shared by all instances.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>Id</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Id", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>Id</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>GrossValue</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithGrossValue(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("GrossValue", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>GrossValue</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptGrossValue()
		{
			return ExceptField("GrossValue");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>PostingStatus</c> field.<para>  </para>
        /// key of the posting status entry in DataDictionary assignet by default
		/// </summary>
		public DecreeViewModelQueryBuilder WithPostingStatus(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// PostingStatus is fetched as a scalar key value, not as a nested object.
			return WithScalarField("PostingStatus", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>PostingStatus</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptPostingStatus()
		{
			return ExceptField("PostingStatus");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>CreatedAt</c> field.<para>  </para>
        /// Timestamp, when the entity was created
		/// </summary>
		public DecreeViewModelQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("CreatedAt", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>CreatedAt</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>CreatedBy</c> field.<para>  </para>
        /// User that created the entity
		/// </summary>
		public DecreeViewModelQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("CreatedBy", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>CreatedBy</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>ModifiedAt</c> field.<para>  </para>
        /// Timestamp, when the entity was last modified
		/// </summary>
		public DecreeViewModelQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ModifiedAt", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>ModifiedAt</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>ModifiedBy</c> field.<para>  </para>
        /// User that modified the entity last
		/// </summary>
		public DecreeViewModelQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ModifiedBy", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>ModifiedBy</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>InvoiceTypeGroup</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithInvoiceTypeGroup(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("InvoiceTypeGroup", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>InvoiceTypeGroup</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptInvoiceTypeGroup()
		{
			return ExceptField("InvoiceTypeGroup");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>InvoiceNumber</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithInvoiceNumber(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("InvoiceNumber", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>InvoiceNumber</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptInvoiceNumber()
		{
			return ExceptField("InvoiceNumber");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>InvoiceDocumentId</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithInvoiceDocumentId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("InvoiceDocumentId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>InvoiceDocumentId</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptInvoiceDocumentId()
		{
			return ExceptField("InvoiceDocumentId");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>ContractorId</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithContractorId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ContractorId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>ContractorId</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptContractorId()
		{
			return ExceptField("ContractorId");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>Contractor</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithContractor(ContractorViewModelQueryBuilder contractorViewModelQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// Contractor is the only object field here. A ContractorViewModelQueryBuilder must be
			// passed to pick its sub-fields.
			return WithObjectField("Contractor", alias, contractorViewModelQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>Contractor</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptContractor()
		{
			return ExceptField("Contractor");
		}

		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> with added <c>IsAccepted</c> field.<para>  </para>
        ///
		/// </summary>
		public DecreeViewModelQueryBuilder WithIsAccepted(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// IsAccepted is the last field and, like the others, takes skip then include.
			return WithScalarField("IsAccepted", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="DecreeViewModelQueryBuilder" /> without optional <c>IsAccepted</c> field.
        /// </summary>
		public DecreeViewModelQueryBuilder ExceptIsAccepted()
		{
			return ExceptField("IsAccepted");
		}

		public DecreeViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// Thirteen fields, with only Contractor marked IsComplex. Its QueryBuilderType must remain
		/// ContractorViewModelQueryBuilder to match WithContractor.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "Id"},
			new GraphQlFieldMetadata(){Name = "GrossValue"},
			new GraphQlFieldMetadata(){Name = "PostingStatus"},
			new GraphQlFieldMetadata(){Name = "CreatedAt"},
			new GraphQlFieldMetadata(){Name = "CreatedBy"},
			new GraphQlFieldMetadata(){Name = "ModifiedAt"},
			new GraphQlFieldMetadata(){Name = "ModifiedBy"},
			new GraphQlFieldMetadata(){Name = "InvoiceTypeGroup"},
			new GraphQlFieldMetadata(){Name = "InvoiceNumber"},
			new GraphQlFieldMetadata(){Name = "InvoiceDocumentId"},
			new GraphQlFieldMetadata(){Name = "ContractorId"},
			new GraphQlFieldMetadata(){Name = "Contractor", IsComplex = true, QueryBuilderType = typeof(ContractorViewModelQueryBuilder)},
			new GraphQlFieldMetadata(){Name = "IsAccepted"},
		};
	}
}
