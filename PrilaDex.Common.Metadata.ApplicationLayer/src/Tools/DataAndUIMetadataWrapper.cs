using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Extensions.Logging;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class DataAndUIMetadataWrapper : IDataAndUIMetadataManipulationService
    {
        #region Private Property

        private readonly IServiceFactory serviceFactory;
        private readonly IDataValidationService dataValidationService;
        private readonly IDataToValuesService dataToValuesService;
        private readonly IMetadataDTOFactory metadataDTOFactory;
        private IDataMetadataRepository _dataMetadataRepository;
        private IDataMetadataService _dataMetadataService;
        private ICustomFieldsService _customFieldsService;
        private Microsoft.Extensions.Logging.ILogger _logger;
        private Dictionary<string, IList<CustomFieldDefinition>> _CustomFields = new Dictionary<string, IList<CustomFieldDefinition>>();
        private IDatabaseService _databaseService;
        private IOperationsPermissionsService _permissionsDataService;
        private IPopupUIService _popupUIService;
        private IMainDataOperationsService _dataOperationsService;
        private IXFactoryResolver _xFactoryResolver;

        private object _OriginalXmlData;

        private object _XmlData;

        private Dictionary<string, object> _ChangedUIElements;

        /// <summary>
        /// Klucze ze ścieżkami XML Data (np. CompletedDocument/RetailSalesLines/RetailSalesLine[1]/DynamicAttributes/UDC1),
        /// wartości to ścieżki XML UI (UIDefinitionElement/Controls/GroupBox[1]/Controls/TextEdit)
        /// </summary>
        private Dictionary<string, string> _DataToUiPath;

        /// <summary>
        /// Metadane UI obiektu
        /// </summary>
        private object _XmlUIMetadata;

        public bool ReportCompileAndRuntimeErrors { get; set; }

        #endregion Private Property

        #region Public Property

        [Obsolete("Do odczytania DataMetadata należy używać DataMetadataService")]
        public IDataMetadataRepository DataMetadataRepository
        {
            get
            {
                if (_dataMetadataRepository == null)
                {
                    _dataMetadataRepository = serviceFactory.Resolve<IDataMetadataRepository>();
                }
                return _dataMetadataRepository;
            }
        }

        public IDataMetadataService DataMetadataService
        {
            get
            {
                if (_dataMetadataService == null)
                {
                    _dataMetadataService = serviceFactory.Resolve<IDataMetadataService>();
                }
                return _dataMetadataService;
            }
        }

        public Microsoft.Extensions.Logging.ILogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = serviceFactory.Resolve<Microsoft.Extensions.Logging.ILogger>();
                }
                return _logger;
            }
        }

        public IDataToValuesService DataToValuesService
        {
            get
            {
                return dataToValuesService;
            }
        }

        public ICustomFieldsService CustomFieldsService
        {
            get
            {
                if (_customFieldsService == null)
                {
                    _customFieldsService = serviceFactory.Resolve<ICustomFieldsService>();
                }
                return _customFieldsService;
            }
        }

        public IDatabaseService DatabaseService
        {
            get
            {
                if (_databaseService == null)
                {
                    _databaseService = serviceFactory.Resolve<IDatabaseService>();
                }
                return _databaseService;
            }
        }

        public IOperationsPermissionsService PermissionsDataService
        {
            get
            {
                if (_permissionsDataService == null)
                {
                    _permissionsDataService = serviceFactory.Resolve<IOperationsPermissionsService>();
                }
                return _permissionsDataService;
            }
        }

        public IPopupUIService PopupUIService
        {
            get
            {
                if (_popupUIService == null)
                {
                    _popupUIService = serviceFactory.Resolve<IPopupUIService>();
                }
                return _popupUIService;
            }
        }

        public IMainDataOperationsService DataOperationsService
        {
            get
            {
                if (_dataOperationsService == null)
                {
                    _dataOperationsService = serviceFactory.Resolve<IMainDataOperationsService>();
                }
                return _dataOperationsService;
            }
        }

        public IXFactoryResolver XFactoryResolver
        {
            get
            {
                if (_xFactoryResolver == null)
                {
                    _xFactoryResolver = serviceFactory.Resolve<IXFactoryResolver>();
                }

                return _xFactoryResolver;
            }
        }

        public IServiceFactory ServiceFactory
        {
            get
            {
                return serviceFactory;
            }
        }

        public IMetadataDTOFactory MetadataDTOFactory
        {
            get
            {
                return metadataDTOFactory;
            }
        }

        /// <summary>
        /// Globlaes XML Data
        /// </summary>
        public XDocument XmlData
        {
            get
            {
                if (_XmlData == null)
                {
                    throw new Exception("Brak danych.");
                }
                if (_XmlData is string)
                {
                    // Data may be supplied as a raw string and is parsed lazily, once. The parsed
                    // document then replaces the string.
                    _XmlData = XDocument.Parse(_XmlData as string);
                }
                return _XmlData as XDocument;
            }
        }

        public bool HasXmlData
        {
            get
            {
                return _XmlData != null;
            }
        }

        /// <summary>
        /// Pozwala stwierdzić, czy stan danych uległ zmianie
        /// </summary>
        public bool IsDataChanged { get; private set; }

        /// <summary>
        /// Zawiera informacje o wszystkich ścieżkach, na których następowała zmiana wartości
        /// </summary>
        public Dictionary<string, object> ChangedData { get; private set; }

        public bool EnableOriginalDataFunctionality { get; set; } = true;

        private XDocument XmlUIMetadata
        {
            get
            {
                if (_XmlUIMetadata == null)
                {
                    throw new Exception("Brak definicji UI.");
                }
                if (_XmlUIMetadata is string)
                {
                    // Parsing the UI definition also rebuilds _DataToUiPath, so the data-to-UI map
                    // only exists after the first access of this property.
                    _XmlUIMetadata = Parse(_XmlUIMetadata as string);
                }
                return _XmlUIMetadata as XDocument;
            }
        }

        public bool HasUIMetadata
        {
            get
            {
                return _XmlUIMetadata != null;
            }
        }

        /// <summary>
        /// Pozwala stwierdzić, czy stan względem pobranego UI uległ zmianie
        /// </summary>
        public bool IsUIMetadataChanged
        {
            get
            {
                return _ChangedUIElements?.Count > 0;
            }
        }

        /// <summary>
        /// Zawiera informacje o ostatnio ustawianym polu formularza (używane do 'wymuszenia' focusa z poziomu skryptów)
        /// </summary>
        public XPath FocusedUiItemXPath { get; private set; }

        /// <summary>
        /// Informacje o wszystkich błędach przypisanych do danego typu dokumentu; czyszczona tylko przez wywołanie metody ClearChanges
        /// </summary>
        public List<DataFieldMessage> ValidationMessages { get; private set; }

        #endregion Public Property

        #region Ctor

        public DataAndUIMetadataWrapper(IServiceFactory serviceFactory, IDataValidationService dataValidationService, IDataToValuesService dataToValuesService, IMetadataDTOFactory metadataDTOFactory)
        {
            this.serviceFactory = serviceFactory;
            this.dataValidationService = dataValidationService;
            this.dataToValuesService = dataToValuesService;
            this.metadataDTOFactory = metadataDTOFactory;

            ClearChanges();
        }

        #endregion Ctor

        #region Private Fields
        private readonly string indexPattern = @"\[\d+\]";
        #endregion Private Fields

        #region Public Method

        /// <summary>
        /// Initializes the XML data with the provided data.
        /// </summary>
        /// <remarks>
        /// This method sets the initial state of the XML data, including clearing any original data, setting the provided data,
        /// resetting the dirty state, and clearing any changed data. It is typically called when the XML data is being initialized
        /// or reset to a known state.
        /// </remarks>
        /// <param name="xmlData">The XML data to be initialized. This parameter represents the new state of the XML data.</param>
        public void InitialXmlData(object xmlData)
        {
            _OriginalXmlData = null;
            _XmlData = xmlData;
            IsDataChanged = false;
            ChangedData = new Dictionary<string, object>();
        }

        /// <summary>
        /// Initializes the XML UI metadata with the provided value and clears any existing metadata if necessary.
        /// </summary>
        /// <remarks>
        /// This method checks if the XML UI metadata is being changed. If so, it stores the new value and resets the data-to-UI path mapping.
        /// The focused UI item XPath and the changed UI elements are always reset.
        /// </remarks>
        /// <param name="xmlUiMetadata">The new XML UI metadata value. Can be null to indicate that the current metadata should be cleared.</param>
        /// <returns>true if the XML UI metadata was changed; otherwise, false. A change is considered to have occurred if the current
        /// metadata is null and the new value is not, or if the new value is different from the current metadata.</returns>
        public bool InitialXmlUiMetadata(object xmlUiMetadata)
        {
            // Detects a change by comparing text forms, so the same XML held once as a string and
            // once as an XDocument can differ if the serialised forms differ. When a change is
            // found, the cached data-to-UI map is dropped and is rebuilt on the next parse.
            var result = (xmlUiMetadata == null && _XmlUIMetadata != null) || !string.Equals(xmlUiMetadata?.ToString(), _XmlUIMetadata?.ToString());

            if (result)
            {
                _XmlUIMetadata = xmlUiMetadata;
                _DataToUiPath = null;
            }
            // Focus and pending UI attribute changes are reset even when the metadata is
            // unchanged.
            FocusedUiItemXPath = XPath.Empty;
            _ChangedUIElements = null;

            return result;
        }

        /// <summary>
        /// Clears all recorded changes and resets the state of the object.
        /// </summary>
        /// <remarks>
        /// This method resets the dirty flag, clears the dictionary of changed data,
        /// resets the validation messages, and clears any focused UI item and changed UI elements.
        /// After calling this method, the object will be in a clean state, equivalent to its initial state.
        /// </remarks>
        public void ClearChanges()
        {
            IsDataChanged = false;
            ChangedData = new Dictionary<string, object>();
            ValidationMessages = new List<DataFieldMessage>();
            FocusedUiItemXPath = XPath.Empty;
            _ChangedUIElements = null;
        }

        /// <summary>
        /// Stores a copy of the current XML data as the original data.
        /// </summary>
        /// <remarks>
        /// The copy is made only when the original data functionality is enabled and no original copy has been stored yet.
        /// </remarks>
        private void SetModifyData()
        {
            // Takes a deep copy only before the first modification, so later edits never overwrite
            // the snapshot of the loaded state.
            if (EnableOriginalDataFunctionality && _OriginalXmlData == null && XmlData != null)
            {
                // The XDocument copy constructor clones the whole tree, so later edits to XmlData
                // do not reach the original.
                _OriginalXmlData = new XDocument(XmlData);
            }
        }

        private MetadataDTOWrapper GetChild(IMetadataDTOWrapper item, string name)
        {
            switch (item)
            {
                case CollectionTypeWrapper collectionTypeWrapper:
                    {
                        // A collection's child is always its first element (index 1), whatever
                        // name is asked for, because only the path shape is compared.
                        return Activator.CreateInstance(collectionTypeWrapper.collectionElementType, new object[] { this, collectionTypeWrapper, collectionTypeWrapper.collectionElementName, 1 }) as MetadataDTOWrapper;
                    }
                case ComplexTypeWrapper complexTypeWrapper:
                    {
                        // For complex types the child is found by matching a public property name
                        // exactly, case-sensitively.
                        return item.GetType().GetProperties().Where(x => x.Name.Equals(name)).FirstOrDefault()?.GetValue(item) as MetadataDTOWrapper;
                    }
            }
            return null;
        }

        private bool HasBaseType(IMetadataDTOWrapper item, string baseType)
        {
            Type t = item?.GetType();

            while (t != null)
            {
                // Walks up the wrapper's inheritance chain and stops once MetadataDTOWrapper is
                // reached, so that type and its ancestors are never compared.
                if (t.BaseType.Name.Equals(baseType))
                {
                    return true;
                }
                t = t.BaseType;
                if (t.Name.Equals(nameof(MetadataDTOWrapper)))
                {
                    break;
                }
            }

            return false;
        }

        private bool IsSameIndex(string str1, string str2)
        {
            var match1 = Regex.Match(str1, indexPattern);
            var match2 = Regex.Match(str2, indexPattern);

            // True when both segments lack an index, or when both have one and the first "[n]" is
            // the same text.
            return match1.Success == match2.Success && (!match1.Success || match1.Value == match2.Value);
        }

        public bool IsField(IComplexTypeWrapper root, IMetadataDTOWrapper ob, string path, bool withoutIndexes = false)
        {
            string xpath1 = withoutIndexes ? Regex.Replace(ob.XPath, indexPattern, string.Empty) : ob.XPath;
            string xpath2 = withoutIndexes ? Regex.Replace(path, indexPattern, string.Empty) : path;
            if (string.Compare(xpath1, xpath2, true) == 0)
            {
                return true;
            }
            // Paths are split on the root separator, so a leading separator produces no empty
            // segment. Paths of different depth never match.
            var els1 = xpath1.Split(new[] { XPathExtensions.Root }, StringSplitOptions.RemoveEmptyEntries);
            var els2 = xpath2.Split(new[] { XPathExtensions.Root }, StringSplitOptions.RemoveEmptyEntries);

            if (els1.Length != els2.Length || els1.Length == 0 || els2.Length == 0)
            {
                return false;
            }

            IMetadataDTOWrapper current = root;

            // The wrapper tree is walked in step with the path, and the first segment stands for
            // the root itself.
            for (var i = 0; i < els1.Length; i++)
            {
                if (i != 0)
                {
                    current = GetChild(current, els1[i]);
                }
                if (current == null)
                {
                    return false;
                }
                if (string.Compare(els1[i], els2[i], true) != 0)
                {
                    if (!IsSameIndex(els1[i], els2[i]))
                    {
                        return false;
                    }
                    else
                    {
                        // Path segments that differ only in an element name pass when they carry
                        // the same index and the wrapper's type derives from a type named like the
                        // unindexed segment. This lets a derived row type match a path written
                        // with its base element name.
                        if ((!(current is ComplexTypeWrapper)) || !HasBaseType(current, Regex.Replace(els2[i], indexPattern, string.Empty)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the original value of the specified XPath. This value is stored in the database (before user edits).
        /// This definition will be lost each time you change the document type.
        /// </summary>
        /// <param name="xPath">The XPath of the element.</param>
        /// <returns>The original value of the element as a string, or null if not found.</returns>
        public string GetOriginalValue(string xPath)
        {
            if (!EnableOriginalDataFunctionality)
            {
                return null;
            }
            // Before any modification no snapshot exists, so the current data is still the
            // original.
            if (_OriginalXmlData == null)
            {
                return dataToValuesService.GetValueByXPath(XmlData, xPath)?.ToString();
            }
            else
            {
                return dataToValuesService.GetValueByXPath(_OriginalXmlData, xPath)?.ToString();
            }
        }

        /// <summary>
        /// Gets the value of the XML data at the specified XPath.
        /// </summary>
        /// <param name="xPath">the path to the element to retrieve the value from, in the form of a string.</param>
        /// <returns>the value of the element at the specified XPath as a string.</returns>
        public string GetValue(string xPath)
        {
            return dataToValuesService.GetValueByXPath(XmlData, xPath)?.ToString();
        }

        /// <summary>
        /// Removes all changes associated with the given XPath from the tracked changes.
        /// </summary>
        /// <remarks>
        /// This method removes the exact XPath as well as any child paths that start with the given XPath.
        /// </remarks>
        /// <param name="xPath">The XPath for which to remove associated changes.</param>
        public void RemoveChanges(string xPath)
        {
            // Matching is case-insensitive, so a path registered with different casing is also
            // removed.
            var key = ChangedData.FirstOrDefault(x => x.Key.Equals(xPath, StringComparison.InvariantCultureIgnoreCase)).Key;
            if (key != null)
            {
                ChangedData.Remove(key);
            }

            // Appending the separator keeps siblings such as "Line10" from matching a prefix of
            // "Line1".
            xPath = xPath + XPathExtensions.Separator;
            ChangedData.Where(x => x.Key.StartsWith(xPath, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Key).ToList().ForEach(x => ChangedData.Remove(x));
        }

        /// <summary>
        /// Sets the value of the specified XPath element in the XML data and optionally registers the change.
        /// </summary>
        /// <remarks>
        /// This method modifies the XML data at the specified XPath location. If registerChanges is true, it calls RemoveChanges and registers the new value.
        /// </remarks>
        /// <param name="value">The new value to set.</param>
        /// <param name="xPath">The XPath expression identifying the element to modify. Must be a valid XPath for the current XML data.</param>
        /// <param name="registerChanges">true to register the change; false to set the value without registering the change. The default is true.</param>
        public void SetValue(object value, string xPath, bool registerChanges = true)
        {
            SetModifyData();
            dataToValuesService.SetValueByXPath(XmlData, xPath, value);
            if (registerChanges)
            {
                // Child-path entries are cleared so the new value at this path supersedes any
                // finer-grained changes below it.
                RemoveChanges(xPath);
                ChangedData[xPath] = value;
            }
        }

        /// <summary>
        /// Rolls back any changes to XML data at the specified XPath location.
        /// </summary>
        /// <remarks>
        /// This method removes any pending changes that have been made to the target XML element and, if available,
        /// restores the value from the original data source. After calling this method, the specified element will
        /// reflect the state before any uncommitted modifications.
        /// </remarks>
        /// <param name="xPath">The XPath expression that identifies the XML element whose changes should be rolled back. Must be a valid XPath
        /// string referencing an element within the current data context.</param>
        public void RollbackDataChanges(string xPath)
        {
            if (_OriginalXmlData != null)
            {
                // Without a snapshot nothing was modified through SetModifyData, so only the
                // change record is dropped.
                dataToValuesService.SetValueByXPath(XmlData, xPath, dataToValuesService.GetValueByXPath(_OriginalXmlData, xPath));
            }
            RemoveChanges(xPath);
        }

        /// <summary>
        /// Allows the loading of data directly from the XML (needed in scripts to load data from memory)
        /// </summary>
        public void SetXmlData(object value)
        {
            // Keeps the previous data object as the original without copying. The new value
            // replaces it rather than being edited in place.
            if (EnableOriginalDataFunctionality && _OriginalXmlData == null)
            {
                _OriginalXmlData = _XmlData;
            }
            _XmlData = value;
            IsDataChanged = true;
            // The data is marked changed as a whole, so path-level change records no longer apply.
            ChangedData.Clear();
        }

        /// <summary>
        /// Gets XML data
        /// </summary>
        public object GetXmlData()
        {
            return _XmlData;
        }

        public IList<CustomFieldDefinition> GetCustomFieldsDefinitions(string dataName)
        {
            // Definitions are cached per data name for the lifetime of this instance. A null
            // result is not cached, so a miss is retried on the next call.
            if (_CustomFields.ContainsKey(dataName)) { return _CustomFields[dataName]; }
            var customFieldsDefinitionId = DataMetadataService.GetDataMetadataXDoc(dataName)?.Root.Attribute("CustomFieldsDefinitionId")?.Value;
            var customFields = CustomFieldsService.GetCustomFieldsDefinitions(customFieldsDefinitionId)?.ToList();
            if (customFields != null)
            {
                _CustomFields[dataName] = customFields;
            }
            return customFields;
        }

        /// <summary>
        /// Retrieves a custom field wrapper for the specified data name and field name, using the provided parent context.
        /// </summary>
        /// <typeparam name="T">The data type of the custom field value.</typeparam>
        /// <param name="dataName">The name of the data object containing the custom field. If null or empty, the default data name is used.</param>
        /// <param name="name">The visible name of the custom field to retrieve.</param>
        /// <param name="parent">The parent object to associate with the returned <see cref="SimpleTypeWrapper{T}"/>.</param>
        /// <returns>A <see cref="SimpleTypeWrapper{T}"/> instance representing the custom field, or <see langword="null"/> if the
        /// field is not found or an error occurs.</returns>
        public SimpleTypeWrapper<T> GetCustomField<T>(string dataName, string name, MetadataDTOWrapper parent)
        {
            try
            {
                var customFieldDefinitions = GetCustomFieldsDefinitions(GetDataNameIfMissing(dataName));
                var customField = customFieldDefinitions?.Where(x => x.VisibleName.Equals(name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                return GetWrapperForCustomField<T>(customField, parent);
            }
            catch (Exception ex)
            {
                if (ReportCompileAndRuntimeErrors)
                {
                    Logger.LogError(ex, $"Pobieranie pola własnego '{name}': {ex}");
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieves a custom field wrapper for the specified data object and symbol, using the given parent context.
        /// </summary>
        /// <typeparam name="T">The data type of the custom field value.</typeparam>
        /// <param name="dataName">The name of the data object containing the custom field. If null or empty, a default data name is used.</param>
        /// <param name="symbol">The symbol that identifies the custom field to retrieve. The comparison is case-insensitive.</param>
        /// <param name="parent">The parent metadata wrapper to associate with the returned custom field wrapper.</param>
        /// <returns>A <see cref="SimpleTypeWrapper{T}"/> instance representing the custom field if found; otherwise, <see
        /// langword="null"/> if the field does not exist or an error occurs.</returns>
        public SimpleTypeWrapper<T> GetCustomFieldBySymbol<T>(string dataName, string symbol, MetadataDTOWrapper parent)
        {
            try
            {
                var customFieldDefinitions = GetCustomFieldsDefinitions(GetDataNameIfMissing(dataName));
                var customField = customFieldDefinitions?.Where(x => x.Symbol.Equals(symbol, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                return GetWrapperForCustomField<T>(customField, parent);
            }
            catch (Exception ex)
            {
                if (ReportCompileAndRuntimeErrors)
                {
                    Logger.LogError(ex, $"Pobieranie pola własnego '{symbol}': {ex}");
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the provided data name if it is not null or empty; otherwise, returns the name of the root element of
        /// the XML data.
        /// </summary>
        /// <param name="dataName">The data name to check for null or empty. If this value is null or empty, the root element name is returned
        /// instead.</param>
        /// <returns>The original data name if it is not null or empty; otherwise, the name of the XML root element as a string.</returns>
        private string GetDataNameIfMissing(string dataName)
        {
            if (!string.IsNullOrEmpty(dataName))
            {
                return dataName;
            }
            return XmlData.Root.Name.ToString();
        }

        /// <summary>
        /// Creates a wrapper object for a custom field definition, initializing it with the specified parent context.
        /// </summary>
        /// <remarks>
        /// If the custom field definition is associated with a dictionary, the returned wrapper will include dictionary-specific
        /// data relations and filters.
        /// For non-dictionary fields, the wrapper is initialized with only the essential service and parent context.
        /// </remarks>
        /// <typeparam name="T">The data type of the custom field value represented by the wrapper.</typeparam>
        /// <param name="customField">The custom field definition used to configure the wrapper. If null, no wrapper is created.</param>
        /// <param name="parent">The parent object that provides context for the wrapper.</param>
        /// <returns>A wrapper object of type <see cref="SimpleTypeWrapper{T}"/> for the specified custom field, or null if <paramref name="customField"/> is null.</returns>
        private SimpleTypeWrapper<T> GetWrapperForCustomField<T>(CustomFieldDefinition customField, MetadataDTOWrapper parent)
        {
            if (customField != null)
            {
                // A custom field linked to a dictionary kind gets a wrapper carrying a relation to
                // active elements of that dictionary. Integer fields bind by Id and others by
                // Guid.
                if (customField.ElementKindGuid != null && customField.ElementKindGuid != Guid.Empty)
                {
                    PrilaDex.Common.Metadata.API.Metadata.DataRelation dataRelation = new()
                    {
                        DataType = "DictionaryElement",
                        Field = customField.Type == typeof(int) ? "Id" : "Guid",
                        DisplayMember = "Title",
                        Filters = new PrilaDex.Common.Metadata.API.Metadata.Filter[]
                        {
                                new PrilaDex.Common.Metadata.API.Metadata.RelatedDataFilter()
                                {
                                    DataType = "Dictionary",
                                    Value = $"{PrilaDex.Common.Metadata.API.Metadata.Common.DictionaryFieldNames.Guid} eq '{customField.ElementKindGuid}'"
                                },
                                new PrilaDex.Common.Metadata.API.Metadata.Filter()
                                {
                                    Value = $"{PrilaDex.Common.Metadata.API.Metadata.Common.DictionaryFieldNames.IsActive} eq true"
                                }
                        }
                    };

                    // The relation is passed serialised to XML, encoded with the platform default
                    // encoding, then Base64.
                    return new DictionaryTypeWrapper<T>(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(dataRelation.ToXml<PrilaDex.Common.Metadata.API.Metadata.DataRelation>())))
                    {
                        MetadataService = this,
                        Parent = parent,
                        ElementName = customField.XmlSymbol
                    };
                }
                else
                {
                    return new SimpleTypeWrapper<T>()
                    {
                        MetadataService = this,
                        Parent = parent,
                        ElementName = customField.XmlSymbol
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a string containing the corresponding element of the UI metadata with applied changes
        /// </summary>
        public object ApplyUIMetadataChanges(string uiMetadata = null)
        {
            // When no UI changes are pending, the given metadata is returned as is, including
            // null.
            if (_ChangedUIElements == null || _ChangedUIElements.Count == 0)
            {
                return uiMetadata;
            }

            if (string.IsNullOrEmpty(uiMetadata))
            {
                // With no input, the whole current UI document is returned, with the changes
                // already applied in place by SetAttribute.
                return _XmlUIMetadata;
            }
            else
            {
                XDocument xml = XDocument.Parse(uiMetadata);

                foreach (var changedElement in _ChangedUIElements)
                {
                    // Keys are "<element path>/<attribute>". The last segment is the attribute
                    // name and the rest selects the element.
                    var name = changedElement.Key.Name();
                    var parent = changedElement.Key.Parent();
                    xml.XPathSelectElement(parent)?.SetAttributeValue(name, changedElement.Value);
                }
                return xml;
            }
        }

        public object GetAttribute(XPath xPath, string attribute)
        {
            var path = GetUIPath(xPath);
            var element = XmlUIMetadata?.XPathSelectElement(path.Path);

            if (element == null) return null;

            return element.Attribute(attribute)?.Value;
        }

        public void SetAttribute(XPath xPath, string attribute, object value)
        {
            var path = GetUIPath(xPath);
            var el = XmlUIMetadata?.XPathSelectElement(path.Path);

            // Null values are ignored, so an attribute can never be removed through this method.
            if (el != null && value != null)
            {
                // Compares the new value with the attribute's string text. A non-string value such
                // as true never equals "true", so it is always written and recorded.
                if (!value.Equals(el.Attribute(attribute)?.Value))
                {
                    el.SetAttributeValue(attribute, value);

                    // Remembers the last control asked to take focus so scripts can force focus
                    // onto it.
                    if (attribute.Equals("IsFocused") && value != null && value.Equals(true))
                    {
                        FocusedUiItemXPath = path;
                    }

                    if (_ChangedUIElements == null)
                    {
                        _ChangedUIElements = new Dictionary<string, object>();
                    }                    
                    var key = XPathExtensions.Join(path, attribute);
                    _ChangedUIElements[key] = value;
                }
            }
        }

        public object GetUIParent(XPath xPath, UIMetadataNodes type = UIMetadataNodes.None, string name = null)
        {
            xPath = GetUIPath(xPath);
            if (XPath.IsNullOrEmpty(xPath))
            {
                return null;
            }
            string parentPath = xPath.Path;

            // Climbs ancestors until one matches the optional node type and Name attribute. It
            // returns null once the root is passed or a path does not resolve.
            while (true)
            {
                parentPath = XPathExtensions.Parent(parentPath);
                if (string.IsNullOrEmpty(parentPath))
                {
                    return null;
                }
                XElement el = XmlUIMetadata?.XPathSelectElement(parentPath);
                if (el == null)
                {
                    return null;
                }
                if (type != UIMetadataNodes.None)
                {
                    if (!el.Name.LocalName.Equals(type.ToString()))
                        continue;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    if (name.Equals(el.Attribute("Name")?.Value))
                        break;
                }
                else
                {
                    break;
                }
            };

            return new MetadataDTOWrapper { MetadataService = this, ElementName = parentPath };
        }

        public XPath GetUIPath(XPath xPath)
        {
            if (XmlUIMetadata == null)
            {
                throw new Exception("Brak definicji UI.");
            }

            if (XPath.IsNullOrEmpty(xPath))
            {
                throw new ArgumentException("Niepoprawna ścieżka do elementu.");
            }

            // UI paths are returned unchanged, and data paths without a mapping also fall through
            // unchanged.
            if (xPath.Type == XPathType.Ui)
            {
                return xPath;
            }

            // Lookups are case-insensitive because every key stored by Parse is lowered.
            var sPath = xPath.Path.ToLower();

            // _DataToUiPath is built by Parse(string) on the first XmlUIMetadata read, or here when
            // the metadata was supplied as an already parsed document.
            if (_DataToUiPath == null)
            {
                _DataToUiPath = new Dictionary<string, string>();
                Parse(XmlUIMetadata.Root, XPathExtensions.Root, XPathExtensions.Root);
            }
            if (_DataToUiPath.ContainsKey(sPath))
            {
                return new XPath(_DataToUiPath[sPath], XPathType.Ui);
            }

            // The fallback strips every "[n]" so that a row-specific data path can reuse the
            // mapping built for the template path, which carries no indexes.
            string basePath = Regex.Replace(sPath, indexPattern, "");

            if (!basePath.Equals(sPath) && _DataToUiPath.ContainsKey(basePath))
            {
                var elements = sPath.Split(new[] { XPathExtensions.Root }, StringSplitOptions.RemoveEmptyEntries);
                Dictionary<int, string> indexes = new Dictionary<int, string>();
                string current = string.Empty;
                foreach (var el in elements)
                {
                    current = XPathExtensions.JoinWithRoot(current, el);
                    if (el.Contains("["))
                    {
                        // Records where each indexed data segment's index must go in the UI path,
                        // keyed by the length of the mapped UI path of that segment's unindexed
                        // prefix. Example: data "/doc/lines/line[2]/udc1" with unindexed
                        // "/doc/lines/line" mapped to a 30-character UI path gives indexes[30] =
                        // "[2]".
                        indexes[_DataToUiPath[Regex.Replace(current, indexPattern, "")].Length] = el.Substring(el.IndexOf("["));
                    }

                }
                current = _DataToUiPath[basePath];
                // Inserts from the highest position down so that earlier insertions do not shift
                // the offsets of those still to come. Ascending order would put the indexes in the
                // wrong places.
                foreach (var index in indexes.OrderByDescending(x => x.Key))
                {
                    current = current.Insert(index.Key, index.Value);
                }

                // Caches the indexed path so the next lookup hits the exact-match branch. Keys are
                // lower case, matching the lowering in Parse.
                _DataToUiPath[sPath] = current;
                return new XPath(current, XPathType.Ui);
            }

            return xPath;
        }

        public string GetElementUIPath(string attributeValue, string attributeName = "Name")
        {
            if (XmlUIMetadata == null)
            {
                throw new Exception("Brak definicji UI.");
            }

            return XmlUIMetadata.GetXPath(attributeValue, attributeName);
        }

        /// <summary>
        /// Parsuje utworzony UI tree.
        /// Celem metody jest połączenie XPathUI z XPath Data co umożliwi przechodzenie na dowolny element UI za pomocą XPath Data (XPath dla XML Data)
        /// </summary>
        /// <param name="element">UI element</param>
        /// <param name="dataPath">Data path</param>
        /// <param name="uiPath">UI path</param>
        private void Parse(XElement element, string dataPath, string uiPath)
        {
            // Elements whose name is not a known UI node type, or that carry no data, are skipped
            // along with their whole subtree.
            if (!Enum.TryParse(element.Name.LocalName, out UIMetadataNodes type))
            {
                return;
            }
            if (type.IsDataless())
            {
                return;
            }
            var dataXPath = element.Attribute(nameof(ITextEditorUIDefinitionElement.DataXPath))?.Value;
            // An absolute DataXPath resets the data path, and a relative one extends the inherited
            // path. Without a DataXPath the element shares its parent's data path.
            if (!string.IsNullOrEmpty(dataXPath) && dataXPath.StartsWith(XPathExtensions.Root))
            {
                dataPath = dataXPath.ToLower();
            }
            else
            {
                dataPath = XPathExtensions.JoinWithRoot(dataPath, dataXPath ?? "").ToLower();
            }
            uiPath = element.GetXPath();

            // The first control mapped to a data path wins, so later controls bound to the same
            // data keep no entry.
            if (!_DataToUiPath.ContainsKey(dataPath))
            {
                _DataToUiPath[dataPath] = uiPath;
            }

            // Only container nodes pass their data path down to child controls.
            if (type.IsComplex() || type.IsCommandContainer())
            {
                element.Elements().ToList().ForEach(x => Parse(x, dataPath, uiPath));
            }
        }

        private XDocument Parse(string uiMetadata)
        {
            XDocument xml = XDocument.Parse(uiMetadata);
            _DataToUiPath = new Dictionary<string, string>();
            Parse(xml.Root, XPathExtensions.Root, XPathExtensions.Root);

            return xml;
        }

        /// <summary>
        /// Dodaje błąd walidacji w warstwie UI
        /// </summary>
        public void AddValidation(string message, MessageSeverity type = MessageSeverity.Error, string xPath = null)
        {
            ValidationMessages.Add(new DataFieldMessage() { Message = message, Severity = type, XPath = xPath });
        }

        public bool Validate(string xPath)
        {
            var messages = dataValidationService.Validate(xPath, GetValue(xPath));

            if (messages != null && messages.Count > 0)
            {
                ValidationMessages.AddRange(messages);
            }

            return messages?.Any(x => x.Severity == MessageSeverity.Error) != true;
        }

        #endregion Public Method

        #region Private

        private void InsertElement(string xPath, XElement xElement, int? position = null)
        {
            // Only the first element matching the parent path receives the insert.
            var elements = XmlData.XPathSelectElements(xPath.Parent());
            var element = elements.FirstOrDefault();

            if(element == null)
            {
                throw new Exception("Błąd implementacji: zły format danych, ścieżka nie istnieje '" + xPath.Parent() + "'");
            }

            if (position == null)
            {
                element.Add(xElement);
                return;
            }
            // Position 1 cannot go "after" any sibling, so AddFirst covers it. That keeps position
            // 1 working on an empty parent.
            if(position == 1)
            {
                element.AddFirst(xElement);
                return;
            }

            // Position is 1-based, and the new element goes after the sibling at position-1, which
            // is list index position-2. Example: position 3 goes after the second child. A
            // position beyond the child count plus one throws an index error.
            element.Elements().ToList()[(int)position - 2].AddAfterSelf(xElement);
        }
        private XElement CreateXElement(string xPath, string elementName, int? position=null, bool checkIfItemExist=true)
        {
            XElement xel = null;
            if (checkIfItemExist)
            {
                xel = XmlData.XPathSelectElements(xPath).FirstOrDefault();
                if (xel != null)
                {
                    // Returns null when the element already exists, so callers skip preparing it.
                    return null;
                }
            }
            xel = new XElement(elementName);
            InsertElement(xPath, xel, position);
            return xel;
        }

        private T GetCustomAttribute<T>(PropertyInfo property) where T: Attribute
        {
            foreach(var attribute in property.CustomAttributes)
            {
                if(attribute.AttributeType == typeof(T))
                {
                    var count = attribute.ConstructorArguments.Count;
                    object[] param = new object[count];
                    for(var i = 0; i < count; i++)
                    {
                        param[i] = attribute.ConstructorArguments[i].Value;
                    }
                    // Rebuilds the attribute from its constructor arguments only, so values set
                    // through named properties are lost.
                    return attribute.Constructor?.Invoke(param) as T;

                }
            }
            return default(T);
        }

        public void CreateItem(MetadataDTOWrapper item)
        {
            foreach (var propertyInfo in item.GetType().GetProperties())
            {
                MetadataDTOWrapper element = null;

                var xmlElement = GetCustomAttribute<XmlElementAttribute>(propertyInfo);
                if (xmlElement != null)
                {
                    element = propertyInfo.GetValue(item) as MetadataDTOWrapper;
                }
                else
                {
                    var xmlArrayItem = GetCustomAttribute<XmlArrayItemAttribute>(propertyInfo);
                    if (xmlArrayItem != null)
                    {
                        var collection = propertyInfo.GetValue(item) as CollectionTypeWrapper;
                        if (collection != null)
                        {
                            collection.collectionElementName = xmlArrayItem.ElementName;
                            collection.collectionElementType = xmlArrayItem.Type;
                        }
                    }
                }

                if (element != null)
                {
                    // Only properties marked XmlElement create their child elements. Collections
                    // just receive their row element name and type.
                    element.Create(this, item, xmlElement.ElementName);
                }
            }
        }

        private void PrepeareXElement<T>(XElement xElement, CollectionTypeWrapper parent)
        {
            foreach (var propertyInfo in typeof(T).GetProperties())
            {
                var xmlElement = GetCustomAttribute<XmlElementAttribute>(propertyInfo);
                if (xmlElement != null)
                {
                    XElement xChild = new XElement(xmlElement.ElementName);
                    xElement.Add(xChild);
                }
            }

            // Custom fields missing after the typed children are added with their initial value,
            // so new rows carry every defined custom field.
            foreach(var cf in GetCustomFieldsDefinitions(parent.ComplexDataName))
            {
                var element = xElement.Elements().Where(x=> x.Name == cf.XmlSymbol).FirstOrDefault();
                if(element == null)
                {
                    XElement xChild = new XElement(cf.XmlSymbol);
                    if(cf.InitValue != null)
                    {
                        xChild.Value = cf.InitValue.ToString();
                    }
                    xElement.Add(xChild);
                }
            }

           
        }

        public T AddItem<T>(CollectionTypeWrapper parent, int index, bool checkIfItemExist=false) where T: IMetadataDTOWrapper
        {
            SetModifyData();
            var item = (T)Activator.CreateInstance(parent.collectionElementType);
            // The wrapper index is 1-based, so the XPath built for zero-based index n points at
            // position n+1.
            item.Create(this, parent, parent.collectionElementName, index + 1);

            var xelement = CreateXElement(item.XPath, parent.collectionElementName, index+1, checkIfItemExist);
            if(xelement != null)
            {             
                PrepeareXElement<T>(xelement, parent);
            }

            if (parent.RegisterChanges.GetValueOrDefault(true))
            {
                // The whole collection element is registered as changed instead of the single row.
                ChangedData[parent.XPath] = XmlData.XPathSelectElements(parent.XPath).FirstOrDefault();
            }

            return item;
        }

        public T GetItem<T>(ICollectionTypeWrapper parent, int index) where T: IMetadataDTOWrapper
        {
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                int? count = parentElement?.Elements().ToList().Count;
                if (index < count)
                {
                    T item = (T)Activator.CreateInstance(parent.collectionElementType);
                    item.Create(this, parent, parent.collectionElementName, index + 1);
                    return item;
                }
            }
            return default(T);
        }

        public IList<T> GetItems<T>(ICollectionTypeWrapper parent) where T : IMetadataDTOWrapper
        {
            List<T> result = new List<T>();
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                var elements = parentElement.Elements().ToList();
                for (int index = 0; index < elements.Count; index++)
                {
                    T item = (T)Activator.CreateInstance(parent.collectionElementType);
                    item.Create(this, parent, parent.collectionElementName, (index + 1));
                    result.Add(item);
                }

            }
            return result;
        }
        private Dictionary<string, Type> GetColumnsTypes(ICollectionTypeWrapper parent, string[] columns)
        {
            Dictionary<string, Type> dict = new Dictionary<string, Type>();
            foreach (var property in columns)
            {
                // Assumes each column property is a generic wrapper and takes its first type
                // argument as the column's value type.
                dict[property] = parent.collectionElementType.GetProperty(property)?.PropertyType.GetGenericArguments().First();
            }
            return dict;
        }

        private T CreateItem<T>(XElement xRow, Dictionary<string, Type> types, ICollectionTypeWrapper parent, int idx, string[] columns) where T : LightDataRow
        {
            var retval = Activator.CreateInstance<T>();
            retval._Parent = parent;
            retval._Index = idx;
            // Rows start unmodified. SetItems writes back only rows later flagged as modified.
            retval._Modified = false;

            if (columns != null)
            {
                foreach (var column in columns)
                {
                    var colType = types[column];

                    object value = XmlConverter.ToType(xRow.Element(column)?.Value, colType);
                    var property = retval.GetType().GetProperty(column);
                    if (property == null)
                    {
                        throw new Exception($"Błąd wywołania funkcji CreateItem. Typ {typeof(T)} nie zawiera pola {column}.");
                    }
                    property.SetValue(retval, value);
                }
            }
            return retval;
        }

        public T GetItem<T>(ICollectionTypeWrapper parent, int idx, string[] columns) where T : LightDataRow
        {
            T result = default(T);
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                var types = GetColumnsTypes(parent, columns);

                var elements = parentElement.Elements().ToList();
                if(idx < elements.Count)
                {
                    result = this.CreateItem<T>(elements[idx], types, parent, idx, columns);
                }
            }
            return result;
        }

        public IList<T> GetItems<T>(ICollectionTypeWrapper parent, string[] columns) where T : LightDataRow
        {
            List<T> result = new List<T>();
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            { 
                var types = GetColumnsTypes(parent, columns);

                var elements = parentElement.Elements().ToList();

                for (int index = 0; index < elements.Count; index++)
                {
                    var item = this.CreateItem<T>(elements[index], types, parent, index, columns);

                    result.Add(item);
                }
            }

            return result;
        }

        public IList<T> GetItems<T>(ICollectionTypeWrapper parent, string column) where T : struct
        {
            List<T> result = new List<T>();
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                var elements = parentElement.Elements().ToList();

                for (int index = 0; index < elements.Count; index++)
                {
                    var item = new T();
                    var element = elements[index];
                    try
                    {
                        // A value that fails to convert leaves the default of T in place, so the
                        // result keeps one entry per row.
                        item = (T)XmlConverter.ToType(element.Element(column)?.Value, typeof(T));
                    }
                    catch
                    {
                        //NOP
                    }

                    result.Add(item);
                }
            }

            return result;
        }

        private void SetItem<T>(T row, XElement xRow, string[] columns, bool registerChanges) where T : LightDataRow
        {
            if (row == null || xRow == null) return;

            SetModifyData();

            foreach (var column in columns)
            {
                var xColumn = xRow.Element(column);
                if (xColumn == null)
                {
                    xColumn = new XElement(column);
                    xRow.Add(xColumn);
                }

                if (xColumn != null)
                {
                    var property = row.GetType().GetProperty(column);
                    if (property == null)
                    {
                        throw new Exception($"Błąd wywołania funkcji SetItem. Typ {typeof(T)} nie zawiera pola {column}.");
                    }
                    object value = property.GetValue(row);
                    // A null value is stored as empty element text instead of removing the
                    // element.
                    xColumn.Value = XmlConverter.ToString(value, true) ?? string.Empty;
                }
            }
            if (registerChanges)
            {
                ChangedData[xRow.GetXPath()] = xRow;
            }
        }

        public void SetItem<T>(IComplexTypeWrapper ob, T row, string[] props) where T : LightDataRow
        {
            IMetadataDTOWrapper parent = ob.Parent;
            XElement parentElement = (parent != null ? dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) : this.XmlData.Root) as XElement;
            if (parentElement != null)
            {
                var element = dataToValuesService.GetValueByXPath(this.XmlData, ob.XPath, typeof(XElement)) as XElement;
                if (element == null)
                {
                    element = new XElement(ob.ElementName);
                }

                // Changes are not registered per row here. The element is registered once below
                // under the wrapper's own path.
                SetItem<T>(row, element, props, false);
                if (element.Parent == null)
                {
                    parentElement.Add(element);
                }

                if (parent?.RegisterChanges.GetValueOrDefault(true) == true)
                {
                    ChangedData[ob.XPath] = element;
                }
            }
        }

        public void SetItems<T>(ICollectionTypeWrapper parent, IList<T> rows, string[] columns) where T : LightDataRow
        {
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                var modifiedItems = rows.Where(x => x._Modified).ToList();
                if (modifiedItems.Count > 0)
                {
                    var elements = parentElement.Elements().ToList();
                    foreach (var item in modifiedItems)
                    {
                        // Only rows already present are written back. Rows with a negative index
                        // are not handled at this point.
                        if (item._Index < elements.Count)
                        {
                            XElement element;
                            if (item._Index < 0)
                            {
                                element = new XElement(parent.collectionElementName);
                                parentElement.Add(element);
                            }
                            else
                            {
                                element = elements[item._Index];
                            }                   
                            
                            if (columns != null)
                            {
                                var tmpRow = item;
                                SetItem<T>(tmpRow, element, columns, parent.RegisterChanges.GetValueOrDefault(true));
                            }

                            if (item._AttributeChanges != null)
                            {
                                foreach (var attributeChanges in item._AttributeChanges)
                                {
                                    var xAttributes = element.Element(attributeChanges.Item1);
                                    if(xAttributes == null)
                                    {
                                        xAttributes = new XElement(attributeChanges.Item1);
                                        element.Add(xAttributes);
                                    }

                                    if(xAttributes != null)
                                    {
                                        // The attribute change is applied through the UI path of
                                        // the data element's XPath.
                                        XPath xPath = new XPath(xAttributes.GetXPath(), XPathType.Ui);
                                        
                                        SetAttribute(xPath, attributeChanges.Item2, attributeChanges.Item3);                                                                           
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void AddItems<TSrc, TDest>(CollectionTypeWrapper parent, IList<TSrc> rows, string[] columns) where TSrc : LightDataRow where TDest : IMetadataDTOWrapper
        {
            var parentElement = dataToValuesService.GetValueByXPath(this.XmlData, parent.XPath, typeof(XElement)) as XElement;
            if (parentElement != null)
            {
                SetModifyData();
                XElement element = null;
                var xpath = XPathExtensions.JoinWithRoot(parent.XPath, parent.collectionElementName);
                foreach (var item in rows)
                {
                    int? idx = null;
                    // A negative _Index marks a row to append, and a non-negative one is a
                    // zero-based insert position.
                    if(item._Index >= 0)
                    {
                        idx = item._Index + 1;
                    }

                    XElement newElement = null;
                    // Only the first new row is built from the type and custom-field template.
                    // Later rows clone it, then have their columns overwritten.
                    if (element == null)
                    {
                        newElement = CreateXElement(xpath, parent.collectionElementName, idx, false);
                        PrepeareXElement<TDest>(newElement, parent);
                        element = newElement;
                    }
                    else
                    {
                        newElement = new XElement(element);
                        InsertElement(xpath, newElement, idx);
                    }

                    if (columns != null)
                    {
                        var tmpRow = item;
                        SetItem<TSrc>(tmpRow, newElement, columns, false);
                    }

                    item._Parent = parent;
                    if (item._Index < 0)
                    {
                        // Appended rows receive their new zero-based position so they can later be
                        // written back through SetItems.
                        item._Index = newElement.Parent.Elements().Count() - 1;
                    }

                    if (parent.RegisterChanges.GetValueOrDefault(true))
                    {
                        ChangedData[parent.XPath] = XmlData.XPathSelectElements(parent.XPath).FirstOrDefault();
                    }
                }
            }
        }

        public void RemoveItem(string xPath, bool registerChanges)
        {
            SetModifyData();
            var elements = XmlData.XPathSelectElements(xPath);
            elements?.Remove();
            if (registerChanges)
            {
                string xpath = xPath.Parent();
                ChangedData[xpath] = XmlData.XPathSelectElements(xpath).FirstOrDefault();
            }
        }

        public bool MoveItem(CollectionTypeWrapper parent, int idxSource, int idxDestination)
        {
            var xelement = XPathExtensions.Join(parent.XPath, parent.collectionElementName);
            // Source and destination are zero-based, while XPath positions and InsertElement
            // positions are 1-based.
            var xSourceElement = XPathExtensions.MakeElementIndex(xelement, idxSource+1);
            XElement element = XmlData.XPathSelectElements(xSourceElement).FirstOrDefault();
            if(element != null)
            {
                SetModifyData();
                element.Remove();
                // The destination index counts positions after the source row has been removed.
                InsertElement(xelement, element, idxDestination+1);
            }
            return element!=null;
        }

        public int GetItemsCount(string xPath)
        {
            // Counts the child elements of every element matching the path, and returns 0 when
            // none match.
            return XmlData.XPathSelectElements(xPath)?.Elements()?.Count() ?? 0;
        }

        #endregion Private
    }
}
