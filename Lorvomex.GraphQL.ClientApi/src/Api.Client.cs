/*
 * Defines GraphQL input objects for filters on certificates, issuers, participants and invoices,
 * which a caller fills and some request-building code reads. Each class keeps one
 * InputPropertyInfo per field. A property setter records the field's schema name together with the
 * wrapped value, and the getter casts that stored value back. GetPropertyValues is reachable only
 * through IGraphQlInputObject. It yields the recorded entries in declaration order and skips every
 * field whose setter never ran, so only the fields a caller touched are passed on. The
 * JsonConverter attributes make Newtonsoft.Json serialize each property through
 * QueryBuilderParameterConverter.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net.Http;
    using Newtonsoft.Json;

    
    /// <summary>
    /// Certificate filter with two optional fields: a text description and a collection of
    /// CertificateType values. Only the fields that were assigned come out of GetPropertyValues.
    /// </summary>
    public class CertificateFilterFieldsInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Keeps its default until Description is assigned. GetPropertyValues tests this field's
        /// Name, not its Value, to decide whether the field was set.
        /// </summary>
        private InputPropertyInfo _description;
        
        /// <summary>
        /// Works the same way for CertificateTypes. The setter writes the name and the value in one
        /// assignment, so the two cannot get out of step.
        /// </summary>
        private InputPropertyInfo _certificateTypes;
        
        /// <summary>
        /// Newtonsoft.Json serializes this property through
        /// QueryBuilderParameterConverter&lt;string&gt; rather than treating the wrapper as an
        /// ordinary object.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Description
        {
            // Casts the stored Value back to the property's type. The cast cannot meet a
            // mismatched type, because only this property's setter writes the field, and it only
            // stores a QueryBuilderParameter<string>.
            get
            {
                return ((QueryBuilderParameter<string>)(_description.Value));
            }
            // Replaces the whole InputPropertyInfo instead of editing it, so every assignment
            // writes the name again. The literal "Description" is the name GetPropertyValues hands
            // out, so renaming the C# property alone does not change it.
            set
            {
                _description = new InputPropertyInfo() {
                        Name = "Description",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// The converter's generic argument matches the property type exactly. If the collection
        /// element type changes, both places must change together.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<CertificateType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<CertificateType>> CertificateTypes
        {
            get
            {
                // Returns the wrapper that was last assigned, or the cast of the default Value if
                // the setter never ran.
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<CertificateType>>)(_certificateTypes.Value));
            }
            set
            {
                // Assigning null here still stores the name "CertificateTypes". The field then
                // counts as set and is yielded with a null Value, unlike a field that was never
                // assigned.
                _certificateTypes = new InputPropertyInfo() {
                        Name = "CertificateTypes",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// As an explicit interface implementation, this can only be called through an
        /// IGraphQlInputObject reference. It is an iterator, so its checks run when the sequence is
        /// enumerated, not when the method is called, and each enumeration re-reads the fields.
        /// Example: set only CertificateTypes and then enumerate: one entry named
        /// "CertificateTypes" comes out. If neither property is set, the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // A non-null Name means the setter ran at least once. An assignment of null also
            // passes this test.
            if ((_description.Name != null))
            {
                yield return _description;
            }
            // Checked after Description, so when both are set the order is Description, then
            // CertificateTypes.
            if ((_certificateTypes.Name != null))
            {
                yield return _certificateTypes;
            }
        }
    }
    
    /// <summary>
    /// Issuer filter with two nullable-bool flags, Foreign and Own. Either, both or neither may be
    /// set; the class sets no rule between them and passes on whichever were assigned.
    /// </summary>
    public class FiltersFieldsIssuerInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Holds the Foreign entry. It stays at its default, and is not yielded, until the setter
        /// runs.
        /// </summary>
        private InputPropertyInfo _foreign;
        
        /// <summary>
        /// Holds the Own entry under the same scheme as _foreign.
        /// </summary>
        private InputPropertyInfo _own;
        
        /// <summary>
        /// Uses the converter for the nullable-bool wrapper. GetPropertyValues only sees set or
        /// unset; what the wrapper holds is left to the converter.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Foreign
        {
            get
            {
                // Casts back to the wrapper type the setter stored. If the property was never
                // assigned, this gets the cast of the default Value.
                return ((QueryBuilderParameter<bool?>)(_foreign.Value));
            }
            set
            {
                // Records the literal "Foreign" with the value. Assigning any wrapper, including
                // null, marks the field as set.
                _foreign = new InputPropertyInfo() {
                        Name = "Foreign",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Same converter setup as Foreign, for the Own flag.
        /// </summary>
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Own
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_own.Value));
            }
            set
            {
                // Records "Own". Once assigned, there is no way to return the field to the unset
                // state except by using a new instance.
                _own = new InputPropertyInfo() {
                        Name = "Own",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Yields Foreign before Own, and only the ones assigned. Example: assigning Own alone
        /// gives a single entry named "Own".
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if ((_foreign.Name != null))
            {
                yield return _foreign;
            }
            if ((_own.Name != null))
            {
                yield return _own;
            }
        }
    }
    
    /// <summary>
    /// Invoice list filter with 34 optional fields: 12 nullable-bool flags, 8 string collections, 2
    /// collections of nullable Guids, 7 collections of other schema types, 3 decimal ranges and 2
    /// date ranges. Every field follows the same set-marks-present pattern. Adding a field takes
    /// three matching steps: the backing field, a property whose setter stores the schema name, and
    /// a check in GetPropertyValues. If the check is left out, the value can be set but is never
    /// handed out.
    /// </summary>
    public class FiltersFieldsInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Backing entry for Foreign. Per its Description attribute, that flag restricts results to
        /// purchase invoices.
        /// </summary>
        private InputPropertyInfo _foreign;
        
        private InputPropertyInfo _downloaded;
        
        private InputPropertyInfo _toDownload;
        
        /// <summary>
        /// Backing entry for Own. Per its Description attribute, that flag restricts results to
        /// sales invoices. Nothing in the class stops both Own and Foreign from being set.
        /// </summary>
        private InputPropertyInfo _own;
        
        private InputPropertyInfo _sent;
        
        private InputPropertyInfo _toSend;
        
        private InputPropertyInfo _numbers;
        
        private InputPropertyInfo _downloadedBy;
        
        private InputPropertyInfo _documentTypes;
        
        private InputPropertyInfo _issuerNames;
        
        private InputPropertyInfo _issuerNips;
        
        private InputPropertyInfo _recipientNames;
        
        private InputPropertyInfo _recipientNips;
        
        /// <summary>
        /// Holds a NumberRangeSchemaModelOfDecimalInput wrapper rather than a single amount. The
        /// range's own fields decide which bounds are present.
        /// </summary>
        private InputPropertyInfo _grossValue;
        
        private InputPropertyInfo _netValue;
        
        private InputPropertyInfo _vatValue;
        
        /// <summary>
        /// Holds a DateRangeSchemaModelInput wrapper for the issue-date range. KsefDate below uses
        /// the same range type for the date of sending to KSeF.
        /// </summary>
        private InputPropertyInfo _dateOfIssue;
        
        private InputPropertyInfo _ksefDate;
        
        private InputPropertyInfo _ksefNumbers;
        
        private InputPropertyInfo _kSeFStatuses;
        
        private InputPropertyInfo _readyForPosting;
        
        private InputPropertyInfo _toAccept;
        
        private InputPropertyInfo _invoicePostingStatuses;
        
        private InputPropertyInfo _registrationNumbers;
        
        private InputPropertyInfo _invoiceIds;
        
        private InputPropertyInfo _currencies;
        
        private InputPropertyInfo _selfInvoicing;
        
        private InputPropertyInfo _isShared;
        
        private InputPropertyInfo _tags;
        
        private InputPropertyInfo _onlySelfInvoicingExternal;
        
        private InputPropertyInfo _supplierTypes;
        
        private InputPropertyInfo _modes;
        
        private InputPropertyInfo _thirdSubject;
        
        private InputPropertyInfo _thirdSubjectRoles;
        
        /// <summary>
        /// The Description attributes come from System.ComponentModel, so their Polish texts can be
        /// read through reflection or TypeDescriptor. Nothing shown here sends them with the query.
        /// </summary>
        [Description("Tylko faktury zakupowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Foreign
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_foreign.Value));
            }
            set
            {
                // Each setter in this class stores a name that matches its C# property exactly,
                // such as "Foreign" here. GetPropertyValues returns that string with the value.
                _foreign = new InputPropertyInfo() {
                        Name = "Foreign",
                        Value = value,
                    };
            }
        }
        
        [Description("Tylko faktury, które mają status \"Pobrane z KSeF\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Downloaded
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_downloaded.Value));
            }
            set
            {
                _downloaded = new InputPropertyInfo() {
                        Name = "Downloaded",
                        Value = value,
                    };
            }
        }
        
        [Description("Tylko faktury, które mają status \"Do pobrania z KSeF\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ToDownload
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_toDownload.Value));
            }
            set
            {
                _toDownload = new InputPropertyInfo() {
                        Name = "ToDownload",
                        Value = value,
                    };
            }
        }
        
        [Description("Tylko faktury sprzedażowe")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Own
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_own.Value));
            }
            set
            {
                _own = new InputPropertyInfo() {
                        Name = "Own",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Per their Description attributes, Sent and ToSend select invoices already sent to KSeF
        /// and those waiting to be sent.
        /// </summary>
        [Description("Tylko faktury, które mają status \"Wysłane do KSeF\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Sent
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_sent.Value));
            }
            set
            {
                _sent = new InputPropertyInfo() {
                        Name = "Sent",
                        Value = value,
                    };
            }
        }
        
        [Description("Tylko faktury, które mają status \"Do wysłania do KSeF\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ToSend
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_toSend.Value));
            }
            set
            {
                _toSend = new InputPropertyInfo() {
                        Name = "ToSend",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// A collection filter of invoice numbers. The property holds a wrapper around an
        /// ICollection&lt;string&gt;, and an assigned wrapper is yielded whatever the collection
        /// contains, even if it is empty.
        /// </summary>
        [Description("Filtrowanie po numerach faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Numbers
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_numbers.Value));
            }
            set
            {
                // Stores "Numbers". Later changes to the assigned collection are visible when
                // GetPropertyValues is enumerated, because the setter keeps the reference it was
                // given.
                _numbers = new InputPropertyInfo() {
                        Name = "Numbers",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// The element type is LorvomexSystem. The converter's generic argument repeats the full
        /// collection type and must stay in step with the property type.
        /// </summary>
        [Description("Filtrowanie po systemach, które pobrały fakturę")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<LorvomexSystem>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<LorvomexSystem>> DownloadedBy
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<LorvomexSystem>>)(_downloadedBy.Value));
            }
            set
            {
                _downloadedBy = new InputPropertyInfo() {
                        Name = "DownloadedBy",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Filters by RodzajFaktury values. Per the Description, these are invoice kinds.
        /// </summary>
        [Description("Filtrowanie po rodzajach faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RodzajFaktury>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<RodzajFaktury>> DocumentTypes
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<RodzajFaktury>>)(_documentTypes.Value));
            }
            set
            {
                _documentTypes = new InputPropertyInfo() {
                        Name = "DocumentTypes",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po nazwach sprzedawców")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> IssuerNames
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_issuerNames.Value));
            }
            set
            {
                _issuerNames = new InputPropertyInfo() {
                        Name = "IssuerNames",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// NIP numbers are kept as plain strings. No format or length check happens here, so any
        /// text is passed on as given.
        /// </summary>
        [Description("Filtrowanie po numerach NIP sprzedawców")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> IssuerNips
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_issuerNips.Value));
            }
            set
            {
                _issuerNips = new InputPropertyInfo() {
                        Name = "IssuerNips",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po nazwach odbiorców")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RecipientNames
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_recipientNames.Value));
            }
            set
            {
                _recipientNames = new InputPropertyInfo() {
                        Name = "RecipientNames",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po numerach NIP odbiorców")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RecipientNips
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_recipientNips.Value));
            }
            set
            {
                _recipientNips = new InputPropertyInfo() {
                        Name = "RecipientNips",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// GrossValue, NetValue and VatValue each take a separate decimal range. Setting one does
        /// not set the others.
        /// </summary>
        [Description("Zakres kwoty brutto faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> GrossValue
        {
            get
            {
                return ((QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)(_grossValue.Value));
            }
            set
            {
                // Stores "GrossValue". A null range can still be assigned, and it counts as set.
                _grossValue = new InputPropertyInfo() {
                        Name = "GrossValue",
                        Value = value,
                    };
            }
        }
        
        [Description("Zakres kwoty netto faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> NetValue
        {
            get
            {
                return ((QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)(_netValue.Value));
            }
            set
            {
                _netValue = new InputPropertyInfo() {
                        Name = "NetValue",
                        Value = value,
                    };
            }
        }
        
        [Description("Zakres kwoty podatku vat faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> VatValue
        {
            get
            {
                return ((QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)(_vatValue.Value));
            }
            set
            {
                _vatValue = new InputPropertyInfo() {
                        Name = "VatValue",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// DateOfIssue and KsefDate share DateRangeSchemaModelInput but are kept as separate
        /// fields, so each range is set and yielded on its own.
        /// </summary>
        [Description("Zakres dat wystawienia faktur")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateRangeSchemaModelInput>))]
        public QueryBuilderParameter<DateRangeSchemaModelInput> DateOfIssue
        {
            get
            {
                return ((QueryBuilderParameter<DateRangeSchemaModelInput>)(_dateOfIssue.Value));
            }
            set
            {
                _dateOfIssue = new InputPropertyInfo() {
                        Name = "DateOfIssue",
                        Value = value,
                    };
            }
        }
        
        [Description("Zakres dat faktur wysłanych do KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<DateRangeSchemaModelInput>))]
        public QueryBuilderParameter<DateRangeSchemaModelInput> KsefDate
        {
            get
            {
                return ((QueryBuilderParameter<DateRangeSchemaModelInput>)(_ksefDate.Value));
            }
            set
            {
                _ksefDate = new InputPropertyInfo() {
                        Name = "KsefDate",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Holds the numbers that KSeF assigned to invoices, as strings, separate from the invoice
        /// numbers held by Numbers.
        /// </summary>
        [Description("Filtrowanie po liście numerów nadanych fakturom w KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> KsefNumbers
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_ksefNumbers.Value));
            }
            set
            {
                _ksefNumbers = new InputPropertyInfo() {
                        Name = "KsefNumbers",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// The C# property is KSeFStatuses and the stored name is "KSeFStatuses", with that
        /// capitalisation. The backing field spells it _kSeFStatuses.
        /// </summary>
        [Description("Filtrowanie po statusach faktur w KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<KSeFStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<KSeFStatus>> KSeFStatuses
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<KSeFStatus>>)(_kSeFStatuses.Value));
            }
            set
            {
                _kSeFStatuses = new InputPropertyInfo() {
                        Name = "KSeFStatuses",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Per its Description, ReadyForPosting keeps invoices with the status "Do dekretacji".
        /// ToAccept, next, keeps invoices whose postings are "Do akceptacji".
        /// </summary>
        [Description("Tylko faktury w statusie \"Do dekretacji\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ReadyForPosting
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_readyForPosting.Value));
            }
            set
            {
                _readyForPosting = new InputPropertyInfo() {
                        Name = "ReadyForPosting",
                        Value = value,
                    };
            }
        }
        
        [Description("Tylko faktury z dekretami w statusie \"Do akceptacji\"")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ToAccept
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_toAccept.Value));
            }
            set
            {
                _toAccept = new InputPropertyInfo() {
                        Name = "ToAccept",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// A collection of InvoicePostingStatus values. It is stored independently of the two
        /// posting flags above.
        /// </summary>
        [Description("Filtrowanie po statusach dekretacji")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoicePostingStatus>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoicePostingStatus>> InvoicePostingStatuses
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<InvoicePostingStatus>>)(_invoicePostingStatuses.Value));
            }
            set
            {
                _invoicePostingStatuses = new InputPropertyInfo() {
                        Name = "InvoicePostingStatuses",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po numerach ewidencyjnych")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RegistrationNumbers
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_registrationNumbers.Value));
            }
            set
            {
                _registrationNumbers = new InputPropertyInfo() {
                        Name = "RegistrationNumbers",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// The elements are nullable Guids, so the collection may hold null entries next to real
        /// ids. Nothing here removes or checks them.
        /// </summary>
        [Description("Filtrowanie po liście id faktur w Lorvomex KSeF")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> InvoiceIds
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)(_invoiceIds.Value));
            }
            set
            {
                _invoiceIds = new InputPropertyInfo() {
                        Name = "InvoiceIds",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Currencies are plain strings. No currency-code validation happens in this class.
        /// </summary>
        [Description("Filtrowanie po liście walut")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Currencies
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_currencies.Value));
            }
            set
            {
                _currencies = new InputPropertyInfo() {
                        Name = "Currencies",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Per the Descriptions, SelfInvoicing matches self-invoicing apart from the Approved
        /// status, and OnlySelfInvoicingExternal matches purchase invoices with self-invoicing only
        /// when Approved. They are separate flags and can be set together.
        /// </summary>
        [Description("Filtrowanie faktur tylko z wartością Samofakturowanie oprócz statusu Approved")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> SelfInvoicing
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_selfInvoicing.Value));
            }
            set
            {
                _selfInvoicing = new InputPropertyInfo() {
                        Name = "SelfInvoicing",
                        Value = value,
                    };
            }
        }
        
        [Description("Faktury posiadające udostępnieniony załącznik")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> IsShared
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_isShared.Value));
            }
            set
            {
                _isShared = new InputPropertyInfo() {
                        Name = "IsShared",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Tag filter by id, with the same nullable-Guid collection type as InvoiceIds and its own
        /// converter attribute.
        /// </summary>
        [Description("Filtorwanie po liście id tagów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> Tags
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)(_tags.Value));
            }
            set
            {
                _tags = new InputPropertyInfo() {
                        Name = "Tags",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie faktur zakupowych po wartości Samofakturowanie tylko ze statusem Approved")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> OnlySelfInvoicingExternal
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_onlySelfInvoicingExternal.Value));
            }
            set
            {
                _onlySelfInvoicingExternal = new InputPropertyInfo() {
                        Name = "OnlySelfInvoicingExternal",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po typach dostawców z ustawień kontrahentów")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<SupplierType>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<SupplierType>> SupplierTypes
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<SupplierType>>)(_supplierTypes.Value));
            }
            set
            {
                _supplierTypes = new InputPropertyInfo() {
                        Name = "SupplierTypes",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Per the Description, the InvoiceMode values cover None, Online and Offline. An assigned
        /// collection is yielded whatever it contains.
        /// </summary>
        [Description("Filtrowanie po trybie fakturowania (None/Online/Offline)")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoiceMode>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceMode>> Modes
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceMode>>)(_modes.Value));
            }
            set
            {
                _modes = new InputPropertyInfo() {
                        Name = "Modes",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// ThirdSubject is a plain flag. ThirdSubjectRoles below narrows by role, and each of the
        /// two is sent only if it was assigned itself.
        /// </summary>
        [Description("Filtrowanie po podmiocie trzecim")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> ThirdSubject
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_thirdSubject.Value));
            }
            set
            {
                _thirdSubject = new InputPropertyInfo() {
                        Name = "ThirdSubject",
                        Value = value,
                    };
            }
        }
        
        [Description("Filtrowanie po roli podmiotu trzeciego")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>> ThirdSubjectRoles
        {
            get
            {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>>)(_thirdSubjectRoles.Value));
            }
            set
            {
                // Last setter in the class. Its name "ThirdSubjectRoles" is also the last entry
                // GetPropertyValues can yield.
                _thirdSubjectRoles = new InputPropertyInfo() {
                        Name = "ThirdSubjectRoles",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Yields entries in the order the fields are declared, from Foreign through
        /// ThirdSubjectRoles, skipping the unset ones. Example: assigning Tags and Own yields Own
        /// first, then Tags, whatever order they were assigned in. A fresh instance yields nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // Each block tests the backing field's Name, so a property set to null is still
            // yielded.
            if ((_foreign.Name != null))
            {
                yield return _foreign;
            }
            if ((_downloaded.Name != null))
            {
                yield return _downloaded;
            }
            if ((_toDownload.Name != null))
            {
                yield return _toDownload;
            }
            if ((_own.Name != null))
            {
                yield return _own;
            }
            if ((_sent.Name != null))
            {
                yield return _sent;
            }
            if ((_toSend.Name != null))
            {
                yield return _toSend;
            }
            if ((_numbers.Name != null))
            {
                yield return _numbers;
            }
            if ((_downloadedBy.Name != null))
            {
                yield return _downloadedBy;
            }
            if ((_documentTypes.Name != null))
            {
                yield return _documentTypes;
            }
            if ((_issuerNames.Name != null))
            {
                yield return _issuerNames;
            }
            if ((_issuerNips.Name != null))
            {
                yield return _issuerNips;
            }
            if ((_recipientNames.Name != null))
            {
                yield return _recipientNames;
            }
            if ((_recipientNips.Name != null))
            {
                yield return _recipientNips;
            }
            // The three amount ranges come out in a fixed order, gross, net, then VAT, when
            // present.
            if ((_grossValue.Name != null))
            {
                yield return _grossValue;
            }
            if ((_netValue.Name != null))
            {
                yield return _netValue;
            }
            if ((_vatValue.Name != null))
            {
                yield return _vatValue;
            }
            if ((_dateOfIssue.Name != null))
            {
                yield return _dateOfIssue;
            }
            if ((_ksefDate.Name != null))
            {
                yield return _ksefDate;
            }
            if ((_ksefNumbers.Name != null))
            {
                yield return _ksefNumbers;
            }
            if ((_kSeFStatuses.Name != null))
            {
                yield return _kSeFStatuses;
            }
            if ((_readyForPosting.Name != null))
            {
                yield return _readyForPosting;
            }
            if ((_toAccept.Name != null))
            {
                yield return _toAccept;
            }
            if ((_invoicePostingStatuses.Name != null))
            {
                yield return _invoicePostingStatuses;
            }
            if ((_registrationNumbers.Name != null))
            {
                yield return _registrationNumbers;
            }
            if ((_invoiceIds.Name != null))
            {
                yield return _invoiceIds;
            }
            if ((_currencies.Name != null))
            {
                yield return _currencies;
            }
            if ((_selfInvoicing.Name != null))
            {
                yield return _selfInvoicing;
            }
            if ((_isShared.Name != null))
            {
                yield return _isShared;
            }
            // Tags comes after IsShared and before OnlySelfInvoicingExternal. A consumer that
            // depends on position sees this fixed order.
            if ((_tags.Name != null))
            {
                yield return _tags;
            }
            if ((_onlySelfInvoicingExternal.Name != null))
            {
                yield return _onlySelfInvoicingExternal;
            }
            if ((_supplierTypes.Name != null))
            {
                yield return _supplierTypes;
            }
            if ((_modes.Name != null))
            {
                yield return _modes;
            }
            if ((_thirdSubject.Name != null))
            {
                yield return _thirdSubject;
            }
            // Final check. A field added to the class must get its own check here, or it is never
            // yielded.
            if ((_thirdSubjectRoles.Name != null))
            {
                yield return _thirdSubjectRoles;
            }
        }
    }
    
    /// <summary>
    /// Participant filter with the same two nullable-bool flags as the issuer filter, Foreign and
    /// Own. It keeps the same set-marks-present rule and has no Description attributes.
    /// </summary>
    public class ParticipantFiltersFieldsInput : IGraphQlInputObject
    {
        
        /// <summary>
        /// Stays at its default, and is left out of GetPropertyValues, until Foreign is assigned.
        /// </summary>
        private InputPropertyInfo _foreign;
        
        private InputPropertyInfo _own;
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Foreign
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_foreign.Value));
            }
            set
            {
                // Stores "Foreign". An assigned null wrapper is recorded the same way as a real
                // value.
                _foreign = new InputPropertyInfo() {
                        Name = "Foreign",
                        Value = value,
                    };
            }
        }
        
        [JsonConverter(typeof(QueryBuilderParameterConverter<bool?>))]
        public QueryBuilderParameter<bool?> Own
        {
            get
            {
                return ((QueryBuilderParameter<bool?>)(_own.Value));
            }
            set
            {
                _own = new InputPropertyInfo() {
                        Name = "Own",
                        Value = value,
                    };
            }
        }
        
        /// <summary>
        /// Yields Foreign, then Own, and only those that were assigned. It is evaluated lazily on
        /// each enumeration.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if ((_foreign.Name != null))
            {
                yield return _foreign;
            }
            if ((_own.Name != null))
            {
                yield return _own;
            }
        }
    }
}
