/*
 * Defines sort input objects for a GraphQL client, one for attachment shares and one for
 * contractor settings. Each public property holds a nullable SortEnumType for one field. The
 * exception is Invoice, which nests an InvoiceSortInput so that sorting can reach into the related
 * invoice. Setters store the value with a fixed PascalCase field name in a private
 * InputPropertyInfo. GetPropertyValues, reachable through IGraphQlInputObject, yields only the
 * assigned fields, in declaration order.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class AttachmentShareSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// The value is a nullable SortEnumType, so assigning null is allowed. It still counts as
        /// assigned, because the setter records the name whatever the value.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> InvoiceId
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_invoiceId.Value;
            }
            set
            {
                // The stored key is the string "InvoiceId", independent of the property name.
                // Changing this string changes the name that GetPropertyValues reports.
                _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value };
            }
        }

        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> ShareId
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_shareId.Value;
            }
            set
            {
                _shareId = new InputPropertyInfo { Name = "ShareId", Value = value };
            }
        }

        /// <summary>
        /// Unlike the other properties, Invoice holds a whole InvoiceSortInput. That nested object
        /// reports its own assigned fields.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<InvoiceSortInput>))]
        public QueryBuilderParameter<InvoiceSortInput> Invoice
        {
            get
            {
                return (QueryBuilderParameter<InvoiceSortInput>)_invoice.Value;
            }
            set
            {
                _invoice = new InputPropertyInfo { Name = "Invoice", Value = value };
            }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Id
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_id.Value;
            }
            set
            {
                // Id and the four audit properties below use the same field names as in
                // ContractorSettingsSortInput. Each class keeps its own backing fields, so setting
                // one does not affect the other.
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CreatedAt
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_createdAt.Value;
            }
            set
            {
                _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_modifiedAt.Value;
            }
            set
            {
                _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// Each field starts unassigned, and GetPropertyValues skips any field whose setter never
        /// ran.
        /// </summary>
        private InputPropertyInfo _invoiceId;

        private InputPropertyInfo _shareId;

        /// <summary>
        /// _invoice wraps a nested InvoiceSortInput, not a SortEnumType, so its Value casts to a
        /// different parameter type from the other fields.
        /// </summary>
        private InputPropertyInfo _invoice;

        private InputPropertyInfo _id;

        private InputPropertyInfo _createdAt;

        private InputPropertyInfo _createdBy;

        private InputPropertyInfo _modifiedAt;

        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// The output order follows the lines below, not the order of assignment: setting CreatedAt
        /// and then InvoiceId yields InvoiceId first. If the consumer treats the position of sort
        /// fields as precedence, that precedence is fixed here rather than by the caller.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_invoiceId.Name != null) yield return _invoiceId;
            if (_shareId.Name != null) yield return _shareId;
            // Yields the nested sort object as one entry; this method does not expand its inner
            // fields.
            if (_invoice.Name != null) yield return _invoice;
            if (_id.Name != null) yield return _id;
            if (_createdAt.Name != null) yield return _createdAt;
            if (_createdBy.Name != null) yield return _createdBy;
            if (_modifiedAt.Name != null) yield return _modifiedAt;
            // ModifiedBy is checked last, and an object with no properties set yields an empty
            // sequence.
            if (_modifiedBy.Name != null) yield return _modifiedBy;
        }
    }

    ///<remarks>
    /// Ustawienia kontrahentów
    ///</remarks>
    [System.ComponentModel.Description("Ustawienia kontrahentów")]
    public class ContractorSettingsSortInput : IGraphQlInputObject
    {
        /// <summary>
        /// Id firmy
        /// </summary>
        [System.ComponentModel.Description("Id firmy")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CompanyId
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_companyId.Value;
            }
            set
            {
                // CompanyId, Identifier, Name and SupplierType each sort by a single nullable
                // SortEnumType. None of this class's properties nests another sort input.
                _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
            }
        }

        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej kontrahenta
        /// </summary>
        [System.ComponentModel.Description("Numer identyfikacji ewidencyjnej/podatkowej kontrahenta")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Identifier
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_identifier.Value;
            }
            set
            {
                // Stored under "Identifier", the same key that the company-details filter uses for
                // its Identifier field.
                _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
            }
        }

        /// <summary>
        /// Nazwa kontrahenta
        /// </summary>
        [System.ComponentModel.Description("Nazwa kontrahenta")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Name
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_name.Value;
            }
            set
            {
                // Inside the initializer, Name refers to InputPropertyInfo's member, so this
                // records the key "Name" and does not call this class's own Name setter.
                _name = new InputPropertyInfo { Name = "Name", Value = value };
            }
        }

        /// <summary>
        /// Typ kontrahenta jako dostawcy towaru/usługi
        /// </summary>
        [System.ComponentModel.Description("Typ kontrahenta jako dostawcy towaru/usługi")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> SupplierType
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_supplierType.Value;
            }
            set
            {
                // Setting SupplierType twice keeps only the later value, because the whole
                // InputPropertyInfo is replaced.
                _supplierType = new InputPropertyInfo { Name = "SupplierType", Value = value };
            }
        }

        /// <summary>
        /// Unikalny Id rekordu
        /// </summary>
        [System.ComponentModel.Description("Unikalny Id rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> Id
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_id.Value;
            }
            set
            {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }

        /// <summary>
        /// Data utworzenia rekordu
        /// </summary>
        [System.ComponentModel.Description("Data utworzenia rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CreatedAt
        {
            // The audit fields here mirror the attachment sort input. The converter argument and
            // the property type have to stay identical.
            get
            {
                // The cast relies on the setter having stored a QueryBuilderParameter of this same
                // type, and the setter is the only code here that writes _createdAt.
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_createdAt.Value;
            }
            set
            {
                _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który utworzył rekord
        /// </summary>
        [System.ComponentModel.Description("E-mail użytkownika, który utworzył rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> CreatedBy
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_createdBy.Value;
            }
            set
            {
                _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value };
            }
        }

        /// <summary>
        /// Data modyfikacji rekordu
        /// </summary>
        [System.ComponentModel.Description("Data modyfikacji rekordu")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> ModifiedAt
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_modifiedAt.Value;
            }
            set
            {
                // Assigning null here still reports ModifiedAt, while leaving it unset omits it.
                _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }

        /// <summary>
        /// E-mail użytkownika, który zmodyfikował rekord
        /// </summary>
        [System.ComponentModel.Description("E-mail użytkownika, który zmodyfikował rekord")]
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<SortEnumType>>))]
        public QueryBuilderParameter<System.Nullable<SortEnumType>> ModifiedBy
        {
            get
            {
                return (QueryBuilderParameter<System.Nullable<SortEnumType>>)_modifiedBy.Value;
            }
            set
            {
                _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value };
            }
        }

        /// <summary>
        /// There are nine backing fields, one per property, in the same order that
        /// GetPropertyValues checks them.
        /// </summary>
        private InputPropertyInfo _companyId;

        private InputPropertyInfo _identifier;

        private InputPropertyInfo _name;

        private InputPropertyInfo _supplierType;

        private InputPropertyInfo _id;

        private InputPropertyInfo _createdAt;

        private InputPropertyInfo _createdBy;

        private InputPropertyInfo _modifiedAt;

        private InputPropertyInfo _modifiedBy;

        /// <summary>
        /// Yields the assigned entries in declaration order. With Name and Id assigned, it yields
        /// Name first, then Id, even if Id was set earlier.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_companyId.Name != null) yield return _companyId;
            if (_identifier.Name != null) yield return _identifier;
            if (_name.Name != null) yield return _name;
            if (_supplierType.Name != null) yield return _supplierType;
            if (_id.Name != null) yield return _id;
            if (_createdAt.Name != null) yield return _createdAt;
            if (_createdBy.Name != null) yield return _createdBy;
            if (_modifiedAt.Name != null) yield return _modifiedAt;
            if (_modifiedBy.Name != null) yield return _modifiedBy;
        }
    }
}
