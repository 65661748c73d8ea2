/*
 * Builds GraphQL selection sets for CompanyDetailsViewModel through chained With and Except calls
 * that each add or drop one field and return a builder of this type. Eight fields are scalars
 * added through WithScalarField. Address is an object field added through WithObjectField with a
 * caller-filled AddressViewModelQueryBuilder. ExceptField removes any of them by name. The static
 * AllFieldMetadata table lists all nine names and marks Address as complex.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class
        CompanyDetailsViewModelQueryBuilder : GraphQlQueryBuilder<CompanyDetailsViewModelQueryBuilder>
    {
        /// <summary>
        /// GraphQL type name read by the base class; it must match the server schema, not the C#
        /// class name.
        /// </summary>
        protected override string TypeName { get { return "CompanyDetailsViewModel"; } }

        /// <summary>
        /// Returns the static table shared by all instances, so the nine entries and their order
        /// never differ between builders.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// The literal "Id" must match the schema's casing. A non-null alias such as
        /// WithId("companyId") makes the response carry the value under companyId. skip and include
        /// enter the array even when null.
        /// </summary>
        public CompanyDetailsViewModelQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CompanyDetailsViewModelQueryBuilder WithName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public CompanyDetailsViewModelQueryBuilder WithIdentifier(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        /// <summary>
        /// Address is the only object field here. The nested builder's own selection decides which
        /// address subfields are requested, and its type matches the QueryBuilderType recorded for
        /// Address in the table.
        /// </summary>
        public CompanyDetailsViewModelQueryBuilder WithAddress(AddressViewModelQueryBuilder addressViewModelQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithObjectField("Address", alias, addressViewModelQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptAddress()
        {
            return ExceptField("Address");
        }

        public CompanyDetailsViewModelQueryBuilder WithIsMainCompany(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("IsMainCompany", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptIsMainCompany()
        {
            return ExceptField("IsMainCompany");
        }

        /// <summary>
        /// CreatedAt, CreatedBy, ModifiedAt and ModifiedBy are plain scalars; their formats come
        /// from the server schema.
        /// </summary>
        public CompanyDetailsViewModelQueryBuilder WithCreatedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public CompanyDetailsViewModelQueryBuilder WithCreatedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public CompanyDetailsViewModelQueryBuilder WithModifiedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public CompanyDetailsViewModelQueryBuilder WithModifiedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyDetailsViewModelQueryBuilder ExceptModifiedBy()
        {
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Nine entries in method order. Only Address sets IsComplex and a builder type. Renaming a
        /// field means changing its literal here and in its With and Except methods together.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="Name"}, new GraphQlFieldMetadata(){ Name="Identifier"}, new GraphQlFieldMetadata(){ Name="Address", IsComplex = true, QueryBuilderType = typeof(AddressViewModelQueryBuilder)}, new GraphQlFieldMetadata(){ Name="IsMainCompany"}, new GraphQlFieldMetadata(){ Name="CreatedAt"}, new GraphQlFieldMetadata(){ Name="CreatedBy"}, new GraphQlFieldMetadata(){ Name="ModifiedAt"}, new GraphQlFieldMetadata(){ Name="ModifiedBy"}, 
        };
    }
}
