/*
 * Builds a GraphQL selection for the CertificateInfo type through chained calls on the generic
 * base builder. Each With method adds one field by name, with an optional alias and skip or
 * include directives. Each Except method passes a field name to ExceptField. The scalar fields go
 * through WithScalarField, while AssignedCompanies takes a nested AssignedCompanyQueryBuilder
 * through WithObjectField. The static metadata array lists the four field names, marks
 * AssignedCompanies as complex, and is exposed through AllFields.
 */
using Lorvomex.GraphQL.ClientApi;
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    public class CertificateInfoQueryBuilder : GraphQlQueryBuilder<CertificateInfoQueryBuilder>
    {
        protected override string TypeName => "CertificateInfo";

        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// One array is shared by every instance and read through AllFields. The names here match
        /// the strings passed in the With and Except methods, so renaming a field means changing
        /// both places.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "CertificateType" },
            new GraphQlFieldMetadata { Name = "Description" },
            new GraphQlFieldMetadata { Name = "AssignedCompanies", IsComplex = true, QueryBuilderType = typeof(AssignedCompanyQueryBuilder) },
        };

        public CertificateInfoQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Both directives go into a two-element array even when they are null, so the base
            // receives the same array shape on every call.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CertificateInfoQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CertificateInfoQueryBuilder WithCertificateType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("CertificateType", alias, new GraphQlDirective[] { skip, include });
        }

        public CertificateInfoQueryBuilder ExceptCertificateType()
        {
            return ExceptField("CertificateType");
        }

        public CertificateInfoQueryBuilder WithDescription(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Description", alias, new GraphQlDirective[] { skip, include });
        }

        public CertificateInfoQueryBuilder ExceptDescription()
        {
            return ExceptField("Description");
        }

        public CertificateInfoQueryBuilder WithAssignedCompanies(AssignedCompanyQueryBuilder assignedCompanyQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // The caller supplies the nested builder, and that builder decides which sub-fields of
            // AssignedCompanies are selected.
            return WithObjectField("AssignedCompanies", alias, assignedCompanyQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CertificateInfoQueryBuilder ExceptAssignedCompanies()
        {
            // Only the name is passed, so the nested builder is not needed to exclude the field.
            return ExceptField("AssignedCompanies");
        }


        public CertificateInfoQueryBuilder() : base()
        {
        }
    }
}
