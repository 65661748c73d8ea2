/*
 * Builds GraphQL selection sets for a company read entity through chained calls on a builder whose
 * generic base is closed over this same type, so each call returns a
 * CompanyReadEntityQueryBuilder. Each of the sixteen fields has a With method and an Except
 * method. The With method passes a fixed server field name, an optional alias and a skip/include
 * directive pair to the base. The Except method passes only the name. Thirteen fields are scalars,
 * while Tenant, RoleAssignments and Address also take a nested builder whose own selections supply
 * the subfields. The static table behind AllFields lists the same sixteen names, so the literals
 * in the methods and the table must stay identical.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Company read entity builder, with three nested objects: Tenant, RoleAssignments and Address.
    /// </summary>
    public partial class
        CompanyReadEntityQueryBuilder : GraphQlQueryBuilder<CompanyReadEntityQueryBuilder>
    {
        /// <summary>
        /// Must equal the server's type name for the company read entity exactly.
        /// </summary>
        protected override string TypeName { get { return "CompanyReadEntity"; } }

        /// <summary>
        /// Returns the shared sixteen-entry table used when every field is requested.
        /// </summary>
        public override System.Collections.Generic.IReadOnlyList<GraphQlFieldMetadata> AllFields
        {
            // The getter hands back the static array itself rather than a new list, so every
            // instance and every call sees one shared object. The IReadOnlyList type gives callers
            // no setter or Add through that interface.
            get
            {
                return AllFieldMetadata;
            }
        }

        /// <summary>
        /// Both directives default to null, so a plain WithName() sends a null alias and the array
        /// { null, null }. The base decides what those nulls mean.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithName(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // The directive array always has two slots, skip first and include second, whichever
            // of them the caller actually supplied.
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        /// <summary>
        /// Except methods take no alias or directives, so they name the field only by its server
        /// string "Name", which matches the first table entry.
        /// </summary>
        public CompanyReadEntityQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public CompanyReadEntityQueryBuilder WithIdentifier(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("Identifier", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptIdentifier()
        {
            return ExceptField("Identifier");
        }

        /// <summary>
        /// IdentifierType is a separate field from Identifier and follows it in the table. Each
        /// method passes only its own literal, so selecting one never adds the other.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithIdentifierType(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("IdentifierType", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptIdentifierType()
        {
            return ExceptField("IdentifierType");
        }

        /// <summary>
        /// The method name is WithVatNumberUe, but the server field string is "VatNumberUE"; the
        /// literal must keep the server's casing.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithVatNumberUe(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // For example, WithVatNumberUe("vat") passes the field "VatNumberUE" with alias "vat".
            // Under GraphQL aliasing, only the response key becomes "vat", while the requested
            // field keeps the server's casing.
            return WithScalarField("VatNumberUE", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptVatNumberUe()
        {
            // The Except literal repeats the exact "VatNumberUE" casing, so including and
            // excluding refer to the same field string.
            return ExceptField("VatNumberUE");
        }

        /// <summary>
        /// TenantId is a scalar and Tenant is the nested object; both can be selected in the same
        /// query.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithTenantId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // TenantId goes through the scalar path with no nested builder, and its table entry
            // leaves IsComplex unset.
            return WithScalarField("TenantId", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptTenantId()
        {
            return ExceptField("TenantId");
        }

        /// <summary>
        /// Tenant subfields come only from the supplied tenant read entity builder.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithTenant(TenantReadEntityQueryBuilder tenantReadEntityQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // The nested builder is passed on as given, with no null check here, so the base's
            // handling decides what a null tenant builder does.
            return WithObjectField("Tenant", alias, tenantReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptTenant()
        {
            // Excluding Tenant needs no nested builder, because only the field name is passed.
            return ExceptField("Tenant");
        }

        /// <summary>
        /// RoleAssignments takes its own builder type, and the field table names the same type.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithRoleAssignments(RoleAssignmentReadEntityQueryBuilder roleAssignmentReadEntityQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // The skip/include pair applies to the RoleAssignments field as a whole. The nested
            // builder carries any choices about its subfields.
            return WithObjectField("RoleAssignments", alias, roleAssignmentReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptRoleAssignments()
        {
            return ExceptField("RoleAssignments");
        }

        public CompanyReadEntityQueryBuilder WithIsDemo(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // Like the other scalar selectors, this method differs from its neighbours only in the
            // literal it passes, here "IsDemo".
            return WithScalarField("IsDemo", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptIsDemo()
        {
            return ExceptField("IsDemo");
        }

        /// <summary>
        /// This Address uses the read entity address builder, unlike the company details builder,
        /// which uses the view model one.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithAddress(AddressReadEntityQueryBuilder addressReadEntityQueryBuilder, string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // The parameter type matches the QueryBuilderType recorded for the Address entry in
            // the table. Passing any other builder type fails at compile time.
            return WithObjectField("Address", alias, addressReadEntityQueryBuilder, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptAddress()
        {
            return ExceptField("Address");
        }

        public CompanyReadEntityQueryBuilder WithIsMainCompany(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // IsMainCompany is a plain scalar selector. Its literal sits between Address and NIP
            // in the table.
            return WithScalarField("IsMainCompany", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptIsMainCompany()
        {
            return ExceptField("IsMainCompany");
        }

        /// <summary>
        /// The method name is WithNip, but the server field string is the upper-case "NIP"; a field
        /// name with different casing would not match on the server.
        /// </summary>
        public CompanyReadEntityQueryBuilder WithNip(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // For example, WithNip(alias: "taxId") requests the server field "NIP" and returns it
            // under the key "taxId".
            return WithScalarField("NIP", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptNip()
        {
            // The exclusion uses the same upper-case "NIP", not the method's casing, so it cancels
            // the same field that WithNip selects.
            return ExceptField("NIP");
        }

        public CompanyReadEntityQueryBuilder WithId(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // In the table, Id sits after NIP and before the audit fields, not first.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public CompanyReadEntityQueryBuilder WithCreatedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // CreatedAt, CreatedBy, ModifiedAt and ModifiedBy are four separate scalars at the end
            // of the table. Each one is selected and excluded on its own, with no grouped method.
            return WithScalarField("CreatedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptCreatedAt()
        {
            return ExceptField("CreatedAt");
        }

        public CompanyReadEntityQueryBuilder WithCreatedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("CreatedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptCreatedBy()
        {
            return ExceptField("CreatedBy");
        }

        public CompanyReadEntityQueryBuilder WithModifiedAt(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            return WithScalarField("ModifiedAt", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptModifiedAt()
        {
            return ExceptField("ModifiedAt");
        }

        public CompanyReadEntityQueryBuilder WithModifiedBy(string alias = null,
                                                        SkipDirective skip = null,
                                                        IncludeDirective include = null)
        {
            // Any alias given here applies only to ModifiedBy and has no effect on the other audit
            // fields.
            return WithScalarField("ModifiedBy", alias, new GraphQlDirective[] { skip, include });
        }

        public CompanyReadEntityQueryBuilder ExceptModifiedBy()
        {
            // This is the last of the sixteen Except methods, one for each entry in the field
            // table.
            return ExceptField("ModifiedBy");
        }
        /// <summary>
        /// Entries follow the server's field order, with Id after the company fields; the three
        /// complex entries name the builder types that their With methods accept.
        /// </summary>
        static readonly GraphQlFieldMetadata[] AllFieldMetadata = {
            new GraphQlFieldMetadata(){ Name="Name"}, new GraphQlFieldMetadata(){ Name="Identifier"}, new GraphQlFieldMetadata(){ Name="IdentifierType"}, new GraphQlFieldMetadata(){ Name="VatNumberUE"}, new GraphQlFieldMetadata(){ Name="TenantId"}, new GraphQlFieldMetadata(){ Name="Tenant", IsComplex = true, QueryBuilderType = typeof(TenantReadEntityQueryBuilder)}, new GraphQlFieldMetadata(){ Name="RoleAssignments", IsComplex = true, QueryBuilderType = typeof(RoleAssignmentReadEntityQueryBuilder)}, new GraphQlFieldMetadata(){ Name="IsDemo"}, new GraphQlFieldMetadata(){ Name="Address", IsComplex = true, QueryBuilderType = typeof(AddressReadEntityQueryBuilder)}, new GraphQlFieldMetadata(){ Name="IsMainCompany"}, new GraphQlFieldMetadata(){ Name="NIP"}, new GraphQlFieldMetadata(){ Name="Id"}, new GraphQlFieldMetadata(){ Name="CreatedAt"}, new GraphQlFieldMetadata(){ Name="CreatedBy"}, new GraphQlFieldMetadata(){ Name="ModifiedAt"}, new GraphQlFieldMetadata(){ Name="ModifiedBy"}, 
        };
    }
}
