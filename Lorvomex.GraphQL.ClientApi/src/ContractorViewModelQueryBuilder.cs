using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "ContractorViewModel", which has three scalar fields.
	/// DecreeViewModelQueryBuilder nests it under Contractor.
	/// </summary>
	public class ContractorViewModelQueryBuilder : GraphQlQueryBuilder<ContractorViewModelQueryBuilder>
	{
		protected override string TypeName => "ContractorViewModel";

		/// <summary>
		/// All instances share the same static field list.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> with added <c>Id</c> field.<para>  </para>
        ///
		/// </summary>
		public ContractorViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Id", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> without optional <c>Id</c> field.
        /// </summary>
		public ContractorViewModelQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> with added <c>Identifier</c> field.<para>  </para>
        ///
		/// </summary>
		public ContractorViewModelQueryBuilder WithIdentifier(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Identifier", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> without optional <c>Identifier</c> field.
        /// </summary>
		public ContractorViewModelQueryBuilder ExceptIdentifier()
		{
			return ExceptField("Identifier");
		}

		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> with added <c>Name</c> field.<para>  </para>
        ///
		/// </summary>
		public ContractorViewModelQueryBuilder WithName(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Name", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="ContractorViewModelQueryBuilder" /> without optional <c>Name</c> field.
        /// </summary>
		public ContractorViewModelQueryBuilder ExceptName()
		{
			return ExceptField("Name");
		}

		public ContractorViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// Id, Identifier and Name are all scalars. Renaming one here without its With/Except
		/// literal breaks the pairing.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "Id"},
			new GraphQlFieldMetadata(){Name = "Identifier"},
			new GraphQlFieldMetadata(){Name = "Name"},
		};
	}
}
