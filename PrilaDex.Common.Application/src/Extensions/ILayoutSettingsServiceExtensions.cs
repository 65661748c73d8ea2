using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application.Extensions
{
    /// <summary>
    /// Stores layout settings as JSON arrays under a key and reads them back as typed sequences.
    /// </summary>
    public static class ILayoutSettingsServiceExtensions
    {
        /// <summary>Zapisuje ustawienia zapisane w data w json'ie.</summary>
        /// <param name="service">Serwis.</param>
        /// <param name="key">Klucz pod którym się znajdują ustawienia.</param>
        /// <param name="data">Skonwertowanie do json'a i zapisanie ustawień.</param>
        public static void SaveAsJson<T>(this ILayoutSettingsService service, string key, T data) where T : IEnumerable
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            else if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            else if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Data must be enumerable, so the stored text is always a JSON array, which is the
            // only shape ReadFromJson accepts.
            string json = JsonConvert.SerializeObject(data, Formatting.None);
            service.SaveSettings(key, json);
        }

        /// <summary>Odczytuje z layout'ów pomocniczych.</summary>
        /// <typeparam name="TResult">Typ na który będzie rzutowany.</typeparam>
        /// <param name="service">Serwis.</param>
        /// <param name="key">Klucz pod którym się znajdują ustawienia.</param>
        /// <exception cref="ArgumentNullException"><paramref name="service"/>  jest null lub <paramref name="key"/> jest null.</exception>
        public static IEnumerable<TResult> ReadFromJson<TResult>(this ILayoutSettingsService service, string key)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            else if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            service.ReadSettings(key, out string readJson);
            // A missing or blank setting gives null, not an empty sequence, so callers must check
            // for null.
            if (string.IsNullOrWhiteSpace(readJson))
            {
                return null;
            }

            // Text that is not a JSON array, such as an object or a malformed string, also gives
            // null instead of throwing.
            if (IsJsonValid(readJson))
            {
                // Only the array shape is checked first, so elements that do not fit TResult can
                // still make this call throw.
                IEnumerable<TResult> items = JsonConvert.DeserializeObject<TResult[]>(readJson);
                return items;
            }

            return null;
        }

        /// <summary>
        /// Only JsonReaderException is caught; any other exception from parsing reaches the caller.
        /// </summary>
        private static bool IsJsonValid(string value)
        {
            try
            {
                _ = JArray.Parse(value);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
    }
}
