/*
 * Builds GraphQL selections for the "TSrodekTrwaly" type, whose table lists the single field
 * DataDopuszczenia, which its With and Except methods forward to the generic base.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TSrodekTrwalyQueryBuilder : GraphQlQueryBuilder<TSrodekTrwalyQueryBuilder> 
	{
		protected override string TypeName => "TSrodekTrwaly";

		/// <summary>
		/// With one entry, AllFields always has a Count of 1.
		/// </summary>
		private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
		{
			new GraphQlFieldMetadata
			{
				Name = "DataDopuszczenia"
			}
		};
		public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

		public TSrodekTrwalyQueryBuilder WithDataDopuszczenia(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
		{
			return WithScalarField("DataDopuszczenia", alias, new GraphQlDirective[] { skip, include });
		}

		public TSrodekTrwalyQueryBuilder ExceptDataDopuszczenia()
		{
			return ExceptField("DataDopuszczenia");
		}
	}
}
