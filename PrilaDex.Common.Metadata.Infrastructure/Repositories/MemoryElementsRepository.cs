/*
 * Keeps dictionaries built from enums in one list guarded by a single lock.
 * CreateOrUpdateEnumDictionary builds the elements from the enum outside the lock, then inside it
 * either finds the entry by shortcut or appends a new one and swaps in the new element list. After
 * the lock is released, it raises DictionaryChanged and then ElementChanged. Lookups by shortcut,
 * Guid or Identifier return copies, so a later swap never alters a list a caller already holds.
 * Guids come from MD5 hashes of names, so recreating a dictionary yields the same Guids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// Dictionaries held in memory, made from enums (the modules call CreateOrUpdateEnumDictionary
    /// with the name lookups use) and read like the database ones through the "MemoryDictionary" /
    /// "MemoryDictionaryElement" data (DictionaryDataOperationsService, DictionaryDataNotificationsServicePlugin).
    /// Each element is one enum value: its number is the Id, its name the Shortcut, its Description
    /// (or its name) the Title.
    /// </summary>
    public class MemoryElementsRepository : IMemoryElementsRepository
    {
        private const string DictionaryKind = "MemoryDictionary";
        private const string ElementKind = "MemoryDictionaryElement";

        private class MemoryDictionary
        {
            public Dictionary Dictionary;
            public List<DictionaryElement> Elements;
        }

        private readonly object sync = new object();
        private readonly List<MemoryDictionary> dictionaries = new List<MemoryDictionary>();

        public event EventHandler<ElementChangedEventArgs> ElementChanged;
        public event EventHandler<API.Repositories.DictionaryChangedEventArgs> DictionaryChanged;

        public IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, bool readExtendedAttributes = true)
        {
            lock (sync)
            {
                // string.Equals here is ordinal and case-sensitive, so "Status" and "status" name
                // different dictionaries.
                var dictionary = dictionaries.FirstOrDefault(d => string.Equals(d.Dictionary.Shortcut, dictionaryShortcut));
                // The element list is copied while the lock is held, and an unknown shortcut
                // yields an empty list rather than null.
                return dictionary?.Elements.ToList() ?? new List<DictionaryElement>();
            }
        }

        public IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true)
        {
            lock (sync)
            {
                var dictionary = dictionaries.FirstOrDefault(d => d.Dictionary.Guid == dictionaryGuid);
                return dictionary?.Elements.ToList() ?? new List<DictionaryElement>();
            }
        }

        public Dictionary GetDictionaryById(Identifier id)
        {
            if (id == null)
                return null;

            lock (sync)
            {
                // An empty Guid switches the match to Id, so Identifier(2, Guid.Empty) finds the
                // dictionary with Id 2; any other Guid matches by Guid alone and the Id is
                // ignored.
                return dictionaries
                    .Select(d => d.Dictionary)
                    .FirstOrDefault(d => (id.Guid != Guid.Empty && d.Guid == id.Guid) || (id.Guid == Guid.Empty && d.Id == id.Id));
            }
        }

        public void CreateOrUpdateEnumDictionary<TEnum>(string dictionaryName) where TEnum : struct
        {
            if (string.IsNullOrEmpty(dictionaryName))
                throw new ArgumentException(nameof(dictionaryName));

            var type = typeof(TEnum);
            // The struct constraint admits any value type, so the enum requirement can only be
            // checked at run time.
            if (!type.IsEnum)
                throw new ArgumentException($"{type.FullName} is no enum", nameof(TEnum));

            var elements = new List<DictionaryElement>();
            // An enum's public static fields are exactly its named members; two names sharing a
            // number give two elements with the same Id but different Shortcuts and Guids.
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // Convert.ToInt32 turns the boxed enum value into its number, and a long-based
                // enum member beyond int range throws OverflowException.
                var value = field.GetValue(null);
                var description = field.GetCustomAttribute<DescriptionAttribute>()?.Description;
                elements.Add(new DictionaryElement
                {
                    Id = Convert.ToInt32(value),
                    Guid = NameGuid(dictionaryName + "." + field.Name),
                    Shortcut = field.Name,
                    Title = string.IsNullOrEmpty(description) ? field.Name : description,
                    IsActive = true,
                });
            }

            Dictionary dictionary;
            bool created;
            // Only the lookup and the swap run under the lock, while the reflection work above
            // stays outside it.
            lock (sync)
            {
                var existing = dictionaries.FirstOrDefault(d => string.Equals(d.Dictionary.Shortcut, dictionaryName));
                created = existing == null;
                if (created)
                {
                    // Nothing here removes an entry, so Ids run 1, 2, 3 in creation order; the
                    // third new dictionary gets Id 3.
                    existing = new MemoryDictionary
                    {
                        Dictionary = new Dictionary
                        {
                            Id = dictionaries.Count + 1,
                            Guid = NameGuid(dictionaryName),
                            Shortcut = dictionaryName,
                            Title = dictionaryName,
                        },
                    };
                    dictionaries.Add(existing);
                }
                // The whole list is replaced rather than edited, so copies handed out earlier stay
                // intact; an update keeps the existing Id and Guid.
                existing.Elements = elements;
                dictionary = existing.Dictionary;
            }

            var dictionaryId = new Identifier(dictionary.Id, dictionary.Guid);
            var changeType = created ? DataChangeType.Added : DataChangeType.Changed;

            // Both events fire after the lock is released, so handlers don't block other threads'
            // lookups while they run.
            DictionaryChanged?.Invoke(this, new API.Events.DictionaryChangedEventArgs
            {
                DictionaryKind = DictionaryKind,
                IdsList = new List<Identifier> { dictionaryId },
                ChangeType = changeType,
            });

            // IdsList carries only the ids of the new list's elements, all tagged with the same
            // Added or Changed type as the dictionary.
            ElementChanged?.Invoke(this, new DictionaryElementChangedEventArgs
            {
                DictionaryKind = DictionaryKind,
                DictionaryElement = ElementKind,
                DictionaryId = dictionaryId,
                IdsList = elements.Select(e => new Identifier(e.Id, e.Guid)).ToList(),
                ChangeType = changeType,
            });
        }

        /// <summary>
        /// The same name gives the same Guid, so a dictionary made again keeps the Guid its
        /// readers hold.
        /// </summary>
        private static Guid NameGuid(string name)
        {
            using (var md5 = MD5.Create())
            {
                // An MD5 hash is 16 bytes, exactly the length the Guid byte-array constructor
                // needs.
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }
    }
}
