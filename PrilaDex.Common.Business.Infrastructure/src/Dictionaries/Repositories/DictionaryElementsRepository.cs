using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Business.Interfaces.Common;
using PrilaDex.Common.Business.Interfaces.Dictionaries.DTO;
using PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    /// <summary>
    /// Provides implementation of access to regular dictionaries.
    /// </summary>
    public class DictionaryElementsRepository : IDictionaryElementsRepository
    {

        #region Constructor

        /// <summary>
        /// Subscribes to a static event, so the library keeps every instance alive for as long as
        /// the process runs. There is no unsubscribe.
        /// </summary>
        public DictionaryElementsRepository()
        {
            Lorvomex.Common.StructTree.Struct.FElements.ElementChanged += FElements_ElementChanged;
        }

        #endregion Constructor

        #region Events

        public event EventHandler<ElementChangedEventArgs> ElementChanged;

        /// <summary>
        /// Re-raises library change notifications with ids converted to this layer's identifier
        /// type. Exceptions, including those from subscribers, are collected into the returned
        /// result rather than thrown back to the library.
        /// </summary>
        private IResult FElements_ElementChanged(object sender, Lorvomex.Common.StructTree.Struct.ElementChangedEventArgs args)
        {
            CResult result = new CResult(string.Join(".", GetType().Name, nameof(FElements_ElementChanged)));

            try
            {
                // With no subscribers nothing is converted and an empty result is returned.
                if (ElementChanged != null)
                {
                    var innerArgs =
                        new ElementChangedEventArgs
                        {
                            ChangeType = args.ChangeType,
                            DictionaryId = args.ElementKindId.ToIdentifier(),
                            IdsList = args.IdsList.Select(id => id.ToIdentifier()).ToList()
                        };

                    ElementChanged(this, innerArgs);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #endregion Events

        #region IDictionaryElementsRepository Members

        /// <summary>
        /// Gets the element by dictionary id.
        /// </summary>
        /// <param name="dictionaryId">The dictionary id.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> extended attributes will be read.</param>
        /// <returns>
        /// Sequence of dictionary element objects.
        /// </returns>
        public IEnumerable<DictionaryElement> GetElements(int dictionaryId, bool readExtendedAttributes = true)
        {
            // Non-positive ids return null rather than an empty sequence, so callers must check
            // for null.
            return dictionaryId <= 0 ? null : GetElements(new CIdentifier(dictionaryId, Guid.Empty), readExtendedAttributes);
        }

        /// <summary>
        /// Gets the element by dictionary shortcut.
        /// </summary>
        /// <param name="dictionaryShortcut">The dictionary shortcut.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> extended attributes will be read.</param>
        /// <returns>
        /// Sequence of dictionary element objects.
        /// </returns>
        public IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, bool readExtendedAttributes = true)
        {
            // This is an iterator, so nothing runs until enumeration. A blank shortcut yields an
            // empty sequence, not null, unlike the id and GUID overloads.
            if (string.IsNullOrWhiteSpace(dictionaryShortcut))
                yield break;

            DREnumerable<Lorvomex.Common.StructTree.Struct.CElement> elements;

            // Verify is expected to throw on a failed lookup. That happens on first enumeration,
            // not when GetElements is called.
            CResult.Verify(
                Lorvomex.Common.StructTree.Struct.FElements.GetElementsByKindShortcut(out elements, dictionaryShortcut, null, null, null, -1, readExtendedAttributes, false)
            );

            if (elements == null)
                yield break;

            // The library enumerable is disposed only when enumeration completes or the caller's
            // enumerator is disposed. Abandoning a partial loop without disposing it leaves it
            // open.
            using (elements)
            {
                foreach (Lorvomex.Common.StructTree.Struct.CElement element in elements)
                    yield return element.ToElement();
            }
        }

        /// <summary>
        /// Gets the element by dictionary guid.
        /// </summary>
        /// <param name="dictionaryGuid">The dictionary guid.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> extended attributes will be read.</param>
        /// <returns>
        /// Sequence of dictionary element objects.
        /// </returns>
        public IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true)
        {
            // Guid.Empty returns null, matching the id overload.
            return dictionaryGuid.Equals(Guid.Empty) ? null : GetElements(new CIdentifier(dictionaryGuid), readExtendedAttributes);
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <param name="cmnIdentifier">The CMN identifier.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> extended attributes will be read.</param>
        /// <returns>
        /// Sequence of dictionary element objects.
        /// </returns>
        private IEnumerable<DictionaryElement> GetElements(CIdentifier cmnIdentifier, bool readExtendedAttributes)
        {
            DREnumerable<Lorvomex.Common.StructTree.Struct.CElement> elements;

            CResult.Verify(
                Lorvomex.Common.StructTree.Struct.FElements.GetElements(cmnIdentifier, readExtendedAttributes, out elements)
            );

            if (elements == null)
                yield break;

            using (elements)
            {
                foreach (Lorvomex.Common.StructTree.Struct.CElement element in elements)
                    yield return element.ToElement();
            }
        }

        #endregion IDictionaryElementsRepository Members
    }
}
