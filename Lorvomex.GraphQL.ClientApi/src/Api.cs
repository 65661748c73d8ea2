/*
 * Builds the argument objects for a posting-invoices report query: a sort object, a report filter,
 * and a contractor filter that sits inside the report filter. Each type keeps one private
 * InputPropertyInfo slot per schema field. A property setter fills that slot with the schema name
 * and the caller's value, and the getter casts the stored value back to the property type. When
 * the request is assembled, GetPropertyValues walks the slots in a fixed sequence and yields only
 * those whose Name has been set, so fields never assigned stay out of the request. The filter
 * types refer to themselves and to each other through And, Or and Contractor, so one query
 * argument can be a tree of these objects.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Sort order for the posting-invoices report. Set a field to choose a direction for that
    /// column, and leave it unset to keep that column out of the sort.
    /// </summary>
    public class GetPostingInvoicesReportSortInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Slot for InvoiceDocumentId. Like the other 27 slots below, it starts with a null Name,
        /// and that null is the only sign that a field is unset.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceDocumentId;
        /// <summary>
        /// Output order comes from the sequence of checks in GetPropertyValues, which follows this
        /// field list. If a field is moved here but not there, the two lists no longer match, and
        /// the request order follows the checks, not these declarations.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceNumber;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _companyId;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _postingStatus;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceTypeGroup;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _vat;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gross;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _net;
        /// <summary>
        /// _contractor holds a nested ContractorSortInput wrapper, while _contractorId next to it
        /// holds a plain direction. They are separate slots, and both can be sent in one request.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _contractor;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _contractorId;
        /// <summary>
        /// _financialYear and _financialYearId split the same way as the contractor pair: one holds
        /// a nested sort object, the other a single direction.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _financialYear;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _financialYearId;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdBy;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedAt;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _modifiedBy;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceDate;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _servicesReceivedDate;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _paymentType;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _paymentDate;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceType;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _ksefDate;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _ksefNumber;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _currency;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _documentTypeId;
        /// <summary>
        /// _documentType is the third and last slot that holds a nested sort object. Every other
        /// slot in this class holds a nullable SortEnumType wrapper.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _documentType;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _isAccepted;
        /// <summary>
        /// _id is checked last in GetPropertyValues, so when it is set it always comes after every
        /// other sort field in the request.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _id;
        /// <summary>
        /// Each JsonConverter attribute names the same type that its property holds, so the
        /// attribute must be changed whenever the property type changes.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> InvoiceDocumentId
        {
            // Reading the property has no side effect. It neither writes Name nor makes the field
            // count as set, so a getter call alone never adds anything to the request.
            get
            {
                // Returns the stored Value cast back to the property type. When the property was
                // never set, this gives the default value of the unset field.
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_invoiceDocumentId.Value;
            }
            // A second assignment builds a fresh InputPropertyInfo and drops the first one, so the
            // value sent is always the last one written.
            set
            {
                // The Name string must match the server's sort field name. Renaming the C#
                // property without changing this string keeps the request unchanged.
                _invoiceDocumentId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceDocumentId", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> InvoiceNumber
        {
            // Like every getter here, this only unwraps the slot's Value. The slot's Name plays no
            // part in what is returned.
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_invoiceNumber.Value;
            }
            // Example: setting InvoiceNumber and then InvoiceDocumentId still yields
            // InvoiceDocumentId first, because GetPropertyValues checks _invoiceDocumentId before
            // _invoiceNumber.
            set
            {
                _invoiceNumber = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceNumber", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CompanyId
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_companyId.Value;
            }
            // The string "CompanyId" is what the request carries. The private name _companyId
            // never leaves this object.
            set
            {
                _companyId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CompanyId", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> PostingStatus
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_postingStatus.Value;
            }
            // In this sort input PostingStatus takes a direction. The report filter further down
            // has a PostingStatus property of another type, so the two share a schema name but not
            // a value type.
            set
            {
                _postingStatus = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PostingStatus", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> InvoiceTypeGroup
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_invoiceTypeGroup.Value;
            }
            // The same split as PostingStatus applies here. This property takes a direction, while
            // the filter's InvoiceTypeGroup takes an enum operation filter.
            set
            {
                _invoiceTypeGroup = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Vat
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_vat.Value;
            }
            // Vat, Gross and Net are three independent slots. Setting one leaves the other two as
            // they were.
            set
            {
                _vat = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Vat", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Gross
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_gross.Value;
            }
            // Gross appears again in the filter input, where it takes a decimal filter instead of
            // a direction.
            set
            {
                _gross = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Gross", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Net
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_net.Value;
            }
            // Net is checked right after Gross in GetPropertyValues, so when both are set Gross
            // comes first in the request.
            set
            {
                _net = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Net", Value = value };
            }
        }

        /// <summary>
        /// Sorting by contractor takes a nested sort object rather than a single direction, so the
        /// inner fields of that object decide the order.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.ContractorSortInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSortInput> Contractor
        {
            // The cast here targets the nested-object wrapper, not the nullable direction used by
            // most properties. Changing this property's type means changing this cast, the
            // converter attribute and the setter together.
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.ContractorSortInput>)_contractor.Value;
            }
            // Setting both Contractor and ContractorId yields two separate entries, with
            // Contractor first, because _contractor is checked before _contractorId.
            set
            {
                _contractor = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Contractor", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ContractorId
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_contractorId.Value;
            }
            set
            {
                _contractorId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ContractorId", Value = value };
            }
        }

        /// <summary>
        /// Like Contractor, this takes a nested sort object, and its own set fields decide the
        /// order.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.FinancialYearSortInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.FinancialYearSortInput> FinancialYear
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.FinancialYearSortInput>)_financialYear.Value;
            }
            // Example: with FinancialYear set and FinancialYearId left unset, the request gets one
            // entry named "FinancialYear" that holds the nested object, and nothing for
            // FinancialYearId.
            set
            {
                _financialYear = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "FinancialYear", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> FinancialYearId
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_financialYearId.Value;
            }
            set
            {
                _financialYearId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "FinancialYearId", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedAt
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdAt.Value;
            }
            // CreatedAt, CreatedBy, ModifiedAt and ModifiedBy have four separate slots. When set,
            // they are yielded in that order, whatever order their setters ran in.
            set
            {
                _createdAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> CreatedBy
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_createdBy.Value;
            }
            set
            {
                _createdBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedAt
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ModifiedBy
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> InvoiceDate
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_invoiceDate.Value;
            }
            // Worked order: with InvoiceDate, PaymentDate and CreatedAt all set, GetPropertyValues
            // yields CreatedAt, then InvoiceDate, then PaymentDate, following its sequence of
            // checks.
            set
            {
                _invoiceDate = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceDate", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> ServicesReceivedDate
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_servicesReceivedDate.Value;
            }
            set
            {
                _servicesReceivedDate = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ServicesReceivedDate", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> PaymentType
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_paymentType.Value;
            }
            set
            {
                _paymentType = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PaymentType", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> PaymentDate
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_paymentDate.Value;
            }
            set
            {
                _paymentDate = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PaymentDate", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> InvoiceType
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_invoiceType.Value;
            }
            // InvoiceType and InvoiceTypeGroup are different schema fields with different slots.
            // Setting one leaves the other unset.
            set
            {
                _invoiceType = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceType", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> KsefDate
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_ksefDate.Value;
            }
            set
            {
                _ksefDate = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KsefDate", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> KsefNumber
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_ksefNumber.Value;
            }
            // KsefNumber and KsefDate are independent slots, and the request carries whichever of
            // them were assigned.
            set
            {
                _ksefNumber = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "KsefNumber", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Currency
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_currency.Value;
            }
            set
            {
                _currency = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Currency", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> DocumentTypeId
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_documentTypeId.Value;
            }
            // DocumentTypeId takes a direction, while DocumentType below takes a nested object.
            // Both can be set, and DocumentTypeId is then yielded first.
            set
            {
                _documentTypeId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "DocumentTypeId", Value = value };
            }
        }

        /// <summary>
        /// This also takes a nested sort object instead of a single direction value.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DocumentTypeSortInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DocumentTypeSortInput> DocumentType
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DocumentTypeSortInput>)_documentType.Value;
            }
            // Assigning this stores the nested wrapper under the name "DocumentType". The checks
            // that follow treat it like any other entry.
            set
            {
                _documentType = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "DocumentType", Value = value };
            }
        }

        /// <summary>
        /// This sorts on the acceptance flag with a sort direction, not a boolean value.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> IsAccepted
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_isAccepted.Value;
            }
            set
            {
                _isAccepted = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "IsAccepted", Value = value };
            }
        }

        /// <summary>
        /// This sorts on the row's own Id, separate from the InvoiceDocumentId field above.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>> Id
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Nullable<global::Lorvomex.GraphQL.ClientApi.SortEnumType>>)_id.Value;
            }
            // Because _id is checked last, a caller who sets only Id gets a one-entry sequence. A
            // caller who sets all fields gets 28 entries ending with Id.
            set
            {
                _id = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// Yields the set fields in declaration order. That order, not the order the setters were
        /// called, is the order the fields are written into the request.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // An unset field has a null Name and is skipped. A field assigned null is still
            // yielded, because the setter always writes its Name.
            if (_invoiceDocumentId.Name != null)
                yield return _invoiceDocumentId;

            // As an iterator, this body runs only while the caller enumerates. A field set before
            // enumeration reaches its check is included, and one set after its check has passed is
            // missed in that pass. There is no early exit, so an unset field does not stop later
            // fields from being yielded.
            if (_invoiceNumber.Name != null)
                yield return _invoiceNumber;

            if (_companyId.Name != null)
                yield return _companyId;

            if (_postingStatus.Name != null)
                yield return _postingStatus;

            if (_invoiceTypeGroup.Name != null)
                yield return _invoiceTypeGroup;

            if (_vat.Name != null)
                yield return _vat;

            if (_gross.Name != null)
                yield return _gross;

            if (_net.Name != null)
                yield return _net;

            // The contractor entry is yielded like any other. Its Value is the nested wrapper
            // rather than a direction, and this method does not look inside it.
            if (_contractor.Name != null)
                yield return _contractor;

            if (_contractorId.Name != null)
                yield return _contractorId;

            // FinancialYear is also a nested-object entry. Its own fields are not flattened into
            // this sequence.
            if (_financialYear.Name != null)
                yield return _financialYear;

            if (_financialYearId.Name != null)
                yield return _financialYearId;

            if (_createdAt.Name != null)
                yield return _createdAt;

            if (_createdBy.Name != null)
                yield return _createdBy;

            if (_modifiedAt.Name != null)
                yield return _modifiedAt;

            if (_modifiedBy.Name != null)
                yield return _modifiedBy;

            if (_invoiceDate.Name != null)
                yield return _invoiceDate;

            if (_servicesReceivedDate.Name != null)
                yield return _servicesReceivedDate;

            if (_paymentType.Name != null)
                yield return _paymentType;

            if (_paymentDate.Name != null)
                yield return _paymentDate;

            if (_invoiceType.Name != null)
                yield return _invoiceType;

            if (_ksefDate.Name != null)
                yield return _ksefDate;

            if (_ksefNumber.Name != null)
                yield return _ksefNumber;

            if (_currency.Name != null)
                yield return _currency;

            if (_documentTypeId.Name != null)
                yield return _documentTypeId;

            // DocumentType is the last nested-object entry. It comes after DocumentTypeId when
            // both are set.
            if (_documentType.Name != null)
                yield return _documentType;

            if (_isAccepted.Name != null)
                yield return _isAccepted;

            // Example: a sort with only Gross and Id set yields exactly two entries, Gross then
            // Id. With nothing set, the sequence is empty.
            if (_id.Name != null)
                yield return _id;

        }

    }

    /// <summary>
    /// Filter for the posting-invoices report. Each field set on an instance becomes one condition.
    /// Nested And and Or lists take further instances of this same type, so conditions can be
    /// grouped to any depth.
    /// </summary>
    public class GetPostingInvoicesReportFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// _and and _or hold collections of this same filter type. Their schema names go out in
        /// lower case, unlike the eight PascalCase field names below.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceNumber;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _invoiceTypeGroup;
        /// <summary>
        /// _contractor holds the nested contractor filter, while _contractorId holds a UUID
        /// operation filter. They are distinct slots and do not share a value.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _contractor;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _gross;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _createdAt;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _postingStatus;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _isAccepted;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _contractorId;
        /// <summary>
        /// Holds sub-filters of this same type for an "and" group. The collection is stored as
        /// given and is only read when the request is serialized, so changes made to it before
        /// sending still take effect.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>> And
        {
            get
            {
                // Before And is set, this getter returns the default of the unset field's Value.
                // Set And first if callers need to add to the list.
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>>)_and.Value;
            }
            set
            {
                // The name string is what reaches the server, so it must match the schema field
                // exactly. Here it is lower-case "and", unlike the PascalCase names used for the
                // other fields.
                _and = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value };
            }
        }

        /// <summary>
        /// Holds sub-filters of this same type for an "or" group. Like And, the list is read at
        /// serialization time rather than when it is assigned.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>> Or
        {
            // Example: setting Or to a list of two filters, one with Gross set and one with
            // CreatedAt set, sends a single "or" entry whose value holds both sub-filters. Each
            // sub-filter is itself an input object with its own GetPropertyValues.
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportFilterInput>>)_or.Value;
            }
            set
            {
                // Lower-case "or" must match the schema field name, just like "and" above.
                _or = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value };
            }
        }

        /// <summary>
        /// Matches the invoice number using the string operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> InvoiceNumber
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_invoiceNumber.Value;
            }
            set
            {
                // Each setter replaces the whole stored entry, so assigning again overwrites the
                // earlier value instead of merging with it.
                _invoiceNumber = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceNumber", Value = value };
            }
        }

        /// <summary>
        /// Matches the invoice type group using the enum operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.InvoiceTypeGroupEnumOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTypeGroupEnumOperationFilterInput> InvoiceTypeGroup
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.InvoiceTypeGroupEnumOperationFilterInput>)_invoiceTypeGroup.Value;
            }
            // The filter's InvoiceTypeGroup uses an enum operation filter, while the sort input's
            // property of the same name uses a direction, so their values are not interchangeable.
            set
            {
                _invoiceTypeGroup = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value };
            }
        }

        /// <summary>
        /// Narrows the report by contractor through the nested contractor filter type declared
        /// below.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput> Contractor
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>)_contractor.Value;
            }
            // Setting Contractor links this filter to a
            // GetPostingInvoicesReportContractorFilterInput. That object's own GetPropertyValues
            // decides which contractor conditions it carries.
            set
            {
                _contractor = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Contractor", Value = value };
            }
        }

        /// <summary>
        /// Compares the gross amount using the decimal operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DecimalOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DecimalOperationFilterInput> Gross
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DecimalOperationFilterInput>)_gross.Value;
            }
            // The choice of comparison is kept inside the nested DecimalOperationFilterInput, not
            // on this class. This slot only records that Gross takes part.
            set
            {
                _gross = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Gross", Value = value };
            }
        }

        /// <summary>
        /// Compares the creation time using the date-time operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput> CreatedAt
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.DateTimeOperationFilterInput>)_createdAt.Value;
            }
            // CreatedAt uses date-time operations. When set, it is yielded after Gross and before
            // PostingStatus.
            set
            {
                _createdAt = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        /// <summary>
        /// Matches the posting status using the enum operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.PostingStatusEnumOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.PostingStatusEnumOperationFilterInput> PostingStatus
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.PostingStatusEnumOperationFilterInput>)_postingStatus.Value;
            }
            // This entry is placed after CreatedAt and before IsAccepted in the request.
            set
            {
                _postingStatus = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "PostingStatus", Value = value };
            }
        }

        /// <summary>
        /// Matches the acceptance flag using the boolean operations of the nested filter type.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput> IsAccepted
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.BooleanOperationFilterInput>)_isAccepted.Value;
            }
            // IsAccepted is filtered through a boolean operation filter here, while the sort
            // input's IsAccepted takes a direction.
            set
            {
                _isAccepted = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "IsAccepted", Value = value };
            }
        }

        /// <summary>
        /// Filters on the contractor's identifier value, while Contractor above filters on the
        /// contractor's own fields. Both may be set together.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput> ContractorId
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.UuidOperationFilterInput>)_contractorId.Value;
            }
            // ContractorId is the last field checked, so when set it comes after every other
            // condition in this filter.
            set
            {
                _contractorId = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "ContractorId", Value = value };
            }
        }

        /// <summary>
        /// Sends only the fields whose setter has run, in declaration order. A setter always stores
        /// a non-null Name, so a field assigned null is still sent with a null value. That is
        /// different from a field never assigned, which is left out entirely.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // A field that was never assigned has a null Name, and this check is what keeps it out
            // of the request. The same test guards every field below.
            if (_and.Name != null)
                yield return _and;

            // _or is checked right after _and, so a filter that has both groups always sends "and"
            // before "or".
            if (_or.Name != null)
                yield return _or;

            // Example: a filter with only InvoiceNumber and IsAccepted set yields two entries,
            // InvoiceNumber and then IsAccepted. The seven unset fields in between add nothing.
            if (_invoiceNumber.Name != null)
                yield return _invoiceNumber;

            if (_invoiceTypeGroup.Name != null)
                yield return _invoiceTypeGroup;

            // Contractor yields a single entry even when the nested contractor filter holds
            // several conditions of its own.
            if (_contractor.Name != null)
                yield return _contractor;

            if (_gross.Name != null)
                yield return _gross;

            if (_createdAt.Name != null)
                yield return _createdAt;

            if (_postingStatus.Name != null)
                yield return _postingStatus;

            // This is an iterator too, so each slot is read at the moment its check is reached
            // during enumeration, not when the method is called.
            if (_isAccepted.Name != null)
                yield return _isAccepted;

            // If no setter was ever called, none of the ten checks passes and the sequence is
            // empty.
            if (_contractorId.Name != null)
                yield return _contractorId;

        }

    }

    /// <summary>
    /// Contractor filter nested inside the report filter. It can be combined through its own And
    /// and Or lists, which take instances of this same type.
    /// </summary>
    public class GetPostingInvoicesReportContractorFilterInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Four slots, each with a null Name until its setter runs.
        /// </summary>
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _and;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _or;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _name;
        private global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo _identifier;
        /// <summary>
        /// These And and Or collections take GetPostingInvoicesReportContractorFilterInput, not the
        /// report filter, so contractor conditions can only be grouped with other contractor
        /// conditions.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>> And
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>>)_and.Value;
            }
            set
            {
                // Lower-case "and" must match the schema field name, unlike the PascalCase Name
                // and Identifier fields.
                _and = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "and", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>> Or
        {
            // Until Or is assigned, the getter returns the unset slot's default Value, as the
            // report filter's And and Or getters do.
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::System.Collections.Generic.ICollection<global::Lorvomex.GraphQL.ClientApi.GetPostingInvoicesReportContractorFilterInput>>)_or.Value;
            }
            set
            {
                // Lower-case "or" must match the schema field name.
                _or = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "or", Value = value };
            }
        }

        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Name
        {
            // Name is filtered with string operations, the same type the report filter uses for
            // InvoiceNumber.
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_name.Value;
            }
            set
            {
                // "Name" here is the schema field sent to the server, not the Name member of
                // InputPropertyInfo.
                _name = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Name", Value = value };
            }
        }

        /// <summary>
        /// Filters the contractor by its identifier text, using the same string operations as Name.
        /// </summary>
        [global::Newtonsoft.Json.JsonConverter(typeof(global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameterConverter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>))]
        public global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput> Identifier
        {
            get
            {
                return (global::Lorvomex.GraphQL.ClientApi.QueryBuilderParameter<global::Lorvomex.GraphQL.ClientApi.StringOperationFilterInput>)_identifier.Value;
            }
            // Setting Identifier after Name still yields Name first, because _name is checked
            // before _identifier.
            set
            {
                _identifier = new global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo { Name = "Identifier", Value = value };
            }
        }

        /// <summary>
        /// Follows the same rule as the other inputs: only fields whose setter has run are sent, in
        /// declaration order.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::Lorvomex.GraphQL.ClientApi.InputPropertyInfo> global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject.GetPropertyValues()
        {
            // The null-Name check is what tells an unset field apart from one that was set to
            // null.
            if (_and.Name != null)
                yield return _and;

            // Example: with only Identifier set, one entry named "Identifier" is yielded. With And
            // and Name set, the entries are "and" and then "Name".
            if (_or.Name != null)
                yield return _or;

            if (_name.Name != null)
                yield return _name;

            // No check depends on another, so any subset of the four fields can be sent, including
            // none at all.
            if (_identifier.Name != null)
                yield return _identifier;

        }

    }

}
