/*
 * Defines GraphQL input objects that a caller fills in and then hands over as arguments. Each
 * class keeps one InputPropertyInfo field per input field. A property setter stores the wrapped
 * QueryBuilderParameter together with the field's GraphQL name, and the getter casts the stored
 * Value back to its typed parameter. The explicit IGraphQlInputObject.GetPropertyValues
 * implementation then yields only the fields whose setter ran, in declaration order. A field the
 * caller never touched is left out, while a field assigned null is still yielded. Each property
 * also names a QueryBuilderParameterConverter of its own type for Newtonsoft.Json serialization.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System.Collections.Generic;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Filter criteria built from six optional fields. Unlike most classes here it has no XML
    /// summary or Description attribute, so none of its fields carries schema text. A filter the
    /// caller never assigns is not yielded from GetPropertyValues at all, which is different from
    /// assigning it null.
    /// </summary>
    public class CategoryRulesFiltersInput : IGraphQlInputObject {
        
        /// <summary>
        /// Holds the name/value pair last assigned through CategoryNames. The setter is the only
        /// code that gives its Name a value, and GetPropertyValues relies on that to tell set
        /// fields from untouched ones.
        /// </summary>
        private InputPropertyInfo _categoryNames;
        private InputPropertyInfo _positionName;
        private InputPropertyInfo _userIds;
        private InputPropertyInfo _invoiceTypeGroup;
        /// <summary>
        /// Unlike the collection and scalar filters beside it, this one wraps a
        /// DateRangeSchemaModelInput, which is a nested input object.
        /// </summary>
        private InputPropertyInfo _modifiedAt;
        private InputPropertyInfo _isActive;
        
        /// <summary>
        /// Tells Newtonsoft.Json to write this property through QueryBuilderParameterConverter
        /// closed over a string collection, instead of serializing the QueryBuilderParameter
        /// wrapper with the default contract.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> CategoryNames {
            get {
                // Reads back what the setter stored. The setter is the only writer of this field
                // and stores this exact parameter type, so the cast from the untyped Value
                // matches.
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_categoryNames.Value));
            }
            set {
                // Every assignment builds a fresh InputPropertyInfo, so assigning twice keeps only
                // the second value. The name is recorded even when value is null, which marks the
                // field as given and lets an explicit null reach GetPropertyValues.
                _categoryNames = new InputPropertyInfo { Name = "CategoryNames", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<string>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<string>> PositionName {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<string>>)(_positionName.Value));
            }
            set {
                // The recorded name is the literal "PositionName", singular, even though the value
                // is a string collection. Renaming the C# property would not change what
                // GetPropertyValues yields.
                _positionName = new InputPropertyInfo { Name = "PositionName", Value = value };
            }
        }
        
        /// <summary>
        /// The elements are nullable Guids, so the collection may hold null entries. Nothing in
        /// this class filters them out.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>> UserIds {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<System.Nullable<System.Guid>>>)(_userIds.Value));
            }
            set {
                _userIds = new InputPropertyInfo { Name = "UserIds", Value = value };
            }
        }
        
        /// <summary>
        /// A collection of InvoiceTypeGroupEnum values. Any combination, including an empty
        /// collection, is stored as given.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>> InvoiceTypeGroup {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<InvoiceTypeGroupEnum>>)(_invoiceTypeGroup.Value));
            }
            set {
                _invoiceTypeGroup = new InputPropertyInfo { Name = "InvoiceTypeGroup", Value = value };
            }
        }
        
        /// <summary>
        /// The converter is closed over the nested DateRangeSchemaModelInput type, so the date
        /// range is written through the same converter mechanism as the scalar filters.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<DateRangeSchemaModelInput>))]
        public QueryBuilderParameter<DateRangeSchemaModelInput> ModifiedAt {
            get {
                return ((QueryBuilderParameter<DateRangeSchemaModelInput>)(_modifiedAt.Value));
            }
            set {
                _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value };
            }
        }
        
        /// <summary>
        /// This filter has three states: never assigned (omitted from GetPropertyValues), assigned
        /// null (yielded with a null value), or assigned true or false.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> IsActive {
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_isActive.Value));
            }
            set {
                _isActive = new InputPropertyInfo { Name = "IsActive", Value = value };
            }
        }
        
        /// <summary>
        /// An iterator method, so none of its body runs until the result is enumerated. Fields are
        /// read at enumeration time, and a property assigned after the call but before the loop is
        /// still included. The order is fixed by the code, not by the order of assignment. Example:
        /// set IsActive, then CategoryNames; enumeration yields CategoryNames first, then IsActive.
        /// With nothing assigned, the sequence is empty.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // Name is non-null only after the CategoryNames setter has run, because that setter is
            // the sole place that assigns it.
            if ((this._categoryNames.Name != null)) {
                yield return this._categoryNames;
            }
            if ((this._positionName.Name != null)) {
                yield return this._positionName;
            }
            if ((this._userIds.Name != null)) {
                yield return this._userIds;
            }
            if ((this._invoiceTypeGroup.Name != null)) {
                yield return this._invoiceTypeGroup;
            }
            // Yields the nested date-range wrapper as a single entry. Its own fields are not
            // flattened here.
            if ((this._modifiedAt.Name != null)) {
                yield return this._modifiedAt;
            }
            if ((this._isActive.Name != null)) {
                yield return this._isActive;
            }
        }
    }
    
    /// <summary>
    /// Rekord wgrywanej faktury
    /// </summary>
    [Description("Rekord wgrywanej faktury")]
    public class UploadItemInput : IGraphQlInputObject {
        
        /// <summary>
        /// Holds the wrapped file content under the name "FileContent". Its summary describes the
        /// content as base64-encoded XML.
        /// </summary>
        private InputPropertyInfo _fileContent;
        private InputPropertyInfo _fileName;
        
        /// <summary>
        /// Faktura xml zakodowana base64
        /// </summary>
        [Description("Faktura xml zakodowana base64")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FileContent {
            // Casts the stored Value back to a string parameter. This matches because the setter
            // below is the only writer.
            get {
                return ((QueryBuilderParameter<string>)(_fileContent.Value));
            }
            set {
                // The string is stored exactly as given. No base64 check, XML check or size limit
                // is applied in this class.
                _fileContent = new InputPropertyInfo { Name = "FileContent", Value = value };
            }
        }
        
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        [Description("Nazwa pliku")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FileName {
            get {
                return ((QueryBuilderParameter<string>)(_fileName.Value));
            }
            set {
                // Recorded under "FileName". The otherwise identical UploadItemExtInput uses
                // "FileTitle" instead.
                _fileName = new InputPropertyInfo { Name = "FileName", Value = value };
            }
        }
        
        /// <summary>
        /// Yields at most two entries, always with FileContent before FileName. Example: assigning
        /// only FileName yields a single entry named "FileName".
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._fileContent.Name != null)) {
                yield return this._fileContent;
            }
            if ((this._fileName.Name != null)) {
                yield return this._fileName;
            }
        }
    }
    
    /// <summary>
    /// Rekord wgrywanej faktury
    /// </summary>
    [Description("Rekord wgrywanej faktury")]
    public class UploadItemExtInput : IGraphQlInputObject {
        
        /// <summary>
        /// Same role as in UploadItemInput: the wrapped file content, stored under the name
        /// "FileContent".
        /// </summary>
        private InputPropertyInfo _fileContent;
        /// <summary>
        /// The second field is recorded as "FileTitle". This is the only difference from
        /// UploadItemInput.
        /// </summary>
        private InputPropertyInfo _fileTitle;
        
        /// <summary>
        /// Faktura xml zakodowana base64
        /// </summary>
        [Description("Faktura xml zakodowana base64")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FileContent {
            get {
                return ((QueryBuilderParameter<string>)(_fileContent.Value));
            }
            set {
                // A new InputPropertyInfo replaces any earlier one, so the last assignment wins. A
                // null value still counts as given.
                _fileContent = new InputPropertyInfo { Name = "FileContent", Value = value };
            }
        }
        
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        [Description("Nazwa pliku")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> FileTitle {
            get {
                return ((QueryBuilderParameter<string>)(_fileTitle.Value));
            }
            set {
                // Stored under "FileTitle", not "FileName". An UploadItemInput and this type
                // therefore yield different names for the second field, even though both hold a
                // string.
                _fileTitle = new InputPropertyInfo { Name = "FileTitle", Value = value };
            }
        }
        
        /// <summary>
        /// FileContent is yielded before FileTitle whenever both are set. Unset fields are skipped.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._fileContent.Name != null)) {
                yield return this._fileContent;
            }
            if ((this._fileTitle.Name != null)) {
                yield return this._fileTitle;
            }
        }
    }
    
    /// <summary>
    /// Parametry wejściowe dla modyfikowanego taga
    /// </summary>
    [Description("Parametry wejściowe dla modyfikowanego taga")]
    public class UpdateTagForCurrentCompanyInput : IGraphQlInputObject {
        
        /// <summary>
        /// Identifier of the tag to change. Like the other two fields, it is yielded only if its
        /// setter has run.
        /// </summary>
        private InputPropertyInfo _tagId;
        private InputPropertyInfo _name;
        private InputPropertyInfo _isActive;
        
        /// <summary>
        /// Identyfikator modyfikowanego taga
        /// </summary>
        [Description("Identyfikator modyfikowanego taga")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> TagId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_tagId.Value));
            }
            set {
                // The recorded name is "TagId". A null Guid is stored and yielded the same as a
                // real one.
                _tagId = new InputPropertyInfo { Name = "TagId", Value = value };
            }
        }
        
        /// <summary>
        /// Nazwa modyfikowanego taga
        /// </summary>
        [Description("Nazwa modyfikowanego taga")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Name {
            get {
                return ((QueryBuilderParameter<string>)(_name.Value));
            }
            set {
                // Inside the object initializer, Name refers to the InputPropertyInfo member, so
                // this records the literal "Name" as the GraphQL field name. It does not call this
                // class's own Name property.
                _name = new InputPropertyInfo { Name = "Name", Value = value };
            }
        }
        
        /// <summary>
        /// Aktywacja/dezaktywacja taga
        /// </summary>
        [Description("Aktywacja/dezaktywacja taga")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> IsActive {
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_isActive.Value));
            }
            set {
                // Nullable bool with three states: unassigned and omitted, assigned null, or
                // assigned true or false.
                _isActive = new InputPropertyInfo { Name = "IsActive", Value = value };
            }
        }
        
        /// <summary>
        /// Yields TagId, Name and IsActive in that order, skipping any never assigned. Example:
        /// setting only IsActive yields exactly one entry.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._tagId.Name != null)) {
                yield return this._tagId;
            }
            if ((this._name.Name != null)) {
                yield return this._name;
            }
            if ((this._isActive.Name != null)) {
                yield return this._isActive;
            }
        }
    }
    
    /// <summary>
    /// Element aktualizacji tagów faktury
    /// </summary>
    [Description("Element aktualizacji tagów faktury")]
    public class InvoiceTagsUpdateItemInput : IGraphQlInputObject {
        
        /// <summary>
        /// Identifier of the invoice whose tag list this item carries.
        /// </summary>
        private InputPropertyInfo _invoiceId;
        /// <summary>
        /// Holds a collection of nested TagItemInput objects, stored under "Tags".
        /// </summary>
        private InputPropertyInfo _tags;
        
        /// <summary>
        /// Id faktury
        /// </summary>
        [Description("Id faktury")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> InvoiceId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_invoiceId.Value));
            }
            set {
                _invoiceId = new InputPropertyInfo { Name = "InvoiceId", Value = value };
            }
        }
        
        /// <summary>
        /// Lista tagów
        /// </summary>
        [Description("Lista tagów")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<TagItemInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<TagItemInput>> Tags {
            // Returns the collection wrapper as stored. An empty collection and null are different
            // values and are both kept as given.
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<TagItemInput>>)(_tags.Value));
            }
            set {
                _tags = new InputPropertyInfo { Name = "Tags", Value = value };
            }
        }
        
        /// <summary>
        /// InvoiceId is yielded before Tags. A caller that sets only Tags gets a single entry with
        /// no invoice identifier.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._invoiceId.Name != null)) {
                yield return this._invoiceId;
            }
            if ((this._tags.Name != null)) {
                yield return this._tags;
            }
        }
    }
    
    /// <summary>
    /// Aktualizacja danych kontrahenta
    /// </summary>
    [Description("Aktualizacja danych kontrahenta")]
    public class ContractorManualUpdateItemInput : IGraphQlInputObject {
        
        /// <summary>
        /// Contractor identifier, stored under the name "Id".
        /// </summary>
        private InputPropertyInfo _id;
        /// <summary>
        /// Holds the supplier-type code as a plain nullable int rather than an enum type.
        /// </summary>
        private InputPropertyInfo _supplierType;
        private InputPropertyInfo _emailList;
        private InputPropertyInfo _phoneList;
        
        /// <summary>
        /// Id kontrahenta
        /// </summary>
        [Description("Id kontrahenta")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> Id {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_id.Value));
            }
            set {
                _id = new InputPropertyInfo { Name = "Id", Value = value };
            }
        }
        
        /// <summary>
        /// Typ kontrahenta jako dostawcy towaru/usługi.
        /// Wartości: 0 - Niezdefiniowany, 1 - Kosztowy, 2 - Handlowy, 3 - Kosztowy i Handlowy jednocześnie.
        /// Pole przechowuje wartość enum SupplierType jako int.
        /// </summary>
        [Description("Typ kontrahenta jako dostawcy towaru/usługi.\r\nWartości: 0 - Niezdefiniowany, 1 - Kosztowy, 2 - Handlowy, 3 - Kosztowy i Handlowy jednocześnie.\r\nPole przechowuje wartość enum SupplierType jako int.")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> SupplierType {
            // Because the type is int, any integer can be stored. The codes listed in the summary
            // are not enforced anywhere in this class.
            get {
                return ((QueryBuilderParameter<System.Nullable<int>>)(_supplierType.Value));
            }
            set {
                _supplierType = new InputPropertyInfo { Name = "SupplierType", Value = value };
            }
        }
        
        /// <summary>
        /// Lista adresów email
        /// </summary>
        [Description("Lista adresów email")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ContractorEmailItemInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ContractorEmailItemInput>> EmailList {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<ContractorEmailItemInput>>)(_emailList.Value));
            }
            set {
                // Stores the email collection of nested ContractorEmailItemInput objects.
                // Assigning again replaces the whole collection; it is not merged with the earlier
                // one.
                _emailList = new InputPropertyInfo { Name = "EmailList", Value = value };
            }
        }
        
        /// <summary>
        /// Lista telefonów
        /// </summary>
        [Description("Lista telefonów")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<ContractorPhoneItemInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<ContractorPhoneItemInput>> PhoneList {
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<ContractorPhoneItemInput>>)(_phoneList.Value));
            }
            set {
                // Same pattern as EmailList, but with ContractorPhoneItemInput elements stored
                // under "PhoneList".
                _phoneList = new InputPropertyInfo { Name = "PhoneList", Value = value };
            }
        }
        
        /// <summary>
        /// Yields up to four entries in the fixed order Id, SupplierType, EmailList, PhoneList.
        /// Example: assigning PhoneList and Id, in that order, yields Id and then PhoneList.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._id.Name != null)) {
                yield return this._id;
            }
            if ((this._supplierType.Name != null)) {
                yield return this._supplierType;
            }
            if ((this._emailList.Name != null)) {
                yield return this._emailList;
            }
            if ((this._phoneList.Name != null)) {
                yield return this._phoneList;
            }
        }
    }
    
    /// <summary>
    /// Parametry wejściowe dla usunięcia przypisanego taga od udostępnienia
    /// </summary>
    [Description("Parametry wejściowe dla usunięcia przypisanego taga od udostępnienia")]
    public class UnassignTagToAttachmentShareInput : IGraphQlInputObject {
        
        /// <summary>
        /// Tag identifier, stored under "TagId".
        /// </summary>
        private InputPropertyInfo _tagId;
        /// <summary>
        /// Identifier of the attachment share that the tag belongs to.
        /// </summary>
        private InputPropertyInfo _attachmentShareId;
        
        /// <summary>
        /// Id przypisanego taga
        /// </summary>
        [Description("Id przypisanego taga")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> TagId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_tagId.Value));
            }
            set {
                // Every assignment records the name, so a TagId explicitly set to null is still
                // yielded.
                _tagId = new InputPropertyInfo { Name = "TagId", Value = value };
            }
        }
        
        /// <summary>
        /// Id udostępnienia od którego tag zostanie usunięty
        /// </summary>
        [Description("Id udostępnienia od którego tag zostanie usunięty")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> AttachmentShareId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_attachmentShareId.Value));
            }
            set {
                // Recorded under "AttachmentShareId". Like TagId, it is a nullable Guid and is not
                // checked here.
                _attachmentShareId = new InputPropertyInfo { Name = "AttachmentShareId", Value = value };
            }
        }
        
        /// <summary>
        /// Yields TagId before AttachmentShareId. If neither was assigned, enumeration produces
        /// nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._tagId.Name != null)) {
                yield return this._tagId;
            }
            if ((this._attachmentShareId.Name != null)) {
                yield return this._attachmentShareId;
            }
        }
    }
    
    /// <summary>
    /// Obiekt notyfikacji websocket
    /// </summary>
    [Description("Obiekt notyfikacji websocket")]
    public class WebsocketNotificationModelInput : IGraphQlInputObject {
        
        /// <summary>
        /// The first of eighteen fields. Each one follows the same set-once-to-include pattern, so
        /// a notification can be sent with any subset of them.
        /// </summary>
        private InputPropertyInfo _userId;
        private InputPropertyInfo _companyId;
        private InputPropertyInfo _errorType;
        private InputPropertyInfo _errorContent;
        private InputPropertyInfo _message;
        private InputPropertyInfo _type;
        private InputPropertyInfo _notificationId;
        private InputPropertyInfo _timestamp;
        private InputPropertyInfo _visited;
        private InputPropertyInfo _hasDownloadableContent;
        private InputPropertyInfo _responseJson;
        private InputPropertyInfo _state;
        private InputPropertyInfo _simultaneousRunType;
        private InputPropertyInfo _jobId;
        private InputPropertyInfo _serviceCode;
        private InputPropertyInfo _operationInterrupted;
        private InputPropertyInfo _retryDate;
        private InputPropertyInfo _isJobAttached;
        
        /// <summary>
        /// Id użytkownika
        /// </summary>
        [Description("Id użytkownika")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> UserId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_userId.Value));
            }
            set {
                _userId = new InputPropertyInfo { Name = "UserId", Value = value };
            }
        }
        
        /// <summary>
        /// Id firmy
        /// </summary>
        [Description("Id firmy")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> CompanyId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_companyId.Value));
            }
            set {
                _companyId = new InputPropertyInfo { Name = "CompanyId", Value = value };
            }
        }
        
        /// <summary>
        /// Typ błędu
        /// </summary>
        [Description("Typ błędu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<WebsocketErrorType>>))]
        public QueryBuilderParameter<System.Nullable<WebsocketErrorType>> ErrorType {
            // Holds a nullable WebsocketErrorType. Leaving it unassigned omits the field, while
            // assigning null sends an explicit null.
            get {
                return ((QueryBuilderParameter<System.Nullable<WebsocketErrorType>>)(_errorType.Value));
            }
            set {
                _errorType = new InputPropertyInfo { Name = "ErrorType", Value = value };
            }
        }
        
        /// <summary>
        /// Dane szczegółowe błędu
        /// </summary>
        [Description("Dane szczegółowe błędu")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Collections.Generic.ICollection<KeyValuePairOfStringAndStringInput>>))]
        public QueryBuilderParameter<System.Collections.Generic.ICollection<KeyValuePairOfStringAndStringInput>> ErrorContent {
            // The error details are modeled as a collection of KeyValuePairOfStringAndStringInput
            // objects rather than as a dictionary type. Any duplicate keys stay as entries in the
            // collection.
            get {
                return ((QueryBuilderParameter<System.Collections.Generic.ICollection<KeyValuePairOfStringAndStringInput>>)(_errorContent.Value));
            }
            set {
                _errorContent = new InputPropertyInfo { Name = "ErrorContent", Value = value };
            }
        }
        
        /// <summary>
        /// Informacja o operacji
        /// </summary>
        [Description("Informacja o operacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Message {
            get {
                return ((QueryBuilderParameter<string>)(_message.Value));
            }
            set {
                _message = new InputPropertyInfo { Name = "Message", Value = value };
            }
        }
        
        /// <summary>
        /// Typ notyfikacji
        /// </summary>
        [Description("Typ notyfikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<WebsocketNotificationType>>))]
        public QueryBuilderParameter<System.Nullable<WebsocketNotificationType>> Type {
            // The property is named Type, but the recorded name is the literal "Type". The
            // converter is closed over nullable WebsocketNotificationType.
            get {
                return ((QueryBuilderParameter<System.Nullable<WebsocketNotificationType>>)(_type.Value));
            }
            set {
                _type = new InputPropertyInfo { Name = "Type", Value = value };
            }
        }
        
        /// <summary>
        /// Id notyfikacji
        /// </summary>
        [Description("Id notyfikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.Guid>>))]
        public QueryBuilderParameter<System.Nullable<System.Guid>> NotificationId {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.Guid>>)(_notificationId.Value));
            }
            set {
                _notificationId = new InputPropertyInfo { Name = "NotificationId", Value = value };
            }
        }
        
        /// <summary>
        /// Data utworzenia
        /// </summary>
        [Description("Data utworzenia")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> Timestamp {
            // Holds a nullable DateTime. How the value is written is left to the converter named
            // on the property.
            get {
                return ((QueryBuilderParameter<System.Nullable<System.DateTime>>)(_timestamp.Value));
            }
            set {
                _timestamp = new InputPropertyInfo { Name = "Timestamp", Value = value };
            }
        }
        
        /// <summary>
        /// Flaga informująca, czy użytkownik zapoznał się w notyfikacją
        /// </summary>
        [Description("Flaga informująca, czy użytkownik zapoznał się w notyfikacją")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> Visited {
            // A flag stored as a nullable bool, which gives three possible states: omitted, null,
            // or a value.
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_visited.Value));
            }
            set {
                _visited = new InputPropertyInfo { Name = "Visited", Value = value };
            }
        }
        
        /// <summary>
        /// Flaga informująca, czy wynik operacji stanowi zawartość do pobrania
        /// </summary>
        [Description("Flaga informująca, czy wynik operacji stanowi zawartość do pobrania")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> HasDownloadableContent {
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_hasDownloadableContent.Value));
            }
            set {
                _hasDownloadableContent = new InputPropertyInfo { Name = "HasDownloadableContent", Value = value };
            }
        }
        
        /// <summary>
        /// Dane wyniku operacji w formacie JSON
        /// </summary>
        [Description("Dane wyniku operacji w formacie JSON")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ResponseJson {
            // Holds a string that the summary describes as JSON. It is stored as given, without
            // being parsed or validated.
            get {
                return ((QueryBuilderParameter<string>)(_responseJson.Value));
            }
            set {
                _responseJson = new InputPropertyInfo { Name = "ResponseJson", Value = value };
            }
        }
        
        /// <summary>
        /// Status notyfikacji
        /// </summary>
        [Description("Status notyfikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<SubscriptionStateEnum>>))]
        public QueryBuilderParameter<System.Nullable<SubscriptionStateEnum>> State {
            // The converter and cast are both closed over nullable SubscriptionStateEnum. Changing
            // one without the other would break the cast in this getter.
            get {
                return ((QueryBuilderParameter<System.Nullable<SubscriptionStateEnum>>)(_state.Value));
            }
            set {
                _state = new InputPropertyInfo { Name = "State", Value = value };
            }
        }
        
        /// <summary>
        /// Typ uruchomienia notyfikacji
        /// </summary>
        [Description("Typ uruchomienia notyfikacji")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<WebsocketSimultaneousRunType>>))]
        public QueryBuilderParameter<System.Nullable<WebsocketSimultaneousRunType>> SimultaneousRunType {
            get {
                return ((QueryBuilderParameter<System.Nullable<WebsocketSimultaneousRunType>>)(_simultaneousRunType.Value));
            }
            set {
                _simultaneousRunType = new InputPropertyInfo { Name = "SimultaneousRunType", Value = value };
            }
        }
        
        /// <summary>
        /// Id joba w systemie kolejkowym
        /// </summary>
        [Description("Id joba w systemie kolejkowym")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> JobId {
            // The job identifier is a string here, not a Guid like the other identifiers in this
            // class.
            get {
                return ((QueryBuilderParameter<string>)(_jobId.Value));
            }
            set {
                _jobId = new InputPropertyInfo { Name = "JobId", Value = value };
            }
        }
        
        /// <summary>
        /// Dictionary ErrorContent w formacie json (tylko do testów)
        /// </summary>
        [Description("Dictionary ErrorContent w formacie json (tylko do testów)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> ServiceCode {
            get {
                return ((QueryBuilderParameter<string>)(_serviceCode.Value));
            }
            set {
                _serviceCode = new InputPropertyInfo { Name = "ServiceCode", Value = value };
            }
        }
        
        /// <summary>
        /// Czy operacja została przerwana z przyczyn zewnętrznych (KSeF niedostępny itp.)
        /// </summary>
        [Description("Czy operacja została przerwana z przyczyn zewnętrznych (KSeF niedostępny itp.)")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> OperationInterrupted {
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_operationInterrupted.Value));
            }
            set {
                // Recorded under "OperationInterrupted". It is independent of RetryDate; setting
                // one does not set the other.
                _operationInterrupted = new InputPropertyInfo { Name = "OperationInterrupted", Value = value };
            }
        }
        
        /// <summary>
        /// Data ponownego uruchomienia operacji w przypadku przerwania
        /// </summary>
        [Description("Data ponownego uruchomienia operacji w przypadku przerwania")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<System.DateTime>>))]
        public QueryBuilderParameter<System.Nullable<System.DateTime>> RetryDate {
            get {
                return ((QueryBuilderParameter<System.Nullable<System.DateTime>>)(_retryDate.Value));
            }
            set {
                // Holds a nullable DateTime, stored under "RetryDate".
                _retryDate = new InputPropertyInfo { Name = "RetryDate", Value = value };
            }
        }
        
        /// <summary>
        /// Informacja czy dla danej notyfikacji został utworzony job w systemie kolejkowym
        /// </summary>
        [Description("Informacja czy dla danej notyfikacji został utworzony job w systemie kolejkowym")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<bool>>))]
        public QueryBuilderParameter<System.Nullable<bool>> IsJobAttached {
            get {
                return ((QueryBuilderParameter<System.Nullable<bool>>)(_isJobAttached.Value));
            }
            set {
                // Recorded under "IsJobAttached". Its value is stored as given, and nothing here
                // ties it to JobId.
                _isJobAttached = new InputPropertyInfo { Name = "IsJobAttached", Value = value };
            }
        }
        
        /// <summary>
        /// Checks all eighteen fields in declaration order and yields the assigned ones. Example:
        /// assigning Message, then UserId, then State yields UserId, Message and State, in that
        /// order. Assigning all eighteen yields eighteen entries.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            // UserId comes first in the output only because its check comes first in this method,
            // not because of when it was set.
            if ((this._userId.Name != null)) {
                yield return this._userId;
            }
            if ((this._companyId.Name != null)) {
                yield return this._companyId;
            }
            if ((this._errorType.Name != null)) {
                yield return this._errorType;
            }
            if ((this._errorContent.Name != null)) {
                yield return this._errorContent;
            }
            if ((this._message.Name != null)) {
                yield return this._message;
            }
            if ((this._type.Name != null)) {
                yield return this._type;
            }
            if ((this._notificationId.Name != null)) {
                yield return this._notificationId;
            }
            if ((this._timestamp.Name != null)) {
                yield return this._timestamp;
            }
            if ((this._visited.Name != null)) {
                yield return this._visited;
            }
            if ((this._hasDownloadableContent.Name != null)) {
                yield return this._hasDownloadableContent;
            }
            if ((this._responseJson.Name != null)) {
                yield return this._responseJson;
            }
            if ((this._state.Name != null)) {
                yield return this._state;
            }
            if ((this._simultaneousRunType.Name != null)) {
                yield return this._simultaneousRunType;
            }
            if ((this._jobId.Name != null)) {
                yield return this._jobId;
            }
            if ((this._serviceCode.Name != null)) {
                yield return this._serviceCode;
            }
            if ((this._operationInterrupted.Name != null)) {
                yield return this._operationInterrupted;
            }
            if ((this._retryDate.Name != null)) {
                yield return this._retryDate;
            }
            if ((this._isJobAttached.Name != null)) {
                // The last check in the method. An iterator that has yielded IsJobAttached is
                // finished.
                yield return this._isJobAttached;
            }
        }
    }
    
    /// <summary>
    /// Ustawienia kontrahenta jako dostawcy
    /// </summary>
    [Description("Ustawienia kontrahenta jako dostawcy")]
    public class SupplierTypeItemInput : IGraphQlInputObject {
        
        /// <summary>
        /// Holds the contractor identifier as a string, stored under "Identifier".
        /// </summary>
        private InputPropertyInfo _identifier;
        private InputPropertyInfo _supplierType;
        
        /// <summary>
        /// Numer identyfikacji ewidencyjnej/podatkowej kontrahenta
        /// </summary>
        [Description("Numer identyfikacji ewidencyjnej/podatkowej kontrahenta")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> Identifier {
            get {
                return ((QueryBuilderParameter<string>)(_identifier.Value));
            }
            set {
                // The identifier string is stored without trimming or a format check.
                _identifier = new InputPropertyInfo { Name = "Identifier", Value = value };
            }
        }
        
        /// <summary>
        /// Typ dostawcy
        /// </summary>
        [Description("Typ dostawcy")]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<int>>))]
        public QueryBuilderParameter<System.Nullable<int>> SupplierType {
            // Like the contractor update input, this is a plain nullable int, so any integer is
            // accepted here.
            get {
                return ((QueryBuilderParameter<System.Nullable<int>>)(_supplierType.Value));
            }
            set {
                _supplierType = new InputPropertyInfo { Name = "SupplierType", Value = value };
            }
        }
        
        /// <summary>
        /// Identifier is yielded before SupplierType. Either may be absent if its setter never ran.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._identifier.Name != null)) {
                yield return this._identifier;
            }
            if ((this._supplierType.Name != null)) {
                yield return this._supplierType;
            }
        }
    }
    
    /// <summary>
    /// Package details made of an enum type plus two free-text strings. Like
    /// CategoryRulesFiltersInput, it carries no Description attribute.
    /// </summary>
    public class PackageInput : IGraphQlInputObject {
        
        private InputPropertyInfo _packageTypeEnum;
        private InputPropertyInfo _packageValue;
        private InputPropertyInfo _packageDescription;
        
        /// <summary>
        /// The only enum-typed field in this class. Its converter is closed over nullable
        /// PackageType.
        /// </summary>
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<System.Nullable<PackageType>>))]
        public QueryBuilderParameter<System.Nullable<PackageType>> PackageTypeEnum {
            get {
                return ((QueryBuilderParameter<System.Nullable<PackageType>>)(_packageTypeEnum.Value));
            }
            set {
                _packageTypeEnum = new InputPropertyInfo { Name = "PackageTypeEnum", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PackageValue {
            get {
                return ((QueryBuilderParameter<string>)(_packageValue.Value));
            }
            set {
                // Recorded under "PackageValue". Despite the name, the value is a string, and no
                // numeric parsing happens here.
                _packageValue = new InputPropertyInfo { Name = "PackageValue", Value = value };
            }
        }
        
        [Newtonsoft.Json.JsonConverterAttribute(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PackageDescription {
            get {
                return ((QueryBuilderParameter<string>)(_packageDescription.Value));
            }
            set {
                // Stored under "PackageDescription". A null string assigned here is still yielded.
                _packageDescription = new InputPropertyInfo { Name = "PackageDescription", Value = value };
            }
        }
        
        /// <summary>
        /// Yields PackageTypeEnum, PackageValue and PackageDescription in that order, skipping any
        /// field whose setter has not run.
        /// </summary>
        System.Collections.Generic.IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues() {
            if ((this._packageTypeEnum.Name != null)) {
                yield return this._packageTypeEnum;
            }
            if ((this._packageValue.Name != null)) {
                yield return this._packageValue;
            }
            if ((this._packageDescription.Name != null)) {
                yield return this._packageDescription;
            }
        }
    }
}
