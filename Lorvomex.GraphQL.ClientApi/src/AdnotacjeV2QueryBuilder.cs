/*
 * Selects fields of the AdnotacjeV2 object for a GraphQL query through a fluent builder derived
 * from GraphQlQueryBuilder<AdnotacjeV2QueryBuilder>. Each With method asks the base class to add
 * one field. A scalar field is added by name, and an object field is added together with a nested
 * builder that holds its sub-selection. Each Except method asks the base class to drop one field
 * by name. A static metadata table lists the ten fields this builder knows and marks the three
 * object fields with the builder type each one uses. The methods pass the base class the same
 * string literals the table holds, so a rename must change both places.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
	public class AdnotacjeV2QueryBuilder : GraphQlQueryBuilder<AdnotacjeV2QueryBuilder>
	{
		/// <summary>
		/// Overrides the base's type name with the fixed schema name of this object, which is a
		/// literal separate from the C# class name.
		/// </summary>
		protected override string TypeName => "AdnotacjeV2";
		
		/// <summary>
		/// Exposes the shared static table below, so every instance reports the same ten fields in
		/// the same order.
		/// </summary>
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		/// <summary>
		/// Entries without IsComplex are scalars. The three entries marked complex,
		/// PowodZwolnienia, NoweSrodkiTransportu and Marza, also name the nested builder type that
		/// describes their sub-fields. Nothing in this class sorts the table, so the order is the
		/// declaration order.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
		{
			new GraphQlFieldMetadata { Name = "MetodaKasowa", },
			new GraphQlFieldMetadata { Name = "Samofakturowanie", },
			new GraphQlFieldMetadata { Name = "OdwrotneObciazenie", },
			new GraphQlFieldMetadata { Name = "PodzielonaPlatnosc", },
			new GraphQlFieldMetadata { Name = "ZwolnieniaPodmiotowe", },
			new GraphQlFieldMetadata { Name = "PowodZwolnienia", IsComplex = true, QueryBuilderType = typeof(TPowodZwolnieniaV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = "NoweSrodkiTransportu", IsComplex = true, QueryBuilderType = typeof(DostawaNowychSrodkowTransportuV2QueryBuilder) },
			new GraphQlFieldMetadata { Name = "ProceduraUproszczona", },
			new GraphQlFieldMetadata { Name = "ProceduraMarzy", },
			new GraphQlFieldMetadata { Name = "Marza", IsComplex = true, QueryBuilderType = typeof(TMarzaV2QueryBuilder) },
		};

		/// <summary>
		/// Alias and both directives are optional. The directive array always has two slots, skip
		/// first and include second, and a slot stays null when its argument is omitted; the base
		/// receives those nulls as they are.
		/// </summary>
		public AdnotacjeV2QueryBuilder WithMetodaKasowa(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("MetodaKasowa", alias, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Removes MetodaKasowa by name through the base. Every Except method in this class follows
		/// this pattern and needs only the field name.
		/// </summary>
		public AdnotacjeV2QueryBuilder ExceptMetodaKasowa()
		{
			return ExceptField("MetodaKasowa");
		}

		public AdnotacjeV2QueryBuilder WithSamofakturowanie(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("Samofakturowanie", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptSamofakturowanie()
		{
			return ExceptField("Samofakturowanie");
		}

		public AdnotacjeV2QueryBuilder WithOdwrotneObciazenie(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("OdwrotneObciazenie", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptOdwrotneObciazenie()
		{
			return ExceptField("OdwrotneObciazenie");
		}

		public AdnotacjeV2QueryBuilder WithPodzielonaPlatnosc(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("PodzielonaPlatnosc", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptPodzielonaPlatnosc()
		{
			return ExceptField("PodzielonaPlatnosc");
		}

		public AdnotacjeV2QueryBuilder WithZwolnieniaPodmiotowe(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("ZwolnieniaPodmiotowe", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptZwolnieniaPodmiotowe()
		{
			return ExceptField("ZwolnieniaPodmiotowe");
		}

		/// <summary>
		/// Object fields take the nested builder as a required first argument. The sub-selection
		/// for PowodZwolnienia is therefore built separately as a TPowodZwolnieniaV2QueryBuilder
		/// and passed in here.
		/// </summary>
		public AdnotacjeV2QueryBuilder WithPowodZwolnienia(
			TPowodZwolnieniaV2QueryBuilder tPowodZwolnieniaV2QueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			// WithObjectField takes its arguments in a different order from WithScalarField: name,
			// alias, nested builder, then the two-slot directive array.
			return WithObjectField("PowodZwolnienia", alias, tPowodZwolnieniaV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptPowodZwolnienia()
		{
			return ExceptField("PowodZwolnienia");
		}

		/// <summary>
		/// NoweSrodkiTransportu follows the same object-field pattern, with its sub-fields chosen
		/// on a DostawaNowychSrodkowTransportuV2QueryBuilder.
		/// </summary>
		public AdnotacjeV2QueryBuilder WithNoweSrodkiTransportu(
			DostawaNowychSrodkowTransportuV2QueryBuilder dostawaNowychSrodkowTransportuV2QueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			return WithObjectField("NoweSrodkiTransportu", alias, dostawaNowychSrodkowTransportuV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptNoweSrodkiTransportu()
		{
			return ExceptField("NoweSrodkiTransportu");
		}

		public AdnotacjeV2QueryBuilder WithProceduraUproszczona(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("ProceduraUproszczona", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptProceduraUproszczona()
		{
			return ExceptField("ProceduraUproszczona");
		}

		public AdnotacjeV2QueryBuilder WithProceduraMarzy(
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null
		)
		{
			return WithScalarField("ProceduraMarzy", alias, new GraphQlDirective[] { skip, include });
		}

		public AdnotacjeV2QueryBuilder ExceptProceduraMarzy()
		{
			return ExceptField("ProceduraMarzy");
		}

		/// <summary>
		/// Marza is the third object field, and its sub-selection is supplied as a
		/// TMarzaV2QueryBuilder.
		/// </summary>
		public AdnotacjeV2QueryBuilder WithMarza(
			TMarzaV2QueryBuilder tMarzaV2QueryBuilder,
			string alias = null,
			SkipDirective skip = null,
			IncludeDirective include = null   
		)
		{
			return WithObjectField("Marza", alias, tMarzaV2QueryBuilder, new GraphQlDirective[] { skip, include });
		}

		/// <summary>
		/// Drops Marza by name only, so excluding an object field needs no nested builder.
		/// </summary>
		public AdnotacjeV2QueryBuilder ExceptMarza()
		{
			return ExceptField("Marza");
		}
	}
}
