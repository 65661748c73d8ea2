/*
 * Serves Read and New operations for dictionary element data, loading elements from one of three
 * sources and caching each loaded list in a MemoryCache. ExecuteRead turns the Filters parameter
 * into a dictionary shortcut or guid, optional server-side filter parameters and in-memory flags.
 * It builds a cache key from these, reserves a CachedDictionary entry under a lock on the cache,
 * then fills that entry under a lock on the entry itself. Closing the database or a
 * dictionary-level data notification empties the whole cache. An element notification that carries
 * its Dictionary removes only the keys for that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Caching;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.API.Extensions;
using Microsoft.Extensions.Logging;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	/// <summary>
	/// Accepts only the four paths in DataXPaths; any other path or operation gets the
	/// not-implemented error result.
	/// </summary>
	public class DictionaryDataOperationsService : IDataOperationsService
	{
		private readonly ITradeDictionaryElementsService tradeDictionaryElementsService;
		private readonly IDictionaryElementsRepository dictionaryElementsRepository;
		private readonly IMemoryElementsRepository memoryDataRepository;
		private readonly DictionaryDataMetadataGenerator dictionaryDataMetadataGenerator;
		private readonly EntityFromDataMetadataCreator entityFromDataMetadataCreator;
		private readonly ILogger logger;
		/// <summary>
		/// Values are CachedDictionary entries keyed by GetDictElemsCacheKey; every check-then-set
		/// or clear in this class runs under lock(readCache).
		/// </summary>
		private readonly MemoryCache readCache = new MemoryCache("DictionaryDataOperationsServicereadCache");
		private CacheItemPolicy readCacheItemPolicyLong;
		private CacheItemPolicy readCacheItemPolicyShort;

		/// <summary>
		/// Created on first use; the one-hour sliding expiration applies to reads with no
		/// server-side filter parameters, and each access to an entry restarts its hour.
		/// </summary>
		private CacheItemPolicy ReadCacheItemPolicyLong
		{
			get
			{
				if (readCacheItemPolicyLong == null)
				{
					readCacheItemPolicyLong = new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(1) };
				}
				return readCacheItemPolicyLong;
			}
		}

		/// <summary>
		/// Five-second sliding expiration, chosen whenever server-side filter parameters exist,
		/// because each parameter combination gets its own key.
		/// </summary>
		private CacheItemPolicy ReadCacheItemPolicyShort
		{
			get
			{
				if (readCacheItemPolicyShort == null)
				{
					readCacheItemPolicyShort = new CacheItemPolicy {SlidingExpiration = TimeSpan.FromSeconds(5) };
				}
				return readCacheItemPolicyShort;
			}
		}

		/// <summary>
		/// Cache entry whose element list starts null and is filled later; the stored data path
		/// decides which source fills it.
		/// </summary>
		private class CachedDictionary
		{
			private readonly string dataXPath;
			/// <summary>
			/// Null means not loaded yet; once loaded it holds a materialized list, so enumerating
			/// it again does not query the source.
			/// </summary>
			public IEnumerable<DictionaryElement> elements;

			public bool IsTradeDictionary
			{
				get
				{
					return string.Equals(dataXPath, XPathExtensions.JoinWithRoot(new object[] { "TradeDictionaryElement" }));
				}
			}

			public bool IsCommonDictionary
			{
				get
				{
					return string.Equals(dataXPath, XPathExtensions.JoinWithRoot(new object[] { "DictionaryElement" }));
				}
			}

			public bool IsMemoryDictionary
			{
				get
				{
					return string.Equals(dataXPath, XPathExtensions.JoinWithRoot(new object[] { "MemoryDictionaryElement" }));
				}
			}

			public CachedDictionary(string dataXPath)
			{
				this.dataXPath = dataXPath;
				elements = null;
			}
		}

		/// <summary>
		/// Both subscriptions call handlers that take the cache lock before clearing, so they
		/// cannot interleave with a read's reserve or store steps.
		/// </summary>
		public DictionaryDataOperationsService(ITradeDictionaryElementsService tradeDictionaryElementsService,
			IDictionaryElementsRepository dictionaryElementsRepository, IMemoryElementsRepository memoryDataRepository,
			IDatabaseManager databaseManager, IDataNotificationsService notificationsService, DictionaryDataMetadataGenerator dictionaryDataMetadataGenerator,
			EntityFromDataMetadataCreator entityFromDataMetadataCreator, ILogger logger
		){
			this.tradeDictionaryElementsService = tradeDictionaryElementsService;
			this.dictionaryElementsRepository = dictionaryElementsRepository;
			this.memoryDataRepository = memoryDataRepository;
			this.dictionaryDataMetadataGenerator = dictionaryDataMetadataGenerator;
			this.entityFromDataMetadataCreator = entityFromDataMetadataCreator;
			this.logger = logger;

			databaseManager.DatabaseClosed += DatabaseManager_DatabaseClosed;

			notificationsService.RegisterForDataNotifications(new string[]{ "Dictionary", "DictionaryElement", "TradeDictionary", "TradeDictionaryElement" },
				OnDataChangeNotification);
		}

		private void DatabaseManager_DatabaseClosed(object sender, DatabaseEventArgs e)
		{
			lock(readCache)
			{
				ClearCache();
			}
		}

		/// <summary>
		/// Notifications named after a whole dictionary type drop every entry, since any list may
		/// be affected.
		/// </summary>
		private void OnDataChangeNotification(DataNotificationEventArgs e)
		{
			if(string.Equals(e.DataName, "Dictionary")
				|| string.Equals(e.DataName, "TradeDictionary")
				|| string.Equals(e.DataName, "MemoryDictionary"))
			{
				lock(readCache)
				{
					ClearCache();
				}
			}
			else if(e.RelatedData is Dictionary dict)
			{
				// Removes both readExtendedAttributes variants by shortcut and by guid; keys that
				// include server filter parameters are not listed here and live until their
				// five-second expiry.
				var cacheKeysToRemove = new List<string>();

				if(!string.IsNullOrEmpty(dict.Shortcut))
				{
					cacheKeysToRemove.Add(GetDictElemsCacheKey(e.DataName, dict.Shortcut, Guid.Empty, false));
					cacheKeysToRemove.Add(GetDictElemsCacheKey(e.DataName, dict.Shortcut, Guid.Empty, true));
				}

				if(dict.Guid != Guid.Empty)
				{
					cacheKeysToRemove.Add(GetDictElemsCacheKey(e.DataName, string.Empty, dict.Guid, false));
					cacheKeysToRemove.Add(GetDictElemsCacheKey(e.DataName, string.Empty, dict.Guid, true));
				}

				lock(readCache)
				{
					ClearCache(cacheKeysToRemove.ToArray());
				}
			}
		}

		/// <summary>
		/// Shortcut wins over guid. Example: root-joined "DictionaryElement", shortcut "VAT",
		/// extended true gives "DictionaryElement_VAT_True"; with additionalParams {"Code":"A"} it
		/// becomes "DictionaryElement_VAT_True_Code_A".
		/// </summary>
		private string GetDictElemsCacheKey(string dataXPath, string dictShortcut, Guid dictGuid, bool readExtendedAttributes,
            Dictionary<string, object> additionalParams = null)
		{
			// Throws when neither identifier is set, so a Read without a shortcut or guid filter
			// fails here with an ArgumentException.
			if(string.IsNullOrEmpty(dictShortcut) && dictGuid == Guid.Empty)
			{
				throw new ArgumentException("GetDictElemsCacheKey: Niepoprawne parametry: dictShortcut, dictGuid");
			}

			// Stripping the root makes a path with or without the root prefix give the same key,
			// so handlers that pass e.DataName can hit keys built from operation paths.
			if(dataXPath.StartsWith(XPathExtensions.Root))
			{
				dataXPath = dataXPath.Remove(0, XPathExtensions.Root.Length);
			}

		    string key;
			if(!string.IsNullOrEmpty(dictShortcut))
			{
				key = string.Join("_", dataXPath, dictShortcut, readExtendedAttributes);
			}
			else
			{
				key = string.Join("_", dataXPath, dictGuid.ToString(), readExtendedAttributes);
			}

            if (additionalParams != null)
            {
                // Sorting by key makes the result independent of the order in which filter
                // parameters were added.
                foreach (var pair in additionalParams.OrderBy(x => x.Key))
                {
                    key = string.Join("_", key, pair.Key, pair.Value?.ToString());
                }
            }
            return key;
		}

		/// <summary>
		/// Returns false for a missing or expired key and for a value that is not a
		/// CachedDictionary.
		/// </summary>
		private bool TryGetValue(string key, out CachedDictionary dict)
		{
			dict = readCache.Get(key) as CachedDictionary;

			return dict != null;
		}

		private void AddValue(string key, CachedDictionary dict, CacheItemPolicy cacheItemPolicy)
		{
			readCache.Set(key, dict, cacheItemPolicy);
		}

		/// <summary>
		/// Callers hold lock(readCache). With no keys given, every key is snapshotted with ToArray
		/// first, so removal does not happen while the cache is being enumerated.
		/// </summary>
		private void ClearCache(params string[] cacheKeys)
		{
			if(cacheKeys == null || cacheKeys.Length == 0)
			{
				cacheKeys = readCache.Select(x => x.Key).ToArray();
			}

			foreach(var cacheKey in cacheKeys)
			{
				if(!string.IsNullOrEmpty(cacheKey))
				{
                    readCache.Remove(cacheKey);
				}
			}
		}

		/// <summary>
		/// Reports New and Read as allowed and Update, Create and Delete as refused; any other
		/// name, or a foreign path, gets the not-implemented error.
		/// </summary>
		public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			if(DataXPaths.Contains(operationArgs.DataXPath))
			{
				switch(operationArgs.OperationName)
				{
					case CrudOperationName.New:
					case CrudOperationName.Read:
						return new OperationResult(operationArgs, true);
					case CrudOperationName.Update:
					case CrudOperationName.Create:
					case CrudOperationName.Delete:
						return new OperationResult(operationArgs, false);
				}
			}

			return ExecuteOperationNotImplemented(operationArgs);
		}

		/// <summary>
		/// Only New and Read are executed; everything else falls through to the not-implemented
		/// result.
		/// </summary>
		public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
		{
			if(DataXPaths.Contains(operationArgs.DataXPath))
			{
				switch(operationArgs.OperationName)
				{
					case CrudOperationName.New:
						return ExecuteNew(operationArgs);
					case CrudOperationName.Read:
						return ExecuteRead(operationArgs);
				}
			}

			return ExecuteOperationNotImplemented(operationArgs);
		}

		/// <summary>
		/// Only builds an empty instance and stores nothing; the memory path also gets a plain
		/// DictionaryElement.
		/// </summary>
		private OperationResult ExecuteNew(ExecuteOperationArgs operationArgs)
		{
			DictionaryElement value;
			if(string.Equals(operationArgs.DataXPath, XPathExtensions.JoinWithRoot(new object[] { "TradeDictionaryElement" })))
			{
				value = new TradeDictionaryElement();
			}
			else
			{
				value = new DictionaryElement();
			}

			return new OperationResult(operationArgs, value);
		}

		/// <summary>
		/// Trade elements are looked up by shortcut and server parameters only, so a guid-only
		/// filter reaches this with a null shortcut.
		/// </summary>
		private IEnumerable<DictionaryElement> GetTradeElements(string dictShortcut,
            Dictionary<string, object> serverFilterParams)
		{
		    return tradeDictionaryElementsService.GetElements(dictShortcut, serverFilterParams);
		}

		/// <summary>
		/// A non-blank shortcut takes precedence; otherwise the guid is used.
		/// </summary>
		private IEnumerable<DictionaryElement> GetCommonElements(string dictShortcut, Guid dictGuid, bool readExtendedAttributes)
		{
			if(!string.IsNullOrWhiteSpace(dictShortcut))
			{
				return dictionaryElementsRepository.GetElements(dictShortcut, readExtendedAttributes);
			}

			return dictionaryElementsRepository.GetElements(dictGuid, readExtendedAttributes);
		}

		private IEnumerable<DictionaryElement> GetMemoryElements(string dictShortcut, Guid dictGuid)
		{
			if(!string.IsNullOrWhiteSpace(dictShortcut))
			{
				// Memory elements are always read with the flag set to true, whatever
				// ReadExtendedAttributes says.
				return memoryDataRepository.GetElements(dictShortcut, true);
			}

			return memoryDataRepository.GetElements(dictGuid, true);
		}

		/// <summary>
		/// ReadExtendedAttributes defaults to true when absent or null; IgnoreCacheValues replaces
		/// any cached entry with a fresh one that is then loaded.
		/// </summary>
		private OperationResult ExecuteRead(ExecuteOperationArgs operationArgs)
		{
		    if(!DataXPaths.Contains(operationArgs.DataXPath))
		    {
		        return ExecuteOperationNotImplemented(operationArgs);
		    }

		    var filters = operationArgs.GetParam<Filter[]>("Filters", null);

			var ignoreCacheValues = operationArgs.GetParam<bool>("IgnoreCacheValues", false);

			var readExtendedAttributes = operationArgs.GetParam<bool?>("ReadExtendedAttributes", null) ?? true;

			// A missing or empty filter array throws instead of returning an error result.
			if (filters == null || filters.Length == 0)
			{
				throw new ArgumentException("Odczyt elementów wymaga podania filtra", "Filters");
			}

			string dictShortcut = null;
			var dictGuid = Guid.Empty;
            // These three flags are applied in memory to the cached list and are not part of the
            // cache key; an unparseable value leaves a flag null, which disables that check.
            bool? isActive = null;
		    int? documentTypeId = null;
            bool? isVatRegister = null;
            Dictionary<string, object> serverFilterParams = null;

			foreach (var filter in filters)
			{
			    // Filters with an empty value are skipped entirely.
			    if(string.IsNullOrEmpty(filter.Value))
			    {
			        continue;
			    }

			    var filterByRelatedField = filter as FilterByRelatedField;
                // Related-field filters of the Default type are not parsed here; every other
                // filter is parsed into a field and value if it is a simple comparison.
                var isRelatedFilter = filter is FilterByRelatedField && filterByRelatedField.Type == FilterByRelatedFieldType.Default;
                if (!isRelatedFilter && ODataParseHelper.TryParseSimpleComparisonExpression(filter.Value, out var odataExpression))
			    {

			        var fieldName = odataExpression.Field?.Value;

			        // When several filters name the dictionary, the last one wins. A guid that
			        // fails to parse sets dictGuid back to Guid.Empty.
			        if (filter is RelatedDataFilter relatedDataFilter
			            && (   string.Equals(relatedDataFilter.DataType, "Dictionary")
			                || string.Equals(relatedDataFilter.DataType, "TradeDictionary")
			                || string.Equals(relatedDataFilter.DataType, "MemoryDictionary")))
			        {
			            if (string.Equals(fieldName, "Shortcut", StringComparison.OrdinalIgnoreCase))
			            {
			                dictShortcut = odataExpression.Value;
			            }
			            else if(string.Equals(fieldName, "Guid", StringComparison.OrdinalIgnoreCase))
			            {
			                _ = Guid.TryParse(odataExpression.Value, out dictGuid);
			            }
			        }
                    // Filtry przeznaczone do przekazania do warstwy danych (repository, service) 
			        else if (filter is FilterByRelatedFieldOnServer)
			        {
                        // The dictionary is created on the first server-side filter even if
                        // nothing gets added, and that alone switches the entry to the short
                        // policy.
                        if (serverFilterParams == null)
                        {
                            serverFilterParams = new Dictionary<string, object>();
                        }

                        if (!string.IsNullOrEmpty(fieldName) && !string.IsNullOrEmpty(odataExpression.Value))
			            {
			                // Dictionary.Add throws if two server-side filters use the same field
			                // name.
			                serverFilterParams.Add(fieldName, odataExpression.Value);
			            }
			        }
			        else if (string.Equals(fieldName, "IsActive", StringComparison.OrdinalIgnoreCase))
			        {
			            if (bool.TryParse(odataExpression.Value, out var boolVal))
			            {
			                isActive = boolVal;
			            }
			        }
			        else if (string.Equals(fieldName, "DocumentTypeId", StringComparison.OrdinalIgnoreCase))
			        {
			            if (int.TryParse(odataExpression.Value, out var intVal))
			            {
			                documentTypeId = intVal;
			            }
			        }
			        else if (string.Equals(fieldName, "IsVatRegister", StringComparison.OrdinalIgnoreCase))
			        {
			            if (bool.TryParse(odataExpression.Value, out var boolVal))
			            {
			                isVatRegister = boolVal;
			            }
			        }
			    }
			}

		    CachedDictionary value = null;
			// The server parameters take part in the key, so each combination is cached
			// separately.
			var readCacheKey = GetDictElemsCacheKey(operationArgs.DataXPath, dictShortcut, dictGuid, readExtendedAttributes, serverFilterParams);
            var cachedItemPolicy = serverFilterParams == null ? ReadCacheItemPolicyLong : ReadCacheItemPolicyShort;
            // The cache lock only reserves the entry; loading happens outside it, so a slow load
            // does not block reads of other keys.
            lock (readCache)
            {
                if (ignoreCacheValues || !TryGetValue(readCacheKey, out value))
                {
                    value = new CachedDictionary(operationArgs.DataXPath);
                    AddValue(readCacheKey, value, cachedItemPolicy);
                }
            }

            // A second reader that got the same entry waits here, then finds elements set and
            // skips loading.
            lock (value)
            {
                if (value.elements == null)
                {
                    IEnumerable<DictionaryElement> elements = null;
                    if (value.IsTradeDictionary)
                    {
                        elements = GetTradeElements(dictShortcut, serverFilterParams);
                    }
                    else if (value.IsCommonDictionary)
                    {
                        elements = GetCommonElements(dictShortcut, dictGuid, readExtendedAttributes);
                        if (readExtendedAttributes)
                        {
                            elements = MakePropertiesForExtendedAttributes(elements);
                        }
                    }
                    else if (value.IsMemoryDictionary)
                    {
                        elements = GetMemoryElements(dictShortcut, dictGuid);
                        if (readExtendedAttributes)
                        {
                            elements = MakePropertiesForExtendedAttributes(elements);
                        }
                    }

                    // ToList runs the lazy conversion from MakePropertiesForExtendedAttributes
                    // once; a null from the source stays null.
                    value.elements = elements?.ToList();

                    lock (readCache)
                    {
                        // Setting the key again stores the filled entry under the chosen policy,
                        // even if the key was removed or expired while loading.
                        AddValue(readCacheKey, value, cachedItemPolicy);
                    }
                }
            }

            // The entry stays cached with null elements, and because loading is keyed on elements
            // being null, the next read tries the source again.
            if (value.elements == null)
            {
                return new OperationResult(
                    operationArgs,
                    $"Operacja '{operationArgs.OperationName}' dla danych '{operationArgs.DataXPath}' nie zwróciła wyników",
                    MessageSeverity.Error);
            }
		    // Lazy filter over the cached list; with isVatRegister or documentTypeId set, elements
		    // that are not TradeDictionaryElement fail the cast to null and are excluded.
		    var elems = value.elements.Where(e => 
                    (!isActive.HasValue || e.IsActive == isActive)
                 && (!isVatRegister.HasValue || ((e as TradeDictionaryElement)?.IsVatRegister == isVatRegister))
                 && (!documentTypeId.HasValue || (e as TradeDictionaryElement)?.DocumentTypeId.Equals(documentTypeId.Value) == true));
		    // The result type is decided by the first unfiltered element; an empty list returns
		    // the plain sequence.
		    var firstElem = value.elements.FirstOrDefault();
		    if (firstElem is TradeDictionaryElement)
		    {
		        var result = elems.Select(x => x as TradeDictionaryElement);
		        return new OperationResult(operationArgs, result);
            }

		    return new OperationResult(operationArgs, elems);
		}

		/// <summary>
		/// Samples the first 100 elements and picks the one with the most extended attributes. That
		/// element drives the generated metadata and a runtime type derived from DictionaryElement.
		/// Each element is copied into that type and its attributes are set as properties. If no
		/// sampled element has attributes, the input is returned unchanged. The result is lazy, so
		/// the caller's ToList runs it.
		/// </summary>
		IEnumerable<DictionaryElement> MakePropertiesForExtendedAttributes(IEnumerable<DictionaryElement> elems)
		{
			var exampleElem = elems
					.Take(100)
					.OrderByDescending(e => e.ExtendedAttributes?.Length ?? 0)
					.FirstOrDefault(e => e.ExtendedAttributes?.Length > 0);
				if(exampleElem != null)
				{
					var generatedDataMetadataXml = dictionaryDataMetadataGenerator.GetDataMetadataXml(exampleElem, true, null);

					var elemType = entityFromDataMetadataCreator.CreateEntityType(generatedDataMetadataXml, typeof(DictionaryElement));

					// Captured by the lambda and shared across all elements, so at most five
					// conversion errors are logged per call, however many fail.
					var exceptionsLogged = 0;
					elems = elems.Select(e =>
					{
						var newElem = (DictionaryElement)Activator.CreateInstance(elemType);
						ObjectHelper.CopyProperties(newElem, e);
						if(e.ExtendedAttributes != null)
						{
							foreach(var exAttrOpt in e.ExtendedAttributes)
							{
								try
								{
									var exAttrPropName = ObjectHelper.MakePropertyName(exAttrOpt.Name);

									// An attribute absent from the sampled element has no
									// generated property, so the null property makes the next step
									// throw, and the catch below handles it.
									var exAttrProp = newElem.GetType().GetProperty(exAttrPropName);

									var exAttrValue = exAttrOpt.Value;

									// Values whose runtime type differs are converted with
									// Convert.ChangeType; a failed conversion is caught and
									// logged, and that property keeps its default.
									if(exAttrValue?.GetType() != exAttrProp.PropertyType)
									{
										exAttrValue = Convert.ChangeType(exAttrValue, exAttrProp.PropertyType);
									}

									exAttrProp.SetValue(newElem, exAttrValue);
								}
								catch(Exception ex)
								{
									// Przypięte filtrowanie po rejestrze może powodować setki logów o wyjątkach
									if (exceptionsLogged < 5)
                                    {
                                        exceptionsLogged++;
                                        this.logger.LogError(ex, $"{nameof(DictionaryDataOperationsService)} : Błąd odczytu atrybutu '{exAttrOpt.Name}' do obiektu encji: {ex}");
                                    }
								}
							}
						}
						return newElem;
					});
				}
		    return elems;
		}

		/// <summary>
		/// Lists Read and New for the four dictionary paths and an empty list for any other path.
		/// </summary>
		public IList<DataOperation> GetOperations(string dataXPath)
		{
			var dataOperations = new List<DataOperation>();

			if(DataXPaths.Contains(dataXPath))
			{
				var tags = new[] { "BuildIn", "Dictionary" };

				dataOperations.AddRange(new[]
					{
						new UIDataOperationExt(dataXPath, CrudOperationName.Read, "Odczyt", string.Empty, tags: tags),
						new UIDataOperationExt(dataXPath, CrudOperationName.New, "Nowy", string.Empty, tags: tags),
					});
			}
			
			return dataOperations;
		}

		/// <summary>
		/// Goes through GetOperations, so only those two names can be found.
		/// </summary>
		public DataOperation GetOperation(string dataXPath, string operationName)
		{
			return GetOperations(dataXPath).GetOperationByName(operationName);
		}

		private OperationResult ExecuteOperationNotImplemented(ExecuteOperationArgs operationArgs)
		{
			return new OperationResult(operationArgs, $"Operacja '{operationArgs.OperationName}' dla danych '{operationArgs.DataXPath}' nie jest zaimplementowana", MessageSeverity.Error);
		}

		/// <summary>
		/// A new array of the four root-joined paths is built on every access, including each
		/// Contains check.
		/// </summary>
		public static IList<string> DataXPaths
		{
			get
			{
				string[] dictDataTypes = new[]
					{
						"Dictionary",
						"DictionaryElement",
						"TradeDictionaryElement",
						"MemoryDictionaryElement",
					};

				return dictDataTypes.Select(n => XPathExtensions.JoinWithRoot(n)).ToArray();
			}
		}
	}
}
