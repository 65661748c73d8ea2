/*
 * Describes the AccountResponse GraphQL type to the generic GraphQlQueryBuilder base and offers
 * typed methods that choose which of its fields a query selects. A static metadata table lists the
 * 11 field names. Parent and Children are marked as nested objects built by another
 * AccountResponseQueryBuilder, so an account's parent or children can be selected recursively to
 * whatever depth the caller nests. Each With method forwards a field name, an optional alias and
 * skip/include directives to WithScalarField or WithObjectField. Each Except method forwards the
 * same name to ExceptField, and all of them return the builder type so calls can be chained.
 */
using System.Collections.Generic;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Query builder for AccountResponse GraphQL type
    /// </summary>
    public class AccountResponseQueryBuilder: GraphQlQueryBuilder<AccountResponseQueryBuilder>
    {
        /// <summary>
        /// Metadata for all available fields on AccountResponse
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata = new GraphQlFieldMetadata[]
        {
            new GraphQlFieldMetadata { Name = "Id", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Number", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Name", IsComplex = false },
            new GraphQlFieldMetadata { Name = "IsFinal", IsComplex = false },
            new GraphQlFieldMetadata { Name = "IsDisabled", IsComplex = false },
            new GraphQlFieldMetadata { Name = "ParentId", IsComplex = false },
            new GraphQlFieldMetadata { Name = "Parent", IsComplex = true, QueryBuilderType = typeof(AccountResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "ChildrenIds", IsComplex = true },
            new GraphQlFieldMetadata { Name = "Children", IsComplex = true, QueryBuilderType = typeof(AccountResponseQueryBuilder) },
            new GraphQlFieldMetadata { Name = "AccountType", IsComplex = false },
            new GraphQlFieldMetadata { Name = "FinancialYearId", IsComplex = false }
        };

        /// <summary>
        /// Reported to the base class as the GraphQL type name; it is a literal, so renaming the C#
        /// class does not change it.
        /// </summary>
        protected override string TypeName => "AccountResponse";

        /// <summary>
        /// Returns the shared static table, so every instance reports the same 11 entries in
        /// declaration order; the IReadOnlyList type keeps the array's element setters off the
        /// public surface.
        /// </summary>
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;

        /// <summary>
        /// Field: Id
        /// </summary>
        public AccountResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Passes the literal "Id", the alias, a two-slot array holding skip then include, and
            // null as the last argument; for WithId("accountId") the array is {null, null},
            // because both slots are filled even when the caller gives no directives.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Id
        /// </summary>
        public AccountResponseQueryBuilder ExceptId()
        {
            // This literal must stay identical to the one in WithId and in the metadata table,
            // because the field is identified only by this string.
            return ExceptField("Id");
        }

        /// <summary>
        /// Field: Number
        /// </summary>
        public AccountResponseQueryBuilder WithNumber(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Number", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Number
        /// </summary>
        public AccountResponseQueryBuilder ExceptNumber()
        {
            return ExceptField("Number");
        }

        /// <summary>
        /// Field: Name
        /// </summary>
        public AccountResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Name
        /// </summary>
        public AccountResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        /// <summary>
        /// Field: IsFinal
        /// </summary>
        public AccountResponseQueryBuilder WithIsFinal(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsFinal", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsFinal
        /// </summary>
        public AccountResponseQueryBuilder ExceptIsFinal()
        {
            return ExceptField("IsFinal");
        }

        /// <summary>
        /// Field: IsDisabled
        /// </summary>
        public AccountResponseQueryBuilder WithIsDisabled(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsDisabled", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: IsDisabled
        /// </summary>
        public AccountResponseQueryBuilder ExceptIsDisabled()
        {
            return ExceptField("IsDisabled");
        }

        /// <summary>
        /// Field: ParentId
        /// </summary>
        public AccountResponseQueryBuilder WithParentId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ParentId is a scalar listed separately from Parent, so selecting just the identifier
            // needs no nested builder.
            return WithScalarField("ParentId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ParentId
        /// </summary>
        public AccountResponseQueryBuilder ExceptParentId()
        {
            return ExceptField("ParentId");
        }

        /// <summary>
        /// Field: Parent
        /// </summary>
        public AccountResponseQueryBuilder WithParent(AccountResponseQueryBuilder accountResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Parent is an object field, so the caller supplies the nested builder that decides
            // which of the parent's fields are selected; its type is this same class, matching the
            // QueryBuilderType in the metadata entry.
            return WithObjectField("Parent", alias, accountResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Parent
        /// </summary>
        public AccountResponseQueryBuilder ExceptParent()
        {
            // Excluding Parent takes no nested builder; only the field name goes to ExceptField.
            return ExceptField("Parent");
        }

        /// <summary>
        /// Field: ChildrenIds
        /// </summary>
        public AccountResponseQueryBuilder WithChildrenIds(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // ChildrenIds is flagged complex in the metadata but carries no QueryBuilderType, and
            // it is selected here through WithScalarField with no nested builder.
            return WithScalarField("ChildrenIds", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: ChildrenIds
        /// </summary>
        public AccountResponseQueryBuilder ExceptChildrenIds()
        {
            return ExceptField("ChildrenIds");
        }

        /// <summary>
        /// Field: Children
        /// </summary>
        public AccountResponseQueryBuilder WithChildren(AccountResponseQueryBuilder accountResponseQueryBuilder, string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // Children reuses this builder type for its nested selection, e.g. WithChildren(new
            // AccountResponseQueryBuilder().WithId()) asks for Id inside Children; putting another
            // WithChildren inside that nested builder adds one more level.
            return WithObjectField("Children", alias, accountResponseQueryBuilder, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: Children
        /// </summary>
        public AccountResponseQueryBuilder ExceptChildren()
        {
            return ExceptField("Children");
        }

        /// <summary>
        /// Field: AccountType
        /// </summary>
        public AccountResponseQueryBuilder WithAccountType(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("AccountType", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: AccountType
        /// </summary>
        public AccountResponseQueryBuilder ExceptAccountType()
        {
            return ExceptField("AccountType");
        }

        /// <summary>
        /// Field: FinancialYearId
        /// </summary>
        public AccountResponseQueryBuilder WithFinancialYearId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("FinancialYearId", alias, new GraphQlDirective[] { skip, include }, null);
        }

        /// <summary>
        /// Except: FinancialYearId
        /// </summary>
        public AccountResponseQueryBuilder ExceptFinancialYearId()
        {
            return ExceptField("FinancialYearId");
        }

        /// <summary>
        /// Passes null for both base constructor arguments; this parameterless constructor is the
        /// only one declared, so every instance is created with the same two null arguments.
        /// </summary>
        public AccountResponseQueryBuilder() : base(null, null) { }
    }
}
