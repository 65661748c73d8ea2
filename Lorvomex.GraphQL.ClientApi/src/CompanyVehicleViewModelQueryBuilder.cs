using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for "CompanyVehicleViewModel". It has four scalar fields and no nested
	/// selections.
	/// </summary>
	public class CompanyVehicleViewModelQueryBuilder : GraphQlQueryBuilder<CompanyVehicleViewModelQueryBuilder>
	{
		protected override string TypeName => "CompanyVehicleViewModel";

		/// <summary>
		/// The shared static metadata is returned for every instance.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> with added <c>Id</c> field.<para>  </para>
        ///
		/// </summary>
		public CompanyVehicleViewModelQueryBuilder WithId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Id", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> without optional <c>Id</c> field.
        /// </summary>
		public CompanyVehicleViewModelQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> with added <c>VehicleUsageType</c> field.<para>  </para>
        ///
		/// </summary>
		public CompanyVehicleViewModelQueryBuilder WithVehicleUsageType(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("VehicleUsageType", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> without optional <c>VehicleUsageType</c> field.
        /// </summary>
		public CompanyVehicleViewModelQueryBuilder ExceptVehicleUsageType()
		{
			return ExceptField("VehicleUsageType");
		}

		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> with added <c>RegistrationNumber</c> field.<para>  </para>
        /// Registration field on invoice mean KM value.
		/// </summary>
		public CompanyVehicleViewModelQueryBuilder WithRegistrationNumber(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// RegistrationNumber is added as a plain scalar with no argument.
			return WithScalarField("RegistrationNumber", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> without optional <c>RegistrationNumber</c> field.
        /// </summary>
		public CompanyVehicleViewModelQueryBuilder ExceptRegistrationNumber()
		{
			return ExceptField("RegistrationNumber");
		}

		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> with added <c>Description</c> field.<para>  </para>
        ///
		/// </summary>
		public CompanyVehicleViewModelQueryBuilder WithDescription(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Description", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="CompanyVehicleViewModelQueryBuilder" /> without optional <c>Description</c> field.
        /// </summary>
		public CompanyVehicleViewModelQueryBuilder ExceptDescription()
		{
			return ExceptField("Description");
		}

		public CompanyVehicleViewModelQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// All four entries are scalars, so none sets IsComplex or QueryBuilderType.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "Id"},
			new GraphQlFieldMetadata(){Name = "VehicleUsageType"},
			new GraphQlFieldMetadata(){Name = "RegistrationNumber"},
			new GraphQlFieldMetadata(){Name = "Description"},
		};
	}
}
