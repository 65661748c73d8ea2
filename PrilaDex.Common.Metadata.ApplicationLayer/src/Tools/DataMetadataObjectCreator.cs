/*
 * Builds metadata objects for named data types from XML definitions and caches them per session in
 * a distributed cache. A request by name or by raw XML goes through GetDataMetadataImpl. That
 * method either builds the object directly through the base interpreter's recursive builders or
 * looks it up under a key that includes a reset timestamp, then initializes values on the object
 * it returns. The interpreter calls back into CreateComplexElement, CreateSimpleElement and
 * CreateEnumElement, which read child elements and attributes and share SetBasicProperties. A
 * complex type with a base type re-enters GetDataMetadata for that base. Logon, logoff and
 * classification-definition change notifications invalidate cached entries by bumping the
 * timestamp.
 */
using PrilaDex.Common.Metadata.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using Ext = PrilaDex.Common.Metadata.API.Extensions;
using Srv = PrilaDex.Common.Metadata.ApplicationLayer.Server;
using PrilaDex.Common.Metadata.API.Services;
using Microsoft.Extensions.Caching.Distributed;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Extensions;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using API = PrilaDex.Common.Metadata.API.Metadata;
    public class DataMetadataObjectCreator : DataMetadataInterpreter<API.DataMetadata>,
        IDataMetadataObjectCreator
    {
        /// <summary>
        /// Used by every element builder, through GetValidation, to turn a Validation element into
        /// validation metadata; it is created once per instance in the constructor.
        /// </summary>
        protected ValidationMetadataDeserializer validationDeserializer;
        private readonly ICustomizationParamsRepository customizationParamsRepository;
        private readonly IDistributedCache distributedCache;
        private readonly DistributedCacheHelper cacheHelper;
        private bool? _DisableCache = null; //null = flaga nie ustawiona
        /// <summary>
        /// Decided on first read and then fixed for the lifetime of this instance. It is true when
        /// the helper disables all caching or metadata caching; otherwise it is true only when the
        /// customization params report design mode as available, and false when those params are
        /// null.
        /// </summary>
        private bool DisableCache
        {
            get
            {
                if (!_DisableCache.HasValue)
                {
                    if (cacheHelper.DisableCache || cacheHelper.DisableMetadataCache) _DisableCache = true;
                }
                if (!_DisableCache.HasValue)
                {
                    _DisableCache = (customizationParamsRepository.GetCustomizationParams()?.IsDesignModeAvailable ?? false);
                }
                return _DisableCache.Value;
            }
        }

        /// <summary>
        /// Guards both cache lookups and the timestamp. Monitor locks are reentrant, so the nested
        /// GetDataMetadata call made from SetBaseTypeProperties on the same thread does not block.
        /// </summary>
        private readonly object lockObject = new();
        /// <summary>
        /// Part of every cache key, so replacing it with a new time makes entries stored under the
        /// old value unreachable; they are left to expire by their sliding expiration.
        /// </summary>
        private DateTime cacheStartedAt = DateTime.Now;

        public DataMetadataObjectCreator(
            IDataMetadataService dataMetadataService,
            IRIMetadataRepository riMetadataRepository,
            ILoginService loginService,
            ICustomizationParamsRepository customizationParamsRepository,
            IDistributedCache distributedCache,
            DistributedCacheHelper cacheHelper,
            IDataNotificationsService notificationsService) : base(dataMetadataService)
        {
            validationDeserializer = new();
            this.customizationParamsRepository = customizationParamsRepository;
            this.distributedCache = distributedCache;
            this.cacheHelper = cacheHelper;

            if (loginService.CurrentUser != null)
            {
                // this will give us an extra chance to register on DataService start (i.e. if login is called before DataService is created or subscriber is registered)
                notificationsService.RegisterForDataNotifications(["ClasificationDefinition"], OnDataChangeNotification);
            }
            // Every logon registers again, so change notifications resume after a logoff has
            // unregistered them.
            loginService.UserLoggedOn += (s, e) =>
            {
                notificationsService.RegisterForDataNotifications(["ClasificationDefinition"], OnDataChangeNotification);
            };
            // Logoff both stops notifications and resets the cache, so entries built for the
            // previous session are no longer found.
            loginService.UserLoggedOff += (s, e) =>
            {
                notificationsService.UnregisterFromDataNotifications(["ClasificationDefinition"], OnDataChangeNotification);

                ResetCache();
            };
        }

        #region IDataMetadataService

        public API.DataMetadata GetDataMetadata(string dataName)
        {
            // The builder receives the name joined by JoinWithRoot and starts the base
            // interpreter's recursion with no parent element.
            return GetDataMetadataImpl(new string[] { dataName }.JoinWithRoot(), key => GetDataMetadataRec(key, null));
        }
        public API.DataMetadata GetDataMetadataFromXml(string dataMetadata)
        {
            // The whole XML text serves as the key, so two strings that differ only in whitespace
            // are cached separately.
            return GetDataMetadataImpl(dataMetadata, key => GetDataMetadataRecFromXml(key));
        }
        private API.DataMetadata GetDataMetadataImpl(string key, Func<string, API.DataMetadata> dataMetaDataFunc)
        {
            // The lock is held across the build too, so concurrent callers wait while one builds,
            // and the timestamp cannot change in the middle of a lookup.
            lock (lockObject)
            {
                API.DataMetadata dataMetadata;
                if (DisableCache)
                {
                    dataMetadata = dataMetaDataFunc(key);
                }
                else
                {
                    // The key combines the source key, the class name, the reset timestamp text
                    // and, through the helper, the session id.
                    string cacheKey = cacheHelper.GetCacheKey(key, nameof(DataMetadataObjectCreator), cacheStartedAt.ToString());
                    API.DataMetadata cachedMetadata = distributedCache.Get<API.DataMetadata>(cacheKey);
                    if (cachedMetadata == null)
                    {
                        // On a miss the object is built and stored with the long sliding
                        // expiration; if the builder throws, the exception propagates and nothing
                        // is stored.
                        cachedMetadata = dataMetaDataFunc(key);
                        distributedCache.Set(cacheKey, cachedMetadata, cacheHelper.EntryOptionsLong);
                    }
                    // Callers receive a clone instead of the object that was stored.
                    dataMetadata = cachedMetadata.Clone();
                }

                // Runs on every return path, including when the cache is disabled.
                dataMetadata.InitializeValues(dataMetadata);
                return dataMetadata;
            }
        }

        #endregion IDataMetadataService

        #region Private methods

        /// <summary>
        /// Prefers the parent's child element over the element's own: with a Name child of A on the
        /// parent and B on the element, the result is A. An empty child on the parent still wins,
        /// because only null triggers the fallback. Returns null when neither has the child.
        /// </summary>
        private string GetElementValue(XElement element, XElement parent, string name)
        {
            var result = parent?.Element(name)?.Value;
            if (result == null)
            {
                var elem = element.Element(name);
                if (elem == null) return null;
                result = elem.Value;
            }
            return result;
        }

        /// <summary>
        /// Same precedence as GetElementValue, applied to attributes.
        /// </summary>
        private string GetAttributeValue(XElement element, XElement parent, string name)
        {
            var result = parent?.Attribute(name)?.Value;
            if (result == null)
            {
                var attr = element.Attribute(name);
                if (attr == null) return null;
                result = attr.Value;
            }
            return result;
        }

        /// <summary>
        /// Missing, empty or non-integer text yields 0, so an explicit 0 cannot be told apart from
        /// an absent value.
        /// </summary>
        private int GetElementValueAsInt(XElement element, XElement parent, string name)
        {
            var result = GetElementValue(element, parent, name);
            int iResult;
            if (!string.IsNullOrEmpty(result) && int.TryParse(result, out iResult))
                return iResult;
            return 0;
        }

        /// <summary>
        /// Missing or unparsable text yields false. bool.TryParse accepts only true or false, in
        /// any letter case, so a value of 1 also yields false here.
        /// </summary>
        private bool GetElementValueAsBool(XElement element, XElement parent, string name)
        {
            var result = GetElementValue(element, parent, name);
            bool bResult;
            if (!string.IsNullOrEmpty(result) && bool.TryParse(result, out bResult))
                return bResult;
            return false;
        }

        /// <summary>
        /// Fills the properties common to every kind of metadata, and an absent Name throws
        /// ArgumentException. VisibleName is assigned before GetValidation so the validation
        /// deserializer receives it, together with the declared type.
        /// </summary>
        protected void SetBasicProperties(API.DataMetadata dm, XElement element, XElement parent = null, Type type = null)
        {
            var visibleName = GetElementValue(element, parent, "VisibleName");
            dm.Name = GetElementValue(element, parent, "Name");
            if (string.IsNullOrEmpty(dm.Name))
                throw new ArgumentException(string.Format("Element typu '{0}' musi zawierać element '{1}'", element.Name, "Name"));
            dm.VisibleName = visibleName;
            dm.Description = GetElementValue(element, parent, "Description");
            dm.ErrorMessage = GetElementValue(element, parent, "ErrorMessage");
            dm.Validation = GetValidation(element, dm.VisibleName, type);
            dm.Modifiable = Deserialize<API.ModifiableMetadata>(element);
            var attr = GetAttributeValue(element, parent, "Override");
            // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws FormatException on
            // anything else; an absent attribute leaves the property unchanged.
            if (attr != null) dm.Override = XmlConvert.ToBoolean(attr);
            attr = GetAttributeValue(element, parent, "Final");
            if (attr != null) dm.Final = XmlConvert.ToBoolean(attr);
            attr = GetAttributeValue(element, parent, "Template");

            // Unlike Override and Final, a blank Template attribute is ignored instead of being
            // parsed.
            if (attr != null && !string.IsNullOrWhiteSpace(attr))
                dm.Template = XmlConvert.ToBoolean(attr);

            // Lock and notification settings apply only to complex metadata; missing numeric or
            // flag values fall back to 0 and false.
            if (dm is API.ComplexDataMetadata cdm)
            {
                cdm.NotificationDataName = GetElementValue(element, parent, "NotificationDataName");
                cdm.LockOwner = GetElementValueAsInt(element, parent, "LockOwner");
                cdm.LockType = GetElementValueAsInt(element, parent, "LockType");
                cdm.QueryLock = GetElementValueAsBool(element, parent, "QueryLock");
                cdm.CustomFieldsDefinitionId = GetAttributeValue(element, parent, "CustomFieldsDefinitionId");
            }

        }
        /// <summary>
        /// Only the element's own BaseType attribute is read, not the parent's. The base is loaded
        /// through GetDataMetadata, so it goes through the cache and the same reentrant lock.
        /// </summary>
        protected void SetBaseTypeProperties(API.ComplexDataMetadata cdm, XElement element, bool copyFieldsFromBaseType)
        {
            var bt = element?.Attribute("BaseType")?.Value;

            if (!string.IsNullOrEmpty(bt))
            {
                var btcdm = GetDataMetadata(bt) as API.ComplexDataMetadata;
                if (btcdm == null) throw new ArgumentException($"Element '{cdm.Name}' bazuje na typie '{cdm.BaseType}', którego utworzenie zakończyło się błędem.");
                // Base fields are added first, before CreateComplexElement adds the element's own
                // children.
                if (copyFieldsFromBaseType) btcdm.Fields.ForEach(x => cdm.Add(x));
                // The chain lists the direct base first, followed by its ancestors: if C is based
                // on B and B on A, then B holds A, and C holds B then A.
                cdm.BaseTypes = new List<string>();
                cdm.BaseTypes.Add(bt);
                if (btcdm.BaseTypes?.Count > 0) cdm.BaseTypes.AddRange(btcdm.BaseTypes);
            }
        }

        /// <summary>
        /// Maps each Notification's DataName to its XPath. Entries without a DataName are skipped,
        /// a missing XPath is stored as null, and a repeated DataName keeps the last XPath. Without
        /// a RelatedNotifications element the dictionary is not assigned.
        /// </summary>
        protected void SetRelatedNotifications(API.ComplexDataMetadata cdm, XElement element)
        {
            var relationsElement = element.Element("RelatedNotifications");
            if (relationsElement != null)
            {
                cdm.RelatedNotifications = new Dictionary<string, string>();
                foreach (var rel in relationsElement.Elements("Notification"))
                {
                    var dataName = rel.Attribute("DataName")?.Value;
                    if (!string.IsNullOrEmpty(dataName))
                    {
                        var xPath = rel.Attribute("XPath")?.Value;
                        cdm.RelatedNotifications[dataName] = xPath;
                    }
                }
            }
        }

        /// <summary>
        /// Creates complex element from the XElement
        /// </summary>
        /// <param name="root">Source element with element metadata</param>
        /// <param name="parent">Parent element with element metadata</param>
        /// <returns>Complex element</returns>
        protected override API.DataMetadata CreateComplexElement(XElement root, XElement parent = null)
        {
            // Occurrence limits come from the parent element, that is, from how this type is used
            // rather than from its own definition.
            var minOccurs = GetMinOccurs(parent);
            var maxOccurs = GetMaxOccurs(parent);
            // A maxOccurs above 1 makes this node a collection wrapper whose single child
            // describes one item.
            var collectionMaster = maxOccurs > 1;

            var cdm = new API.ComplexDataMetadata() { TargetType = parent?.Element("TargetType")?.Value, MinOccurs = minOccurs, MaxOccurs = maxOccurs };
            if (root.Element("InnerElements") == null)
                throw new ArgumentException($"Element '{cdm.Name}' typu 'ComplexDataMetadata' musi zawierać element 'InnerElements'");
            // Runs before SetBaseTypeProperties, which uses the name in its error message.
            SetBasicProperties(cdm, root, parent);
            // A collection wrapper does not copy base fields, because its only child is the item
            // created below.
            SetBaseTypeProperties(cdm, root, copyFieldsFromBaseType: !collectionMaster);
            SetRelatedNotifications(cdm, root);

            // The recursive call passes no parent, so the item takes its occurrence limits from
            // GetMinOccurs and GetMaxOccurs applied to null, and its basic properties from root
            // alone.
            if (collectionMaster)
                cdm.Add(CreateComplexElement(root));
            else
                foreach (var childElement in root.Element("InnerElements").Elements())
                {
                    // A child without TargetType is passed with an empty data name, together with
                    // the child element as parent; a null result is dropped.
                    var dataName = childElement.Element("TargetType")?.Value ?? "";
                    var child = GetDataMetadataRec(dataName, childElement);
                    if (child != null) cdm.Add(child);
                }
            return cdm;
        }

        /// <summary>
        /// Creates simple element from the XElement
        /// </summary>
        /// <param name="elem">Source element with element metadata</param>
        /// <returns>Simple element</returns>
        protected override API.DataMetadata CreateSimpleElement(XElement elem)
        {
            // DataType must resolve through Type.GetType, so types outside the calling assembly
            // and the core library need an assembly-qualified name.
            var dataType = elem.Attribute("DataType")?.Value;
            if (dataType == null)
                throw new ArgumentException($"Element typu 'SimpleDataMetadata' musi zawierać atrybut 'DataType'");
            var dtValue = Type.GetType(dataType);
            if (dtValue == null)
                throw new ArgumentException($"Wartość '{dataType}' nie jest prawidłowym typem dla elementu 'SimpleDataMetadata'.");

            bool nullable = false;
            var nullableNode = elem.Element("Nullable")?.Value;
            if (nullableNode != null)
                nullable = XmlConvert.ToBoolean(nullableNode);

            object value = null;
            var initValueNode = elem.Element("InitValue")?.Value;
            // Conversion runs for every non-nullable element, even one without InitValue, so such
            // an element gets whatever XmlConverter.ToType returns for null. A nullable element
            // without InitValue keeps null.
            if (!nullable || initValueNode != null)
            {
                try
                {
                    // Text that cannot be converted to the declared type is kept as the raw
                    // string; exceptions other than FormatException propagate.
                    value = XmlConverter.ToType(initValueNode, dtValue);
                }
                catch (FormatException) { value = elem.Element("InitValue")?.Value; }
            }

            bool skipCacheInitialization = false;
            var skipCacheInitializationNode = elem.Element("SkipCacheInitialization")?.Value;
            if (skipCacheInitializationNode != null)
                skipCacheInitialization = XmlConvert.ToBoolean(skipCacheInitializationNode);

            var sdm = new API.SimpleDataMetadata()
            {
                Type = dtValue,
                InitValue = value,
                DataRelation = Deserialize<API.DataRelation>(elem),
                CalculatedExpression = Deserialize<API.CalculatedExpression>(elem),
                IsNullable = nullable,
                SkipCacheInitialization = skipCacheInitialization
            };

            // Called after construction and without a parent, so only the element itself supplies
            // the common properties.
            SetBasicProperties(sdm, elem, type: dtValue);
            return sdm;
        }

        protected override API.DataMetadata CreateEnumElement(XElement elem)
        {
            var dataType = elem.Attribute("DataType")?.Value;
            if (dataType == null)
                throw new ArgumentException($"Element typu 'SimpleDataMetadata' musi zawierać atrybut 'DataType'");
            var dtValue = Type.GetType(dataType);
            if (dtValue == null)
                throw new ArgumentException($"Wartość '{dataType}' nie jest prawidłowym typem dla elementu 'SimpleDataMetadata'.");

            // Unlike simple elements, InitValue stays the raw string; PossibleValues takes the
            // text of each child in document order.
            var edm = new API.EnumDataMetadata()
            {
                Type = dtValue,
                PossibleValues = elem.Element("PossibleValues").Elements().Select(x => x.Value).ToList(),
                InitValue = elem.Element("InitValue")?.Value
            };

            SetBasicProperties(edm, elem, type: dtValue);
            return edm;
        }
        /// <summary>
        /// A missing Validation child is passed on as null, leaving its handling to the
        /// deserializer.
        /// </summary>
        protected API.ValidationMetadata GetValidation(XElement elem, string visibleName, Type type)
        {
            var element = elem.Element("Validation");

            return validationDeserializer.ParseValidation(element, visibleName, type);
        }

        #endregion

        /// <summary>
        /// Looks up the child named by the type's XmlRoot attribute, or by the type name when there
        /// is none, and deserializes it. For example, a type named DataRelation without XmlRoot
        /// reads the DataRelation child. A missing child yields default(T), which is null for
        /// reference types.
        /// </summary>
        protected T Deserialize<T>(XElement parent)
        {
            var elementName = typeof(T).Name;
            if (typeof(T).GetCustomAttributes(typeof(XmlRootAttribute), true).FirstOrDefault() is XmlRootAttribute root)
                elementName = root.ElementName;

            var elem = parent.Element(elementName);
            if (elem == null) return default(T);
            return elem.FromXElement<T>();
        }

        /// <summary>
        /// Any notification resets the whole cache. For a DataXPath notification carrying strings,
        /// each path is also turned into a valid data name, and its entry is removed under a key
        /// tagged DataMetadata with the current session id.
        /// </summary>
        private void OnDataChangeNotification(DataNotificationEventArgs e)
        {
            ResetCache();

            if (e.RelatedDataName.Equals("DataXPath"))
            {
                if (e.RelatedData is IEnumerable<string> dataXPaths)
                {
                    foreach (var xpath in dataXPaths)
                    {
                        distributedCache.Remove(cacheHelper.GetCacheKey(DataNameHelper.GetValidDataName(xpath), "DataMetadata"));
                    }
                }
            }
        }
        /// <summary>
        /// Taken under the lock so a lookup in progress finishes with the timestamp it started
        /// with.
        /// </summary>
        private void ResetCache()
        {
            lock (lockObject)
            {
                cacheStartedAt = DateTime.Now;
            }
        }

    }
}
