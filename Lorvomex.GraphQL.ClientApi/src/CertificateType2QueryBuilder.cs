/*
 * Selects fields of the GraphQL type CertificateType2, which has two scalar fields, Enabled and
 * Id. Each has a With method taking an optional alias and skip/include directives, and an Except
 * method taking nothing. Every method returns this builder's type from the generic base, so
 * selections chain.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CertificateType2QueryBuilder : GraphQlQueryBuilder<CertificateType2QueryBuilder>
    {
        protected override string TypeName
        {
            get { return "CertificateType2"; }
        }

        /// <summary>
        /// Static and readonly, so one array serves all instances; every field name used by the
        /// methods below appears here and must stay spelled the same in both places.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Enabled" },
            new GraphQlFieldMetadata { Name = "Id" },
        };

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get { return AllFieldMetadata; }
        }


        public CertificateType2QueryBuilder WithEnabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Enabled", alias, new GraphQlDirective[] { skip, include });
        }

        public CertificateType2QueryBuilder ExceptEnabled()
        {
            return ExceptField("Enabled");
        }

        public CertificateType2QueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CertificateType2QueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CertificateType2QueryBuilder()
            : base(null, null)
        {
        }
    }
}
