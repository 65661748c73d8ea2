/*
 * Selects fields of the FinancialYearResponse type across eight scalar fields, each added by a
 * With method and removed by an Except method. With methods forward the field name, an alias and a
 * fresh two-slot directive array to the inherited WithScalarField. Except methods forward only the
 * name to ExceptField. Both return this builder type so selections chain, and AllFields exposes
 * the shared static list of the eight names.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;


namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Passing itself as the generic argument keeps the inherited calls typed as
    /// FinancialYearResponseQueryBuilder.
    /// </summary>
    public class FinancialYearResponseQueryBuilder : GraphQlQueryBuilder<FinancialYearResponseQueryBuilder>
    {
        protected override string TypeName => "FinancialYearResponse";
        public override IReadOnlyList<GraphQlFieldMetadata> AllFields => AllFieldMetadata;
        /// <summary>
        /// The order runs Id, Name, IsConfigured, BeginDate, EndDate, LastSyncDate, Status,
        /// IsActive. None is complex, so no method here accepts a nested builder.
        /// </summary>
        private static readonly GraphQlFieldMetadata[] AllFieldMetadata =
        {
            new GraphQlFieldMetadata { Name = "Id" },
            new GraphQlFieldMetadata { Name = "Name" },
            new GraphQlFieldMetadata { Name = "IsConfigured" },
            new GraphQlFieldMetadata { Name = "BeginDate" },
            new GraphQlFieldMetadata { Name = "EndDate" },
            new GraphQlFieldMetadata { Name = "LastSyncDate" },
            new GraphQlFieldMetadata { Name = "Status" },
            new GraphQlFieldMetadata { Name = "IsActive" }
        };

        public FinancialYearResponseQueryBuilder WithId(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            // With skip and include both given, the array is { skip, include }; with only include
            // given, it is { null, include }, so the slot position still tells which directive is
            // which.
            return WithScalarField("Id", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptId()
        {
            return ExceptField("Id");
        }

        public FinancialYearResponseQueryBuilder WithName(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Name", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptName()
        {
            return ExceptField("Name");
        }

        public FinancialYearResponseQueryBuilder WithIsConfigured(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsConfigured", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptIsConfigured()
        {
            return ExceptField("IsConfigured");
        }

        /// <summary>
        /// BeginDate and EndDate are independent selections, and nothing here checks that both are
        /// requested together.
        /// </summary>
        public FinancialYearResponseQueryBuilder WithBeginDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("BeginDate", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptBeginDate()
        {
            return ExceptField("BeginDate");
        }

        public FinancialYearResponseQueryBuilder WithEndDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("EndDate", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptEndDate()
        {
            return ExceptField("EndDate");
        }

        /// <summary>
        /// LastSyncDate follows the same scalar path, and this builder does not state the value's
        /// type.
        /// </summary>
        public FinancialYearResponseQueryBuilder WithLastSyncDate(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("LastSyncDate", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptLastSyncDate()
        {
            return ExceptField("LastSyncDate");
        }

        /// <summary>
        /// Status takes the scalar path, so it has no nested builder or sub-selection parameter.
        /// </summary>
        public FinancialYearResponseQueryBuilder WithStatus(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("Status", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptStatus()
        {
            return ExceptField("Status");
        }

        public FinancialYearResponseQueryBuilder WithIsActive(string alias = null, SkipDirective skip = null, IncludeDirective include = null)
        {
            return WithScalarField("IsActive", alias, new GraphQlDirective[] { skip, include });
        }

        public FinancialYearResponseQueryBuilder ExceptIsActive()
        {
            return ExceptField("IsActive");
        }

    }
}
