/*
 * Input objects for a GraphQL client that collect optional filter or sort arguments and report
 * back only the ones a caller has assigned. Each public property wraps its value in a
 * QueryBuilderParameter. On set, the property stores that value in a private InputPropertyInfo
 * slot together with a fixed field-name string, and the getter reads the same slot back. The
 * explicit IGraphQlInputObject.GetPropertyValues implementation walks these slots in declaration
 * order and yields each one whose Name is non-null. The slots are the only state, so a caller sets
 * properties first and enumerates afterwards.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class ExtendedFiltersFieldsInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Each backing slot starts at its default, with a null Name, which GetPropertyValues reads
        /// as "not assigned". Every slot below follows the same pattern: only the matching setter
        /// writes it, and it always writes a non-null Name literal.
        /// </summary>
        private InputPropertyInfo _createdAfterInvoiceId;
        /// <summary>
        /// Filtrowanie od daty utworzenia id faktury
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        [System.ComponentModel.Description("Filtrowanie od daty utworzenia id faktury")]
        public QueryBuilderParameter<System.Nullable<System.Guid>> CreatedAfterInvoiceId
        {
            // Returns the Value stored by the setter, cast back to the property type. The setter
            // is the only writer and takes this exact type, so the cast matches whatever was
            // stored. Before any assignment the getter reads the Value of the default slot.
            get => (QueryBuilderParameter<System.Nullable<System.Guid>>)_createdAfterInvoiceId.Value;
            // Assigning replaces the whole slot, so setting the property twice keeps only the last
            // value and still produces a single entry. Assigning null also counts: Name becomes
            // "CreatedAfterInvoiceId" with a null Value, and GetPropertyValues reports it. This
            // lets a caller send an explicit null instead of omitting the argument.
            set => _createdAfterInvoiceId = new InputPropertyInfo { Name = "CreatedAfterInvoiceId", Value = value };
        }
        
        /// <summary>
        /// Holds a nullable DateTime that the class passes on untouched, with no time zone
        /// conversion or rounding. How its Kind or offset is written out during Json.NET
        /// serialization is left to the QueryBuilderParameterConverter named on the property.
        /// </summary>
        private InputPropertyInfo _createdAfter;
        /// <summary>
        /// Filtrowanie od daty utworzenia faktury
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        [System.ComponentModel.Description("Filtrowanie od daty utworzenia faktury")]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> CreatedAfter
        {
            get => (QueryBuilderParameter<System.Nullable<System.DateTime>>)_createdAfter.Value;
            // The string literal, not the C# property name, is what ends up in
            // InputPropertyInfo.Name. Renaming the property leaves the reported name as
            // "CreatedAfter" unless this literal is changed too.
            set => _createdAfter = new InputPropertyInfo { Name = "CreatedAfter", Value = value };
        }
        
        private InputPropertyInfo _modifiedAfter;
        /// <summary>
        /// Filtrowanie od daty modyfikacji faktury
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        [System.ComponentModel.Description("Filtrowanie od daty modyfikacji faktury")]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> ModifiedAfter
        {
            get => (QueryBuilderParameter<System.Nullable<System.DateTime>>)_modifiedAfter.Value;
            set => _modifiedAfter = new InputPropertyInfo { Name = "ModifiedAfter", Value = value };
        }
        
        /// <summary>
        /// Foreign and Own are independent nullable flags. A value of false is stored and reported
        /// just like true, so assigning false is not the same as leaving the property unassigned.
        /// </summary>
        private InputPropertyInfo _foreign;
        /// <summary>
        /// Tylko faktury zakupowe
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury zakupowe")]
        public QueryBuilderParameter<System.Nullable<bool>> Foreign
        {
            // A read after assignment returns the same QueryBuilderParameter instance that was
            // assigned, not an unwrapped bool, because the slot holds the parameter object as
            // given.
            get => (QueryBuilderParameter<System.Nullable<bool>>)_foreign.Value;
            set => _foreign = new InputPropertyInfo { Name = "Foreign", Value = value };
        }
        
        private InputPropertyInfo _downloaded;
        /// <summary>
        /// Tylko faktury, które mają status "Pobrane z KSeF"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury, które mają status \"Pobrane z KSeF\"")]
        public QueryBuilderParameter<System.Nullable<bool>> Downloaded
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_downloaded.Value;
            set => _downloaded = new InputPropertyInfo { Name = "Downloaded", Value = value };
        }
        
        private InputPropertyInfo _toDownload;
        /// <summary>
        /// Tylko faktury, które mają status "Do pobrania z KSeF"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury, które mają status \"Do pobrania z KSeF\"")]
        public QueryBuilderParameter<System.Nullable<bool>> ToDownload
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_toDownload.Value;
            set => _toDownload = new InputPropertyInfo { Name = "ToDownload", Value = value };
        }
        
        private InputPropertyInfo _own;
        /// <summary>
        /// Tylko faktury sprzedażowe
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury sprzedażowe")]
        public QueryBuilderParameter<System.Nullable<bool>> Own
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_own.Value;
            // Own uses the same replace-on-set rule as every other property here. For example,
            // setting Own = true and then Own = false leaves one slot holding the false parameter,
            // and one entry is reported.
            set => _own = new InputPropertyInfo { Name = "Own", Value = value };
        }
        
        private InputPropertyInfo _sent;
        /// <summary>
        /// Tylko faktury, które mają status "Wysłane do KSeF"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury, które mają status \"Wysłane do KSeF\"")]
        public QueryBuilderParameter<System.Nullable<bool>> Sent
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_sent.Value;
            set => _sent = new InputPropertyInfo { Name = "Sent", Value = value };
        }
        
        private InputPropertyInfo _toSend;
        /// <summary>
        /// Tylko faktury, które mają status "Do wysłania do KSeF"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury, które mają status \"Do wysłania do KSeF\"")]
        public QueryBuilderParameter<System.Nullable<bool>> ToSend
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_toSend.Value;
            set => _toSend = new InputPropertyInfo { Name = "ToSend", Value = value };
        }
        
        /// <summary>
        /// ReadyForPosting and ToAccept are single flags about posting state, while
        /// InvoicePostingStatuses further down filters by an explicit list of statuses. Both kinds
        /// can be set at once and are reported side by side.
        /// </summary>
        private InputPropertyInfo _readyForPosting;
        /// <summary>
        /// Tylko faktury w statusie "Do dekretacji"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury w statusie \"Do dekretacji\"")]
        public QueryBuilderParameter<System.Nullable<bool>> ReadyForPosting
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_readyForPosting.Value;
            set => _readyForPosting = new InputPropertyInfo { Name = "ReadyForPosting", Value = value };
        }
        
        private InputPropertyInfo _toAccept;
        /// <summary>
        /// Tylko faktury z dekretami w statusie "Do akceptacji"
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Tylko faktury z dekretami w statusie \"Do akceptacji\"")]
        public QueryBuilderParameter<System.Nullable<bool>> ToAccept
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_toAccept.Value;
            set => _toAccept = new InputPropertyInfo { Name = "ToAccept", Value = value };
        }
        
        /// <summary>
        /// List-valued filters keep the parameter object the caller assigned; the class does not
        /// copy or sort the collection inside it. An empty collection is still reported, because
        /// only Name is tested, never the number of items.
        /// </summary>
        private InputPropertyInfo _numbers;
        /// <summary>
        /// Filtrowanie po numerach faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po numerach faktur")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Numbers
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_numbers.Value;
            set => _numbers = new InputPropertyInfo { Name = "Numbers", Value = value };
        }
        
        /// <summary>
        /// DownloadedBy, DocumentTypes and the other enum lists below hold values of their schema
        /// enum types. Duplicates are not removed here, so a list containing the same value twice
        /// is passed on with both items.
        /// </summary>
        private InputPropertyInfo _downloadedBy;
        /// <summary>
        /// Filtrowanie po systemach, które pobrały fakturę
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<LorvomexSystem>>))]
        [System.ComponentModel.Description("Filtrowanie po systemach, które pobrały fakturę")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<LorvomexSystem>> DownloadedBy
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<LorvomexSystem>>)_downloadedBy.Value;
            set => _downloadedBy = new InputPropertyInfo { Name = "DownloadedBy", Value = value };
        }
        
        private InputPropertyInfo _documentTypes;
        /// <summary>
        /// Filtrowanie po rodzajach faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<RodzajFaktury>>))]
        [System.ComponentModel.Description("Filtrowanie po rodzajach faktur")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<RodzajFaktury>> DocumentTypes
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<RodzajFaktury>>)_documentTypes.Value;
            // The getter hands back the stored parameter, so a caller that changes the collection
            // inside it after assignment changes what a later enumeration reports.
            set => _documentTypes = new InputPropertyInfo { Name = "DocumentTypes", Value = value };
        }
        
        private InputPropertyInfo _issuerNames;
        /// <summary>
        /// Filtrowanie po nazwach sprzedawców
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po nazwach sprzedawców")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> IssuerNames
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_issuerNames.Value;
            set => _issuerNames = new InputPropertyInfo { Name = "IssuerNames", Value = value };
        }
        
        /// <summary>
        /// Tax id lists are plain strings with no format or checksum test here. Values containing
        /// spaces or dashes are passed on exactly as given.
        /// </summary>
        private InputPropertyInfo _issuerNips;
        /// <summary>
        /// Filtrowanie po numerach NIP sprzedawców
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po numerach NIP sprzedawców")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> IssuerNips
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_issuerNips.Value;
            set => _issuerNips = new InputPropertyInfo { Name = "IssuerNips", Value = value };
        }
        
        private InputPropertyInfo _recipientNames;
        /// <summary>
        /// Filtrowanie po nazwach odbiorców
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po nazwach odbiorców")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RecipientNames
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_recipientNames.Value;
            set => _recipientNames = new InputPropertyInfo { Name = "RecipientNames", Value = value };
        }
        
        private InputPropertyInfo _recipientNips;
        /// <summary>
        /// Filtrowanie po numerach NIP odbiorców
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po numerach NIP odbiorców")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RecipientNips
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_recipientNips.Value;
            set => _recipientNips = new InputPropertyInfo { Name = "RecipientNips", Value = value };
        }
        
        /// <summary>
        /// GrossValue, NetValue and VatValue each take a whole range object. The range's own fields
        /// and any bound checks belong to NumberRangeSchemaModelOfDecimalInput, not to this class.
        /// </summary>
        private InputPropertyInfo _grossValue;
        /// <summary>
        /// Zakres kwoty brutto faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        [System.ComponentModel.Description("Zakres kwoty brutto faktur")]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> GrossValue
        {
            get => (QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)_grossValue.Value;
            set => _grossValue = new InputPropertyInfo { Name = "GrossValue", Value = value };
        }
        
        private InputPropertyInfo _netValue;
        /// <summary>
        /// Zakres kwoty netto faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        [System.ComponentModel.Description("Zakres kwoty netto faktur")]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> NetValue
        {
            get => (QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)_netValue.Value;
            set => _netValue = new InputPropertyInfo { Name = "NetValue", Value = value };
        }
        
        private InputPropertyInfo _vatValue;
        /// <summary>
        /// Zakres kwoty podatku vat faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<NumberRangeSchemaModelOfDecimalInput>))]
        [System.ComponentModel.Description("Zakres kwoty podatku vat faktur")]
        public QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput> VatValue
        {
            get => (QueryBuilderParameter<NumberRangeSchemaModelOfDecimalInput>)_vatValue.Value;
            set => _vatValue = new InputPropertyInfo { Name = "VatValue", Value = value };
        }
        
        /// <summary>
        /// DateOfIssue and KsefDate take a date range object. CreatedAfter and ModifiedAfter above,
        /// by contrast, each take a single lower point.
        /// </summary>
        private InputPropertyInfo _dateOfIssue;
        /// <summary>
        /// Zakres dat wystawienia faktur
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateRangeSchemaModelInput>))]
        [System.ComponentModel.Description("Zakres dat wystawienia faktur")]
        public QueryBuilderParameter<DateRangeSchemaModelInput> DateOfIssue
        {
            get => (QueryBuilderParameter<DateRangeSchemaModelInput>)_dateOfIssue.Value;
            set => _dateOfIssue = new InputPropertyInfo { Name = "DateOfIssue", Value = value };
        }
        
        private InputPropertyInfo _ksefDate;
        /// <summary>
        /// Zakres dat faktur wysłanych do KSeF
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<DateRangeSchemaModelInput>))]
        [System.ComponentModel.Description("Zakres dat faktur wysłanych do KSeF")]
        public QueryBuilderParameter<DateRangeSchemaModelInput> KsefDate
        {
            get => (QueryBuilderParameter<DateRangeSchemaModelInput>)_ksefDate.Value;
            set => _ksefDate = new InputPropertyInfo { Name = "KsefDate", Value = value };
        }
        
        private InputPropertyInfo _ksefNumbers;
        /// <summary>
        /// Filtrowanie po liście numerów nadanych fakturom w KSeF
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po liście numerów nadanych fakturom w KSeF")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> KsefNumbers
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_ksefNumbers.Value;
            set => _ksefNumbers = new InputPropertyInfo { Name = "KsefNumbers", Value = value };
        }
        
        private InputPropertyInfo _kSeFStatuses;
        /// <summary>
        /// Filtrowanie po statusach faktur w KSeF
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<KSeFStatus>>))]
        [System.ComponentModel.Description("Filtrowanie po statusach faktur w KSeF")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<KSeFStatus>> KSeFStatuses
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<KSeFStatus>>)_kSeFStatuses.Value;
            // The reported name keeps this exact casing, "KSeFStatuses", which differs from the
            // "Ksef" casing used by KsefDate and KsefNumbers. The literals are reported as
            // written.
            set => _kSeFStatuses = new InputPropertyInfo { Name = "KSeFStatuses", Value = value };
        }
        
        private InputPropertyInfo _invoicePostingStatuses;
        /// <summary>
        /// Filtrowanie po statusach dekretacji
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoicePostingStatus>>))]
        [System.ComponentModel.Description("Filtrowanie po statusach dekretacji")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoicePostingStatus>> InvoicePostingStatuses
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<InvoicePostingStatus>>)_invoicePostingStatuses.Value;
            set => _invoicePostingStatuses = new InputPropertyInfo { Name = "InvoicePostingStatuses", Value = value };
        }
        
        private InputPropertyInfo _registrationNumbers;
        /// <summary>
        /// Filtrowanie po numerach ewidencyjnych
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po numerach ewidencyjnych")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> RegistrationNumbers
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_registrationNumbers.Value;
            set => _registrationNumbers = new InputPropertyInfo { Name = "RegistrationNumbers", Value = value };
        }
        
        /// <summary>
        /// InvoiceIds and Tags accept collections of nullable Guid, so a null element can be placed
        /// in the list. This class passes such elements on unchanged.
        /// </summary>
        private InputPropertyInfo _invoiceIds;
        /// <summary>
        /// Filtrowanie po liście id faktur w Lorvomex KSeF
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        [System.ComponentModel.Description("Filtrowanie po liście id faktur w Lorvomex KSeF")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> InvoiceIds
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)_invoiceIds.Value;
            set => _invoiceIds = new InputPropertyInfo { Name = "InvoiceIds", Value = value };
        }
        
        /// <summary>
        /// Currencies are free strings as well, so "PLN" and "pln" are distinct items as far as
        /// this class is concerned.
        /// </summary>
        private InputPropertyInfo _currencies;
        /// <summary>
        /// Filtrowanie po liście walut
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Filtrowanie po liście walut")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Currencies
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_currencies.Value;
            set => _currencies = new InputPropertyInfo { Name = "Currencies", Value = value };
        }
        
        /// <summary>
        /// SelfInvoicing and OnlySelfInvoicingExternal are independent slots. Nothing here makes
        /// them exclusive, and setting both yields two entries.
        /// </summary>
        private InputPropertyInfo _selfInvoicing;
        /// <summary>
        /// Filtrowanie faktur tylko z wartością Samofakturowanie oprócz statusu Approved
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Filtrowanie faktur tylko z wartością Samofakturowanie oprócz statusu Approved")]
        public QueryBuilderParameter<System.Nullable<bool>> SelfInvoicing
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_selfInvoicing.Value;
            set => _selfInvoicing = new InputPropertyInfo { Name = "SelfInvoicing", Value = value };
        }
        
        private InputPropertyInfo _isShared;
        /// <summary>
        /// Faktury posiadające udostępniony załącznik
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Faktury posiadające udostępnieniony załącznik")]
        public QueryBuilderParameter<System.Nullable<bool>> IsShared
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_isShared.Value;
            // Reading IsShared returns the assigned QueryBuilderParameter object, not a bool.
            // Before any assignment it returns the Value of the default slot.
            set => _isShared = new InputPropertyInfo { Name = "IsShared", Value = value };
        }
        
        private InputPropertyInfo _tags;
        /// <summary>
        /// Filtorwanie po liście id tagów
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        [System.ComponentModel.Description("Filtorwanie po liście id tagów")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> Tags
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)_tags.Value;
            set => _tags = new InputPropertyInfo { Name = "Tags", Value = value };
        }
        
        private InputPropertyInfo _onlySelfInvoicingExternal;
        /// <summary>
        /// Filtrowanie faktur zakupowych po wartości Samofakturowanie tylko ze statusem Approved
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Filtrowanie faktur zakupowych po wartości Samofakturowanie tylko ze statusem Approved")]
        public QueryBuilderParameter<System.Nullable<bool>> OnlySelfInvoicingExternal
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_onlySelfInvoicingExternal.Value;
            set => _onlySelfInvoicingExternal = new InputPropertyInfo { Name = "OnlySelfInvoicingExternal", Value = value };
        }
        
        private InputPropertyInfo _supplierTypes;
        /// <summary>
        /// Filtrowanie po typach dostawców z ustawień kontrahentów
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<SupplierType>>))]
        [System.ComponentModel.Description("Filtrowanie po typach dostawców z ustawień kontrahentów")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<SupplierType>> SupplierTypes
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<SupplierType>>)_supplierTypes.Value;
            set => _supplierTypes = new InputPropertyInfo { Name = "SupplierTypes", Value = value };
        }
        
        /// <summary>
        /// Once the property has been assigned, an empty collection and a null collection are both
        /// reported; the two cases differ only in Value. This holds for every list here, Modes
        /// included.
        /// </summary>
        private InputPropertyInfo _modes;
        /// <summary>
        /// Filtrowanie po trybie fakturowania (None/Online/Offline)
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoiceMode>>))]
        [System.ComponentModel.Description("Filtrowanie po trybie fakturowania (None/Online/Offline)")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceMode>> Modes
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceMode>>)_modes.Value;
            set => _modes = new InputPropertyInfo { Name = "Modes", Value = value };
        }
        
        private InputPropertyInfo _thirdSubject;
        /// <summary>
        /// Filtrowanie po podmiocie trzecim
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        [System.ComponentModel.Description("Filtrowanie po podmiocie trzecim")]
        public QueryBuilderParameter<System.Nullable<bool>> ThirdSubject
        {
            get => (QueryBuilderParameter<System.Nullable<bool>>)_thirdSubject.Value;
            set => _thirdSubject = new InputPropertyInfo { Name = "ThirdSubject", Value = value };
        }
        
        private InputPropertyInfo _thirdSubjectRoles;
        /// <summary>
        /// Filtrowanie po roli podmiotu trzeciego
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>>))]
        [System.ComponentModel.Description("Filtrowanie po roli podmiotu trzeciego")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>> ThirdSubjectRoles
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<ThirdSubjectRolesEnum>>)_thirdSubjectRoles.Value;
            // ThirdSubject and ThirdSubjectRoles are separate slots. Setting the roles without the
            // ThirdSubject flag is allowed and yields only the roles entry.
            set => _thirdSubjectRoles = new InputPropertyInfo { Name = "ThirdSubjectRoles", Value = value };
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IGraphQlInputObject reference. It is an iterator, which means nothing is read at the
        /// call itself. Each slot is checked only when enumeration reaches it, so properties set
        /// between the call and the loop are included, and each new enumeration reads the slots
        /// afresh. Example: with only Own and CreatedAfter set, in that order, enumeration yields
        /// CreatedAfter first and Own second, following declaration order rather than assignment
        /// order.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The Name test is the only marker of assignment. Value is never checked, so an
            // explicit null still passes.
            if (_createdAfterInvoiceId.Name != null)
                yield return _createdAfterInvoiceId;

            if (_createdAfter.Name != null)
                yield return _createdAfter;

            if (_modifiedAfter.Name != null)
                yield return _modifiedAfter;

            if (_foreign.Name != null)
                yield return _foreign;

            if (_downloaded.Name != null)
                yield return _downloaded;

            if (_toDownload.Name != null)
                yield return _toDownload;

            if (_own.Name != null)
                yield return _own;

            if (_sent.Name != null)
                yield return _sent;

            if (_toSend.Name != null)
                yield return _toSend;

            if (_readyForPosting.Name != null)
                yield return _readyForPosting;

            if (_toAccept.Name != null)
                yield return _toAccept;

            // Collections are yielded as one entry each; their items are not expanded or counted
            // here.
            if (_numbers.Name != null)
                yield return _numbers;

            if (_downloadedBy.Name != null)
                yield return _downloadedBy;

            if (_documentTypes.Name != null)
                yield return _documentTypes;

            if (_issuerNames.Name != null)
                yield return _issuerNames;

            if (_issuerNips.Name != null)
                yield return _issuerNips;

            if (_recipientNames.Name != null)
                yield return _recipientNames;

            if (_recipientNips.Name != null)
                yield return _recipientNips;

            // Range objects are yielded as single entries, with their inner fields left inside the
            // object.
            if (_grossValue.Name != null)
                yield return _grossValue;

            if (_netValue.Name != null)
                yield return _netValue;

            if (_vatValue.Name != null)
                yield return _vatValue;

            if (_dateOfIssue.Name != null)
                yield return _dateOfIssue;

            if (_ksefDate.Name != null)
                yield return _ksefDate;

            if (_ksefNumbers.Name != null)
                yield return _ksefNumbers;

            if (_kSeFStatuses.Name != null)
                yield return _kSeFStatuses;

            if (_invoicePostingStatuses.Name != null)
                yield return _invoicePostingStatuses;

            if (_registrationNumbers.Name != null)
                yield return _registrationNumbers;

            if (_invoiceIds.Name != null)
                yield return _invoiceIds;

            if (_currencies.Name != null)
                yield return _currencies;

            if (_selfInvoicing.Name != null)
                yield return _selfInvoicing;

            if (_isShared.Name != null)
                yield return _isShared;

            if (_tags.Name != null)
                yield return _tags;

            if (_onlySelfInvoicingExternal.Name != null)
                yield return _onlySelfInvoicingExternal;

            if (_supplierTypes.Name != null)
                yield return _supplierTypes;

            if (_modes.Name != null)
                yield return _modes;

            if (_thirdSubject.Name != null)
                yield return _thirdSubject;

            // This is the last check. When no property has been set, the sequence ends with no
            // entries, giving an empty enumeration rather than null.
            if (_thirdSubjectRoles.Name != null)
                yield return _thirdSubjectRoles;
        }
    }
    /// <summary>
    /// Obiekt filtra
    /// </summary>
    [System.ComponentModel.Description("Obiekt filtra")]
    public class ContractorFiltersFieldsInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// Contractor filter with three optional criteria, reported by the same assigned-only rule
        /// as the invoice filter. Identifier holds a list of plain strings that are passed on
        /// without any format check.
        /// </summary>
        private InputPropertyInfo _identifier;
        /// <summary>
        /// Lista numerów NIP
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        [System.ComponentModel.Description("Lista numerów NIP")]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> Identifier
        {
            get => (QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)_identifier.Value;
            set => _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
        }
        
        /// <summary>
        /// The invoice filter's SupplierTypes list uses the SupplierType enum, but this property
        /// takes a single nullable int. No mapping between the two happens in this class, so a
        /// caller supplying a number has to pick one the receiver understands.
        /// </summary>
        private InputPropertyInfo _supplierType;
        /// <summary>
        /// Typ kontrahenta
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        [System.ComponentModel.Description("Typ kontrahenta")]
        public QueryBuilderParameter<System.Nullable<int>> SupplierType
        {
            get => (QueryBuilderParameter<System.Nullable<int>>)_supplierType.Value;
            set => _supplierType = new InputPropertyInfo { Name = "SupplierType", Value = value };
        }
        
        /// <summary>
        /// A single nullable Guid. Setting it to null still reports InvoiceId, with a null Value.
        /// </summary>
        private InputPropertyInfo _invoiceId;
        /// <summary>
        /// Kontekst faktury
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        [System.ComponentModel.Description("Kontekst faktury")]
        public QueryBuilderParameter<System.Nullable<System.Guid>> InvoiceId
        {
            get => (QueryBuilderParameter<System.Nullable<System.Guid>>)_invoiceId.Value;
            set => _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value };
        }

        /// <summary>
        /// Yields at most three entries, in the order Identifier, SupplierType, InvoiceId. For
        /// example, with only InvoiceId set, the sequence has exactly one entry; with none set, it
        /// is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_identifier.Name != null)
                yield return _identifier;

            if (_supplierType.Name != null)
                yield return _supplierType;

            if (_invoiceId.Name != null)
                yield return _invoiceId;
        }
    }
    /// <summary>
    /// Kolejność wyświetlania
    /// </summary>
    [System.ComponentModel.Description("Kolejność wyświetlania")]
    public class ItemsOrderInput : global::Lorvomex.GraphQL.ClientApi.IGraphQlInputObject
    {
        /// <summary>
        /// A sort instruction made of a field name and a direction. FieldName is a free string that
        /// is not checked against any list of fields here, so a misspelled name is passed on as is.
        /// </summary>
        private InputPropertyInfo _fieldName;
        /// <summary>
        /// Nazwa pola
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        [System.ComponentModel.Description("Nazwa pola")]
        public QueryBuilderParameter<string> FieldName
        {
            get => (QueryBuilderParameter<string>)_fieldName.Value;
            set => _fieldName = new InputPropertyInfo { Name = "FieldName", Value = value };
        }
        
        /// <summary>
        /// Direction is nullable, so leaving it unassigned omits it, while assigning null reports
        /// it with a null Value. These are two different outcomes of GetPropertyValues.
        /// </summary>
        private InputPropertyInfo _direction;
        /// <summary>
        /// Kolejność
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(QueryBuilderParameterConverter<System.Nullable<OrderDirection>>))]
        [System.ComponentModel.Description("Kolejność")]
        public QueryBuilderParameter<System.Nullable<OrderDirection>> Direction
        {
            get => (QueryBuilderParameter<System.Nullable<OrderDirection>>)_direction.Value;
            set => _direction = new InputPropertyInfo { Name = "Direction", Value = value };
        }

        /// <summary>
        /// Yields FieldName before Direction when both are set. If only Direction is set, the
        /// single entry is Direction, and with neither set the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            if (_fieldName.Name != null)
                yield return _fieldName;

            if (_direction.Name != null)
                yield return _direction;
        }
    }
}
