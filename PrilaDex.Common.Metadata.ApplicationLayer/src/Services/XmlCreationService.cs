/*
 * Builds skeleton XML documents from data metadata and caches them. Complex definitions become
 * elements whose fields repeat MinOccurs times, and simple definitions become elements holding
 * their initial value. The cache is keyed by metadata XPath and shared under lockOb, and callers
 * always receive copies. Logging on registers for "ClasificationDefinition" data notifications,
 * which clear the cache. Logging off unregisters and clears it as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.API.Extensions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    /// <summary>
    ///   Serwis tworzący dokumenty XML z definicji danych
    /// </summary>
    public class XmlCreationService : IXmlCreationService
    {
        private readonly IDataMetadataObjectCreator dataMetadataObjectCreator;
        private readonly ICustomizationParamsRepository customizationParamsRepository;
        private readonly IDataNotificationsService notificationsService;
        private readonly IDataToValuesService dataToValuesService;
        /// <summary>
        /// Stored documents are never handed out directly, so callers cannot alter the cached copy.
        /// </summary>
        private readonly Dictionary<string, XDocument> initialDataCache = new Dictionary<string, XDocument>();
        private readonly object lockOb = new object();
        private bool? _DisableCache;
        /// <summary>
        /// Read once, on first use, and kept for the instance's lifetime. Null customization params
        /// mean caching stays enabled.
        /// </summary>
        private bool DisableCache
        {
            get
            {
                if (_DisableCache.HasValue == false)
                {
                    _DisableCache = customizationParamsRepository.GetCustomizationParams()?.IsDesignModeAvailable ?? false;
                }

                return _DisableCache.Value;
            }
        }

        public XmlCreationService(IDataMetadataObjectCreator dataMetadataObjectCreator, ILoginService loginService, ICustomizationParamsRepository customizationParamsRepository, IDataNotificationsService notificationsService, IDataToValuesService dataToValuesService)
        {
            this.dataMetadataObjectCreator = dataMetadataObjectCreator;
            this.customizationParamsRepository = customizationParamsRepository;
            this.notificationsService = notificationsService;
            this.dataToValuesService = dataToValuesService;

            loginService.UserLoggedOn += (s, e) =>
            {
                this.notificationsService.RegisterForDataNotifications(new[] { "ClasificationDefinition" }
                    , OnDataChangeNotification, null);
            };

            loginService.UserLoggedOff += (s, e) =>
            {
                this.notificationsService.UnregisterFromDataNotifications(new[] { "ClasificationDefinition" }
                    , OnDataChangeNotification);
                ClearCache();
            };
        }

        /// <summary>
        /// Pobiera dane inicjujące.
        /// </summary>
        public XDocument GetInitialData(DataMetadata dataMetadata)
        {
            // Lookup, build and store happen under one lock, and the nested lock in
            // GetInitialDataFromCache is re-entrant on the same thread.
            lock (lockOb)
            {
                var key = dataMetadata.XPath;
                var cacheValue = GetInitialDataFromCache(key);
                if (cacheValue != null)
                    return cacheValue;

                var document = new XDocument(CreateElement(dataMetadata));
                if (!DisableCache)
                {
                    initialDataCache[key] = document;
                }

                // Returns a copy, so changes by the caller never reach the cached document.
                return new XDocument(document);
            }
        }

        /// <summary>
        /// Pobiera dane inicjujące dla danych o nazwie <paramref name="dataName"/>.
        /// </summary>
        public XDocument GetInitialData(string dataName)
        {
            var key = XPathExtensions.JoinWithRoot(dataName);
            // A cache hit skips the metadata lookup entirely.
            var cacheValue = GetInitialDataFromCache(key);
            if (cacheValue != null)
                return cacheValue;

            var dataMetadata = dataMetadataObjectCreator.GetDataMetadata(dataName);
            return GetInitialData(dataMetadata);
        }

        public XDocument GetInitialDataFromXml(string dataMetadataXml)
        {
            var cacheValue = GetInitialDataFromCache(dataMetadataXml);
            if (cacheValue != null)
                return cacheValue;

            var dataMetadata = dataMetadataObjectCreator.GetDataMetadataFromXml(dataMetadataXml);
            return GetInitialData(dataMetadata);
        }

        public XDocument GetCacheInitialData(string dataName, Object data)
        {
            var result = GetInitialData(dataName);
            if (data == null)
                return result;

            // Only simple fields not marked SkipCacheInitialization are copied from data onto the
            // fresh copy, matched by XPath.
            var xPathList = dataMetadataObjectCreator.GetDataMetadata(dataName).GetAsFlatList(x => x is SimpleDataMetadata sdm && sdm.SkipCacheInitialization == false).Select(x => x.XPath);
            foreach(var xPath in xPathList)
            {
                //kopiowanie wartości z podanych danych
                var v = dataToValuesService.GetValueByXPath(data, xPath, null);
                dataToValuesService.SetValueByXPath(result, xPath, v);
            }

            return result;
        }

        private XDocument GetInitialDataFromCache(string key)
        {
            lock (lockOb)
            {
                if (initialDataCache.TryGetValue(key, out var result))
                    return new XDocument(result);

                return null;
            }
        }

        #region Private methods

        protected XElement CreateElement(DataMetadata dataMetadata)
        {
            if (dataMetadata is SimpleDataMetadata sdm)
                return CreateSimpleElement(sdm);
            if (dataMetadata is ComplexDataMetadata cdm)
                return CreateComplexElement(cdm);

            throw new ArgumentOutOfRangeException(nameof(dataMetadata));
        }

        protected XElement CreateComplexElement(ComplexDataMetadata dataMetadata)
        {
            // An optional single complex element produces no element, and parents skip the
            // resulting null.
            if (dataMetadata.MinOccurs == 0 && dataMetadata.MaxOccurs == 1)
                return null;

            var retVal = new XElement(dataMetadata.Name);

            // Minimalna liczba wystąpień
            for (var i = 0; i < dataMetadata.MinOccurs; i++)
            {
                foreach (var item in dataMetadata.Fields)
                {
                    var xElem = CreateElement(item);
                    if (xElem != null)
                        retVal.Add(xElem);
                }
            }

            return retVal;
        }



        protected XElement CreateSimpleElement(SimpleDataMetadata sdm)
        {
            var retVal = new XElement(sdm.Name);
            if (sdm.InitValue != null)
            {
                // A null InitValue leaves the element empty.
                retVal.Value = XmlConverter.ToString(sdm.InitValue, true);
            }

            return retVal;
        }
        #endregion

        #region Metody obsługujące notyfikacje

        private void OnDataChangeNotification(DataNotificationEventArgs e)
        {
            ClearCache();
        }

        private void ClearCache()
        {
            lock (lockOb)
            {
                initialDataCache.Clear();
            }
        }
        #endregion
    }
}
