/*
 * Fetches value dictionaries for bit enums by name from _drasaBex, caches them per enum name, and
 * reports every failure as an error result instead of throwing. The concurrent cache gets an entry
 * only from a successful, non-empty fetch, and it is emptied when the app state becomes
 * user-logged-off. GetTranslationOrDefault searches only dictionaries already cached, so a value
 * translates only after its enum was fetched. Dispose detaches the app-state event handler.
 */
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application.Extensions;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Repositories
{
    public class BitEnumValuesRepositoryWithCache : IBitEnumValuesRepository, IDisposable
    {
        private readonly IDrasaBex _drasaBex;
        private readonly IAppStateManager _appStateManager;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Failed fetches are never stored, so a later call for the same enum name goes to the
        /// server again.
        /// </summary>
        private readonly ConcurrentDictionary<string, BitEnumValuesResult> _cache;
        private bool _disposed;

        public BitEnumValuesRepositoryWithCache(IDrasaBex drasaBex, IAppStateManager appStateManager, ILoggerFacade logger)
        {
            _drasaBex = drasaBex;
            _appStateManager = appStateManager;
            _logger = logger;
            // Until Dispose removes this handler, the app state manager keeps a reference to this
            // instance.
            _appStateManager.PropertyChanged += AppStateManager_PropertyChanged;
            _cache = new ConcurrentDictionary<string, BitEnumValuesResult>();
        }

        private void AppStateManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored, and only a change to the logged-off state clears
            // the cache.
            if (e.PropertyName == nameof(IAppStateManager.AppState))
            {
                if (_appStateManager.AppState == AppStates.UserLoggedOff)
                {
                    _cache.Clear();
                }
            }
        }

        public async Task<BitEnumValuesResult> GetBitEnumValues(string enumName)
        {
            // A cache hit returns the stored result instance without calling the server.
            if (_cache.TryGetValue(enumName, out var cachedResult))
            {
                return cachedResult;
            }

            try
            {
                // Two callers that both miss the cache both fetch; TryAdd keeps the first result
                // stored, while the second caller still returns its own result.
                var result = await _drasaBex.GetBitEnumValuesAsync(enumName);
                if (result == null)
                {
                    return BitEnumValuesResult.Error($"Błąd odczytu słownika wartości '{enumName}'. Brak odpowiedzi z serwera Lorvomex KSeF.");
                }
                if (result.IsError())
                {
                    // Server errors are joined with "; ", so errors "A" and "B" become "A; B".
                    var errorMessage = string.Join("; ", result.GetErrors());
                    return BitEnumValuesResult.Error($"Błąd odczytu słownika wartości '{enumName}'. {errorMessage}");
                }
                var resultList = result.Result()?.ToList();
                if (resultList == null || !resultList.Any())
                {
                    return BitEnumValuesResult.Error($"Błąd odczytu słownika wartości '{enumName}'. Słownik wartości jest pusty.");
                }
                var transformedResult = BitEnumValuesResult.Success(
                    resultList.Select(kvp => new System.Collections.Generic.KeyValuePair<string, string>(kvp.Key, kvp.Value)).ToList());
                _cache.TryAdd(enumName, transformedResult);
                return transformedResult;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                return BitEnumValuesResult.Error($"Wystąpił nieoczekiwany błąd podczas pobierania słownika wartości '{enumName}'. {ex.Message}");
            }
        }

        public string GetTranslationOrDefault(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Dictionary iteration order is unspecified, so if a key exists in two cached enums,
            // either translation may be returned.
            foreach (var list in _cache.Values)
            {
                var translation = list.Values.FirstOrDefault(kvp => kvp.Key == value);
                // A pair with a null key is the default FirstOrDefault returns when no pair
                // matches, so a null key marks a miss in this list.
                if (translation.Key != null)
                {
                    return translation.Value;
                }
            }

            return value;
        }

        /// <summary>
        /// Only the event handler is removed and the cache is not cleared; a second call does
        /// nothing because _disposed is already set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _appStateManager.PropertyChanged -= AppStateManager_PropertyChanged;
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
