/*
 * Selects fields of the CompanyAssignmentViewModel schema type, which has nine scalar fields and
 * no nested objects. Each With method forwards the field name, an optional alias and an array
 * holding the skip and include directives to WithScalarField. Each Except method passes only the
 * name to ExceptField. Both kinds return this builder, so a selection is written as one chain.
 * RoleName is marked twice: by an Obsolete attribute on its With method and by IsDeprecated in the
 * shared metadata.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class CompanyAssignmentViewModelQueryBuilder : GraphQlQueryBuilder<CompanyAssignmentViewModelQueryBuilder>
	{
		protected override string TypeName => "CompanyAssignmentViewModel";

		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// The directive array always has two slots, skip first and include second, whether or not
		/// either argument was supplied.
		/// </summary>
		public CompanyAssignmentViewModelQueryBuilder WithCompanyId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyId", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptCompanyId()
			=> ExceptField("CompanyId");

		public CompanyAssignmentViewModelQueryBuilder WithCompanyName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("CompanyName", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptCompanyName()
			=> ExceptField("CompanyName");

		/// <summary>
		/// The attribute makes every call to WithRoleName raise a compiler warning. The method
		/// still forwards to WithScalarField exactly like the other With methods.
		/// </summary>
		[Obsolete("RoleName is no longer used after OPA migration. Will be removed in future version.")]
		public CompanyAssignmentViewModelQueryBuilder WithRoleName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("RoleName", alias, new GraphQlDirective[] { skip, include }, null);

		/// <summary>
		/// This method has no Obsolete attribute, so it can be called without a warning.
		/// </summary>
		public CompanyAssignmentViewModelQueryBuilder ExceptRoleName()
			=> ExceptField("RoleName");

		public CompanyAssignmentViewModelQueryBuilder WithPurchaseInvoicesCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("PurchaseInvoicesCount", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptPurchaseInvoicesCount()
			=> ExceptField("PurchaseInvoicesCount");

		public CompanyAssignmentViewModelQueryBuilder WithSalesInvoicesCount(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("SalesInvoicesCount", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptSalesInvoicesCount()
			=> ExceptField("SalesInvoicesCount");

		public CompanyAssignmentViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptIdentifier()
			=> ExceptField("Identifier");

		public CompanyAssignmentViewModelQueryBuilder WithIdentifierType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptIdentifierType()
			=> ExceptField("IdentifierType");

		public CompanyAssignmentViewModelQueryBuilder WithIsDemo(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptIsDemo()
			=> ExceptField("IsDemo");

		public CompanyAssignmentViewModelQueryBuilder WithHasKSeFAuthorization(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
			=> WithScalarField("HasKSeFAuthorization", alias, new GraphQlDirective[] { skip, include }, null);

		public CompanyAssignmentViewModelQueryBuilder ExceptHasKSeFAuthorization()
			=> ExceptField("HasKSeFAuthorization");

		/// <summary>
		/// Parameterless, and both base-class constructor arguments are null. It is the only
		/// constructor this class declares.
		/// </summary>
		public CompanyAssignmentViewModelQueryBuilder() : base(null, null) { }

		/// <summary>
		/// Static and readonly, so the field cannot be reassigned and one array backs AllFields for
		/// every instance. The RoleName entry is the only one that sets IsDeprecated. That flag is
		/// separate from the Obsolete attribute, which only the compiler sees.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata
			{
				// Entries are listed in the same order as the With methods above.
				Name = "CompanyId"
			},
			new GraphQlFieldMetadata
			{
				Name = "CompanyName"
			},
			new GraphQlFieldMetadata
			{
				Name = "RoleName",
				IsDeprecated = true
			},
			new GraphQlFieldMetadata
			{
				Name = "PurchaseInvoicesCount"
			},
			new GraphQlFieldMetadata
			{
				Name = "SalesInvoicesCount"
			},
			new GraphQlFieldMetadata
			{
				Name = "Identifier"
			},
			new GraphQlFieldMetadata
			{
				Name = "IdentifierType"
			},
			new GraphQlFieldMetadata
			{
				Name = "IsDemo"
			},
			new GraphQlFieldMetadata
			{
				Name = "HasKSeFAuthorization"
			}
		};
	}
}
