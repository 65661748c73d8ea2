/*
 * Loads every string of a named resource set in this assembly into a dictionary once, at
 * construction, and answers lookups by key from it. The resource base name is the resources
 * namespace plus the given key. If loading fails, an error message box is shown and the provider
 * stays empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows;
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ViewLayer.Resources
{
    public class StringsProvider : IStringResourceProvider
    {
        private const string ResurcesProjectFolderPath = "PrilaDex.Handel.ViewLayer.Resources";
        public string this[string key]
        {
            get
            {
                // An unknown key yields null rather than throwing; a null key makes TryGetValue
                // throw.
                resources.TryGetValue(key, out string result);
                return result;
            }
        }
        private readonly Dictionary<string, string> resources = new Dictionary<string, string>();

        public StringsProvider(string resourceKey)
        {
            ResourceSet objSet = null;

            // For example the key "Language" gives the base name
            // PrilaDex.Handel.ViewLayer.Resources.Language.
            var rm = new System.Resources.ResourceManager($"{ResurcesProjectFolderPath}.{resourceKey}", Assembly.GetExecutingAssembly());
            try
            {
                // Loads the invariant culture's set only, not a set for the current UI culture. A
                // missing neutral resource throws here and is caught below.
                objSet = rm.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            }
            catch (Exception e)
            {
                MessageBox.Show($"Nie udało się załadować słownika dla zasobu '{resourceKey}'\n\n{e.ToString()}",
                    "Błąd ładowania modułu", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // After a failed load the dictionary stays empty and every lookup returns null.
            if (objSet == null)
                return;

            foreach (DictionaryEntry entry in objSet)
            {
                var key = entry.Key as string;
                // Entries that are not strings are stored with a null value.
                var value = entry.Value as string;

                resources.Add(key, value);
            }
        }
    }
}
