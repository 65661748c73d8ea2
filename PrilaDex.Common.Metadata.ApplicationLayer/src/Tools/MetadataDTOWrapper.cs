/*
 * Wraps one node of an XML data document, addressed by an XPath built from the chain of parent
 * wrappers, and sends reads and writes through the metadata manipulation service held in
 * MetadataService. A wrapper stores only its parent, element name and optional position. Its
 * XPath, root and change-registration flag are derived by walking up the Parent chain each time
 * they are read. Values, UI attributes, validation messages, rollback and change tracking are
 * passed to the service with the wrapper's path, while custom-field lookups go through the
 * concrete DataAndUIMetadataWrapper behind it. Create, or an initializer setting the same
 * properties, must run before any member that uses the service.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Data;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    public class MetadataDTOWrapper : IMetadataDTOWrapper
    {
        /// <summary>
        /// Explicit per-wrapper setting behind RegisterChanges; null means the value is inherited
        /// from the parent chain.
        /// </summary>
        private bool? _RegisterChanges;

        /// <summary>
        /// These accessors all read through MetadataWrapper, so each yields null when
        /// MetadataService is unset or is not a DataAndUIMetadataWrapper.
        /// </summary>
        public IDataToValuesService DataToValuesService => MetadataWrapper?.DataToValuesService;
        public IDatabaseService DatabaseService => MetadataWrapper?.DatabaseService;
        public IOperationsPermissionsService PermissionsDataService => MetadataWrapper?.PermissionsDataService;
        public IPopupUIService PopupUIService => MetadataWrapper?.PopupUIService;
        /// <summary>
        /// The factory is resolved again on every read, not cached here.
        /// </summary>
        public object XFactory => MetadataWrapper?.XFactoryResolver?.GetXFactory();

        public IDataAndUIMetadataManipulationService MetadataService { get; set; }
        public IServiceFactory ServiceFactory => MetadataWrapper?.ServiceFactory;
        public IMetadataDTOFactory MetadataDTOFactory => MetadataWrapper?.MetadataDTOFactory;

        /// <summary>
        /// Writes operationName into the given args object before passing it on, so the caller's
        /// args are changed as well.
        /// </summary>
        public virtual OperationResult ExecuteOperation(string operationName, ExecuteOperationArgs args)
        {
            args.OperationName = operationName;
            return MetadataWrapper.DataOperationsService.ExecuteOperation(args);
        }

        /// <summary>
        /// Climbs Parent links to the topmost wrapper and returns it only if that wrapper is a
        /// complex-type wrapper; otherwise the result is null.
        /// </summary>
        public IComplexTypeWrapper Root
        {
            get
            {
                IMetadataDTOWrapper root = this;
                while (root?.Parent != null)
                {
                    root = root.Parent;
                }

                return root as IComplexTypeWrapper;
            }
        }

        public IMetadataDTOWrapper Parent { get; internal set; }
        public string ElementName { get; internal set; }
        public int? Position { get; internal set; }
        /// <summary>
        /// Rebuilt from every ancestor on each read, so its cost grows with depth.
        /// </summary>
        public string XPath
        {
            get
            {
                string path = Parent == null ? ElementName : XPathExtensions.Join(Parent.XPath, ElementName);
                // A position of 2 appends "[2]" to the joined path, while a null or 0 position
                // appends nothing and the path then has no index.
                if (Position != null && Position != 0)
                {
                    path += string.Format("[{0}]", Position);
                }

                return path;
            }
        }

        /// <summary>
        /// Wraps the same path tagged as a data path for the attribute calls; a new instance is
        /// built on each read.
        /// </summary>
        public API.DTO.XPath DataXPath { get => new API.DTO.XPath(XPath, API.DTO.XPathType.Data); }

        /// <summary>
        /// The getter gives the stored value's string form or null; the setter goes through
        /// SetValue, so change registration follows RegisterChanges.
        /// </summary>
        public string Xml
        {
            get
            {
                return GetValue()?.ToString();
            }
            set
            {
                SetValue(value);
            }
        }

        public Action InsertBreakpoint { get; internal set; }

        /// <summary>
        /// The whole data document held by the service, not just this node; null when no service is
        /// set.
        /// </summary>
        protected object XmlData
        {
            get
            {
                return MetadataService?.GetXmlData();
            }
            set
            {
                MetadataService?.SetXmlData(value);
            }
        }

        /// <summary>
        /// Returns null rather than an empty dictionary when nothing has changed, so callers must
        /// check for null instead of counting.
        /// </summary>
        protected Dictionary<string, object> ChangedData
        {
            get
            {
                return MetadataWrapper?.ChangedData.Count > 0 ? MetadataWrapper?.ChangedData : null;
            }
        }

        protected List<DataFieldMessage> ValidationMessages
        {
            get
            {
                return MetadataWrapper?.ValidationMessages;
            }
        }

        /// <summary>
        /// Empty in this class, which makes the custom-field methods below return null unless a
        /// subclass supplies a name.
        /// </summary>
        internal virtual string ComplexDataName
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// True here; SimpleTypeWrapper overrides it to false.
        /// </summary>
        internal virtual bool HasInternalProperties
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Null whenever MetadataService is another implementation; members that call it directly
        /// need it to be non-null.
        /// </summary>
        internal DataAndUIMetadataWrapper MetadataWrapper => MetadataService as DataAndUIMetadataWrapper;

        private List<Filter> GetDictionaryFilters(string dictionaryName, bool isTradeDictionary)
        {
            // A name that parses as a Guid is matched on Guid, anything else on Shortcut; e.g.
            // "VAT" yields the filter value "Shortcut eq 'VAT'".
            string searchBy = Guid.TryParse(dictionaryName, out Guid guid) ? "Guid" : "Shortcut";
            return new List<Filter>()
            {
                new RelatedDataFilter()
                {
                    DataType = isTradeDictionary ? "TradeDictionary" : "Dictionary",
                    Value = searchBy + " eq '" + dictionaryName + "'"
                }
            };
        }

        /// <summary>
        /// Runs a Read operation at the root-joined DictionaryElement or TradeDictionaryElement
        /// path with the dictionary filter; the result is null if the operation returns nothing or
        /// its data is not a DictionaryElement sequence.
        /// </summary>
        public virtual IEnumerable<DictionaryElement> GetDictionaryElements(string dictionaryName, bool isTradeDictionary = false, bool readExtendedAttributes = true)
        {
            var execOperArgs = new ExecuteOperationArgs(XPathExtensions.JoinWithRoot(new[] { isTradeDictionary ? "TradeDictionaryElement" : "DictionaryElement" }), "Read", null)
                .AddParam("Filters", GetDictionaryFilters(dictionaryName, isTradeDictionary).ToArray())
                .AddParam("ReadExtendedAttributes", readExtendedAttributes);
            var operationResult = ExecuteOperation("Read", execOperArgs);
            return operationResult?.ResultData as IEnumerable<DictionaryElement>;
        }

        /// <summary>
        /// Only stores the four values and does not touch the data document.
        /// </summary>
        public virtual void Create(IDataAndUIMetadataManipulationService metadataService, IMetadataDTOWrapper parent, string elementName, int? position = null)
        {
            MetadataService = metadataService;
            Parent = parent;
            ElementName = elementName;
            Position = position;
        }

        /// <summary>
        /// Lists only public properties marked with XmlElementAttribute, each by its own ToString;
        /// when there are none it falls back to the default type-name string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("type: " + GetType().Name);
            sb.AppendLine("{");
            int c = 0;
            foreach (var prop in GetType().GetProperties())
            {
                var attr = prop.GetCustomAttribute<XmlElementAttribute>();
                if (attr != null)
                {
                    sb.AppendLine("  " + prop.Name + " => " + prop.GetValue(this).ToString());
                    c++;
                }
            }

            sb.AppendLine("}");
            if (c <= 0)
            {
                return base.ToString();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Built fresh on each read from the changed-data entries at or beneath this wrapper's
        /// path.
        /// </summary>
        public Dictionary<string, object> Changes
        {
            get
            {
                Dictionary<string, object> changes = new Dictionary<string, object>();
                // A key matches when it equals this path or continues it with a child step or an index.
                var relatedChangedData = MetadataWrapper?.ChangedData.Where(x => IsPathOrBeneath(x.Key, XPath));
                List<string> pathsToSkip = new List<string>();
                // Entries stored as XElement are replaced by the current XML of the first element
                // their key selects in the document.
                foreach (var item in relatedChangedData.Where(x => x.Value is XElement))
                {
                    // The key itself is used as an XPath query against the whole document.
                    var elements = MetadataWrapper.XmlData.XPathSelectElements(item.Key);
                    if (elements.Any())
                    {
                        // An entry whose path matches no element keeps its stored value below.
                        changes.Add(item.Key, elements.FirstOrDefault().ToString());
                        // Entries at or beneath a matched key are left out below, since that
                        // element's XML already contains them; this also keeps the matched key
                        // from being added a second time.
                        pathsToSkip.Add(item.Key);
                    }
                }
                foreach (var item in relatedChangedData.Where(x => !pathsToSkip.Any(path => IsPathOrBeneath(x.Key, path))))
                {
                    changes.Add(item.Key, item.Value);
                }
                return changes;
            }
        }

        /// <summary>
        /// A bare prefix test would also match siblings sharing a prefix; for path "A/Item",
        /// "A/Item/Name" and "A/Item[2]" match but "A/Items" does not.
        /// </summary>
        private static bool IsPathOrBeneath(string key, string path)
        {
            return key.StartsWith(path) && (key.Length == path.Length || key[path.Length] == '/' || key[path.Length] == '[');
        }

        /// <summary>
        /// Rebuilds Changes, including its XPath queries, on every call.
        /// </summary>
        public bool IsChanged => Changes.Count() > 0;

        /// <summary>
        /// Reads the current element at this path and writes it back with registration forced on,
        /// so the node is recorded as changed.
        /// </summary>
        public virtual void SetModified()
        {
            MetadataService.SetValue(DataToValuesService.GetValueByXPath(XmlData, XPath, typeof(XElement)), XPath, true);
        }

        protected object GetOriginalValue()
        {
            return MetadataService.GetOriginalValue(XPath);
        }

        protected object GetValue()
        {
            return MetadataService.GetValue(XPath);
        }

        /// <summary>
        /// Whether the service records the change follows RegisterChanges, which may come from an
        /// ancestor.
        /// </summary>
        protected void SetValue(object value)
        {
            MetadataService.SetValue(value, XPath, RegisterChanges ?? true);
        }

        /// <summary>
        /// Compares case-insensitively; with withoutIndexes every numeric predicate is stripped
        /// from both sides first, so "Doc/Item[3]/Name" matches "doc/item[1]/name".
        /// </summary>
        public bool IsField(string path, bool withoutIndexes = false)
        {
            if (!withoutIndexes)
            {
                return String.Compare(path, XPath, true) == 0;
            }
            var pathWithouIndices = Regex.Replace(path, @"\[\d+\]", string.Empty);
            var relWithoutIndices = Regex.Replace(XPath, @"\[\d+\]", string.Empty);
            return String.Compare(pathWithouIndices, relWithoutIndices, true) == 0;
        }

        public void RollbackDataChanges()
        {
            MetadataService.RollbackDataChanges(XPath);
        }

        public object GetAttribute(string attribute)
        {
            return MetadataService.GetAttribute(DataXPath, attribute);
        }

        public void SetAttribute(string attribute, object value)
        {
            MetadataService.SetAttribute(DataXPath, attribute, value);
        }

        /// <summary>
        /// These attribute properties go through the service keyed by DataXPath, unlike
        /// GetXmlElementAttribute below, which reads the XML element itself.
        /// </summary>
        public object BackgroundColor
        {
            get
            {
                return MetadataService.GetAttribute(DataXPath, "BackgroundColor");
            }

            set
            {
                MetadataService.SetAttribute(DataXPath, "BackgroundColor", value);
            }
        }

        public string DescriptionValue
        {
            get
            {
                return MetadataService.GetAttribute(DataXPath, "Description")?.ToString();
            }

            set
            {
                MetadataService.SetAttribute(DataXPath, "Description", value);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return MetadataService.GetAttribute(DataXPath, "ErrorMessage")?.ToString();
            }

            set
            {
                MetadataService.SetAttribute(DataXPath, "ErrorMessage", value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                var value = MetadataService.GetAttribute(DataXPath, "IsReadOnly");
                // Convert.ToBoolean turns a missing (null) attribute into false; a stored string
                // must read "True" or "False" in any casing or the conversion throws.
                return Convert.ToBoolean(value);
            }
            set
            {
                MetadataService.SetAttribute(DataXPath, "IsReadOnly", value);
            }
        }
        public bool IsVisible
        {
            get
            {
                var value = MetadataService.GetAttribute(DataXPath, "IsVisible");
                return Convert.ToBoolean(value);
            }
            set
            {
                MetadataService.SetAttribute(DataXPath, "IsVisible", value);
            }
        }

        public string VisibleName
        {
            get
            {
                return MetadataService.GetAttribute(DataXPath, "VisibleName")?.ToString();
            }
            set
            {
                MetadataService.SetAttribute(DataXPath, "VisibleName", value);
            }
        }

        /// <summary>
        /// Gives null when the service returns something that is not a MetadataDTOWrapper; the two
        /// variants below narrow the search by node type or by name.
        /// </summary>
        public IMetadataDTOWrapper GetUIParent()
        {
            return MetadataWrapper.GetUIParent(DataXPath) as MetadataDTOWrapper;
        }

        public IMetadataDTOWrapper GetUIParentByType(UIMetadataNodes type)
        {
            return MetadataWrapper.GetUIParent(DataXPath, type) as MetadataDTOWrapper;
        }

        public IMetadataDTOWrapper GetUIParentByName(string name)
        {
            return MetadataWrapper.GetUIParent(DataXPath, name: name) as MetadataDTOWrapper;
        }

        /// <summary>
        /// A null or empty xPath attaches the message to this wrapper's own path; the same rule
        /// holds for every Add method below.
        /// </summary>
        public void AddInfo(string message, string xPath = null)
        {
            MetadataService.AddValidation(message, MessageSeverity.Info, String.IsNullOrEmpty(xPath) ? XPath : xPath);
        }

        public void AddWarning(string message, string xPath = null)
        {
            MetadataService.AddValidation(message, MessageSeverity.Warning, String.IsNullOrEmpty(xPath) ? XPath : xPath);
        }

        /// <summary>
        /// Each message is added separately, all on the same path.
        /// </summary>
        public void AddWarnings(IEnumerable<string> messages, string xPath = null)
        {
            foreach (var item in messages)
            {
                MetadataService.AddValidation(item, MessageSeverity.Warning, String.IsNullOrEmpty(xPath) ? XPath : xPath);
            }
        }

        public void AddError(string message, string xPath = null)
        {
            MetadataService.AddValidation(message, MessageSeverity.Error, String.IsNullOrEmpty(xPath) ? XPath : xPath);
        }

        public void AddErrors(IEnumerable<string> messages, string xPath = null)
        {
            foreach (var item in messages)
            {
                MetadataService.AddValidation(item, MessageSeverity.Error, String.IsNullOrEmpty(xPath) ? XPath : xPath);
            }
        }

        public void AddMessage(string message, MessageSeverity messageSeverity, string xPath = null)
        {
            MetadataService.AddValidation(message, messageSeverity, String.IsNullOrEmpty(xPath) ? XPath : xPath);
        }

        public virtual bool Validate()
        {
            return MetadataService.Validate(XPath);
        }

        /// <summary>
        /// Resolves each name as a public property of this runtime type and keeps only those
        /// holding a MetadataDTOWrapper; names with no such property are skipped, so the result can
        /// be shorter than the input.
        /// </summary>
        public IList<IMetadataDTOWrapper> GetFields(IList<string> fieldsNames)
        {
            if (String.IsNullOrEmpty(ComplexDataName))
            {
                return null;
            }
            var res = new List<IMetadataDTOWrapper>();
            foreach (var fieldName in fieldsNames)
            {
                if (GetType().GetProperty(fieldName)?.GetValue(this) is MetadataDTOWrapper field)
                {
                    res.Add(field);
                }
            }
            return res;
        }

        public ISimpleTypeWrapper<T> GetCustomField<T>(string name)
        {
            if (!String.IsNullOrEmpty(ComplexDataName))
            {
                ISimpleTypeWrapper<T> result = MetadataWrapper.GetCustomField<T>(ComplexDataName, name, this);
                return result;
            }
            return null;
        }

        public ISimpleTypeWrapper<T> GetCustomFieldBySymbol<T>(string symbol)
        {
            if (!String.IsNullOrEmpty(ComplexDataName))
            {
                ISimpleTypeWrapper<T> result = MetadataWrapper.GetCustomFieldBySymbol<T>(ComplexDataName, symbol, this);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Picks the typed accessor from the field's definition; a missing field or a null string
        /// value returns null before the type is checked.
        /// </summary>
        public object GetCustomFieldValueBySymbol(string symbol, bool getDisplayValueForDictionary = false)
        {
            var definition = GetCustomFieldsDefinitions().FirstOrDefault(d => d.Symbol == symbol);
            var propValue = GetCustomFieldBySymbol<string>(symbol);
            if (propValue == null || propValue.Value == null)
            {
                return null;
            }
            // A non-empty ElementKindGuid marks a dictionary field: its int id is returned, or its
            // display value when requested, and an id of 0 counts as no value.
            if ((definition.ElementKindGuid ?? Guid.Empty) != Guid.Empty)
            {
                var dictPropValue = GetDictionaryCustomFieldBySymbol<int>(symbol);
                if (dictPropValue == null || dictPropValue.Value == 0)
                {
                    return null;
                }
                if (getDisplayValueForDictionary)
                {
                    return dictPropValue.DisplayValue;
                }
                return dictPropValue.Value;
            }
            if (definition.Type == typeof(decimal))
            {
                return GetCustomFieldBySymbol<decimal>(symbol).Value;
            }
            if (definition.Type == typeof(double))
            {
                return GetCustomFieldBySymbol<double>(symbol).Value;
            }
            if (definition.Type == typeof(DateTime))
            {
                return GetCustomFieldBySymbol<DateTime>(symbol).Value;
            }
            // Int16, Int32 and Int64 fields all come back boxed as Int64, so callers comparing
            // with an int must convert.
            if (definition.Type == typeof(Int32) || definition.Type == typeof(Int64) || definition.Type == typeof(Int16))
            {
                return GetCustomFieldBySymbol<Int64>(symbol).Value;
            }
            if (definition.Type == typeof(Boolean))
            {
                return GetCustomFieldBySymbol<Boolean>(symbol).Value;
            }
            // Any type not listed above is returned as its string value.
            return GetCustomFieldBySymbol<string>(symbol).Value;
        }

        /// <summary>
        /// Null also when the field exists but is not a DictionaryTypeWrapper&lt;T&gt;; the
        /// BySymbol variant below follows the same rule.
        /// </summary>
        public IDictionaryTypeWrapper<T> GetDictionaryCustomField<T>(string name)
        {
            if (!String.IsNullOrEmpty(ComplexDataName))
            {
                IDictionaryTypeWrapper<T> result = MetadataWrapper.GetCustomField<T>(ComplexDataName, name, this) as DictionaryTypeWrapper<T>;
                return result;
            }
            return null;
        }

        public IDictionaryTypeWrapper<T> GetDictionaryCustomFieldBySymbol<T>(string symbol)
        {
            if (!String.IsNullOrEmpty(ComplexDataName))
            {
                IDictionaryTypeWrapper<T> result = MetadataWrapper.GetCustomFieldBySymbol<T>(ComplexDataName, symbol, this) as DictionaryTypeWrapper<T>;
                return result;
            }
            return null;
        }

        public IList<CustomFieldDefinition> GetCustomFieldsDefinitions(Type type = null)
        {
            if (String.IsNullOrEmpty(ComplexDataName))
            {
                return null;
            }
            IList<CustomFieldDefinition> results = MetadataWrapper.GetCustomFieldsDefinitions(ComplexDataName);
            if (type is null)
            {
                return results;
            }
            // Uses exact type equality, and a definition with a null Type is dropped whenever a
            // type is given.
            return results.Where(x => x.Type?.Equals(type) ?? false).ToList();
        }

        /// <summary>
        /// When some definitions do not map to typed properties, it builds a plain wrapper for
        /// every definition instead. These wrappers take this wrapper as their parent.
        /// </summary>
        public IList<IMetadataDTOWrapper> GetCustomFields(Type type = null)
        {
            if (String.IsNullOrEmpty(ComplexDataName))
            {
                return null;
            }

            var fieldsNames = MetadataWrapper.GetCustomFieldsDefinitions(ComplexDataName);

            if (type != null)
            {
                fieldsNames = fieldsNames.Where(x => x.Type.Equals(type)).ToList();
            }

            // Typed properties are looked up by each definition's XmlSymbol.
            var fields = GetFields(fieldsNames.Select(x => x.XmlSymbol).ToList());
            // Typed wrappers are returned only when every definition mapped; with 5 definitions
            // but 4 matching properties, plain wrappers are built for all 5.
            if (fields.Count == fieldsNames.Count)
            {
                return fields;
            }

            // These wrappers get no Position and no own RegisterChanges setting, so they inherit
            // change registration from this wrapper.
            return fieldsNames.Select(x => new MetadataDTOWrapper()
            {
                MetadataService = MetadataWrapper,
                Parent = this,
                ElementName = x.XmlSymbol
            }).Cast<IMetadataDTOWrapper>().ToList();
        }

        /// <summary>
        /// This version reports any two wrappers as equal; SimpleTypeWrapper overrides both methods
        /// to compare values.
        /// </summary>
        public virtual bool AreEqual(IMetadataDTOWrapper other, string[] fieldNames = null)
        {
            return true;
        }

        public virtual bool AreEqualWithoutFields(IMetadataDTOWrapper other, string[] fieldNames)
        {
            return true;
        }

        /// <summary>
        /// Reads the attribute straight from the element at this path; null if either the element
        /// or the attribute is missing.
        /// </summary>
        public string GetXmlElementAttribute(string attribute)
        {
            return ((XElement)DataToValuesService.GetValueByXPath(XmlData, XPath, typeof(XElement)))?.Attribute(attribute)?.Value;
        }

        /// <summary>
        /// Goes through no SetValue call, unlike the value setters; a null value removes the
        /// attribute and a missing element makes the call do nothing.
        /// </summary>
        public void SetXmlElementAttribute(string attribute, string value)
        {
            ((XElement)DataToValuesService.GetValueByXPath(XmlData, XPath, typeof(XElement)))?.SetAttributeValue(attribute, value);
        }

        public string ModificationStatus
        {
            get => GetXmlElementAttribute("ModificationStatus");
            set => SetXmlElementAttribute("ModificationStatus", value);
        }

        /// <summary>
        /// Taken from the root element's attribute; a missing or unparsable value counts as
        /// Regular.
        /// </summary>
        public DataTransferMode GetDataTransferMode()
        {
            if (Enum.TryParse(Root.GetXmlElementAttribute("DataTransferMode"), out DataTransferMode dataTransferMode))
            {
                return dataTransferMode;
            }
            return DataTransferMode.Regular;
        }

        public XmlElementChangeType? GetModificationStatus()
        {
            // Stworzenie nowego rekordu głównego w trybie "Regular" nie zawiera "ModificationStatus".
            if (GetDataTransferMode() == DataTransferMode.Regular)
            {
                // In Regular mode the Id child decides: Id 0 means New, and any other Id, or an Id
                // that cannot be read as an int, means Updated.
                var idValue = DataToValuesService.GetValueByXPath(XmlData, XPathExtensions.JoinWithRoot(XPath, "Id"), typeof(int)) as int?;
                if (idValue != null)
                {
                    return idValue == 0 ? XmlElementChangeType.New : XmlElementChangeType.Updated;
                }
                return XmlElementChangeType.Updated;
            }
            // In other modes a missing or unrecognised ModificationStatus attribute gives null.
            if (Enum.TryParse(ModificationStatus, out XmlElementChangeType status))
            {
                return status;
            }
            return null;
        }

        /// <summary>
        /// The nearest wrapper up the chain with an explicit value decides, and true is the default
        /// when none has one; setting null restores inheritance.
        /// </summary>
        public bool? RegisterChanges
        {
            get
            {
                return _RegisterChanges ?? Parent?.RegisterChanges ?? true;
            }
            set
            {
                _RegisterChanges = value;
            }
        }
    }
}
