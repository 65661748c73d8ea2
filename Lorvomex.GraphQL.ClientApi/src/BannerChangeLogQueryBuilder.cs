using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
	/// <summary>
	/// Query builder for the "BannerChangeLog" type. Every With and Except method addresses a field
	/// by a string literal, and that literal must match a Name in AllFieldMetadata below.
	/// </summary>
	public class BannerChangeLogQueryBuilder : GraphQlQueryBuilder<BannerChangeLogQueryBuilder>
	{
		/// <summary>
		/// This name is the schema type name. A rename on the server side must be mirrored here and
		/// nowhere else in this class.
		/// </summary>
		protected override string TypeName => "BannerChangeLog";

		/// <summary>
		/// Every instance exposes the same static metadata array, so the field list is identical
		/// for all BannerChangeLog builders.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>BannerId</c> field.<para>  </para>
        /// ID of the entity
		/// </summary>
		public BannerChangeLogQueryBuilder WithBannerId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// The directive array always holds two entries, skip first and include second. When
			// the caller passes neither, both are the default values of their types.
			return WithScalarField("BannerId", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>BannerId</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptBannerId()
		{
			return ExceptField("BannerId");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>PropertyName</c> field.<para>  </para>
        /// Name of the modified property
		/// </summary>
		public BannerChangeLogQueryBuilder WithPropertyName(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("PropertyName", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>PropertyName</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptPropertyName()
		{
			return ExceptField("PropertyName");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>OldValue</c> field.<para>  </para>
        /// Old value of the modified property
		/// </summary>
		public BannerChangeLogQueryBuilder WithOldValue(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("OldValue", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>OldValue</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptOldValue()
		{
			return ExceptField("OldValue");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>NewValue</c> field.<para>  </para>
        /// New value of the modified property
		/// </summary>
		public BannerChangeLogQueryBuilder WithNewValue(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("NewValue", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>NewValue</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptNewValue()
		{
			return ExceptField("NewValue");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>Banner</c> field.<para>  </para>
        ///
		/// </summary>
		public BannerChangeLogQueryBuilder WithBanner(BannerResponseQueryBuilder bannerResponseQueryBuilder, string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			// Banner is an object field, so the caller must supply a nested
			// BannerResponseQueryBuilder to say which sub-fields are selected.
			return WithObjectField("Banner", alias, bannerResponseQueryBuilder, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>Banner</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptBanner()
		{
			return ExceptField("Banner");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>Id</c> field.<para>  </para>
        /// ID of the entity
		/// </summary>
		public BannerChangeLogQueryBuilder WithId(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("Id", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>Id</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptId()
		{
			return ExceptField("Id");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>CreatedAt</c> field.<para>  </para>
        /// Timestamp, when the entity was created
		/// </summary>
		public BannerChangeLogQueryBuilder WithCreatedAt(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("CreatedAt", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>CreatedAt</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptCreatedAt()
		{
			return ExceptField("CreatedAt");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>CreatedBy</c> field.<para>  </para>
        /// User that created the entity
		/// </summary>
		public BannerChangeLogQueryBuilder WithCreatedBy(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("CreatedBy", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>CreatedBy</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptCreatedBy()
		{
			return ExceptField("CreatedBy");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>ModifiedAt</c> field.<para>  </para>
        /// Timestamp, when the entity was last modified
		/// </summary>
		public BannerChangeLogQueryBuilder WithModifiedAt(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ModifiedAt", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>ModifiedAt</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptModifiedAt()
		{
			return ExceptField("ModifiedAt");
		}

		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> with added <c>ModifiedBy</c> field.<para>  </para>
        /// User that modified the entity last
		/// </summary>
		public BannerChangeLogQueryBuilder WithModifiedBy(string alias = null, SkipDirective skip = default(SkipDirective), IncludeDirective include = default(IncludeDirective))
		{
			return WithScalarField("ModifiedBy", alias, directives: new GraphQlDirective[]{ skip,include }, argumentTypes: null);
		}
		/// <summary>
        /// Returns new instance of <see cref="BannerChangeLogQueryBuilder" /> without optional <c>ModifiedBy</c> field.
        /// </summary>
		public BannerChangeLogQueryBuilder ExceptModifiedBy()
		{
			return ExceptField("ModifiedBy");
		}

		/// <summary>
		/// Both base arguments are null here; every builder in these files is constructed the same
		/// way.
		/// </summary>
		public BannerChangeLogQueryBuilder() : base(null, null)
		{ }

		/// <summary>
		/// The order and names here define the full field set. Banner is the only entry flagged
		/// IsComplex, with its nested builder type. The other nine are scalars.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata(){Name = "BannerId"},
			new GraphQlFieldMetadata(){Name = "PropertyName"},
			new GraphQlFieldMetadata(){Name = "OldValue"},
			new GraphQlFieldMetadata(){Name = "NewValue"},
			new GraphQlFieldMetadata(){Name = "Banner", IsComplex = true, QueryBuilderType = typeof(BannerResponseQueryBuilder)},
			new GraphQlFieldMetadata(){Name = "Id"},
			new GraphQlFieldMetadata(){Name = "CreatedAt"},
			new GraphQlFieldMetadata(){Name = "CreatedBy"},
			new GraphQlFieldMetadata(){Name = "ModifiedAt"},
			new GraphQlFieldMetadata(){Name = "ModifiedBy"},
		};
	}
}
