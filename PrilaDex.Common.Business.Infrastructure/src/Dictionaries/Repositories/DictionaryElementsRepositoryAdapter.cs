namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    using System;
    using Extensions;
    using Metadata.API.DTO;
    using Metadata.API.Repositories;

    /// <summary>
    /// Class DictionaryElementsRepositoryAdapter.
    /// </summary>
    public class DictionaryElementsRepositoryAdapter : IDictionaryElementsRepository
    {
        private readonly Interfaces.Dictionaries.Repositories.IDictionaryElementsRepository dictionaryElementsRepository;

        /// <summary>
        /// Wraps the Interfaces repository and exposes its elements and change events in the
        /// Metadata.API form.
        /// </summary>
        public DictionaryElementsRepositoryAdapter(
            Interfaces.Dictionaries.Repositories.IDictionaryElementsRepository dictionaryElementsRepository)
        {
            this.dictionaryElementsRepository = dictionaryElementsRepository;
            // The subscription to the wrapped repository is never removed, so the adapter lives as
            // long as the repository it wraps. The ?. check means a change raised with no
            // subscribers is dropped without being converted.
            this.dictionaryElementsRepository.ElementChanged += (x, y) => this.ElementChanged?.Invoke(x, y.MetadataConvert());
        }

        #region IDictionaryElementsRepository Members

        /// <summary>
        /// Occurs when ElementChanged
        /// </summary>
        public event EventHandler<ElementChangedEventArgs> ElementChanged;

        /// <summary>
        /// Metoda zwraca elementy słownika na podstawie identyfikatora słownika.
        /// </summary>
        /// <param name="dictionaryId">Identyfikator słownika.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> to get extended attributes.</param>
        /// <returns>Elementy słownika.</returns>
        public System.Collections.Generic.IEnumerable<DictionaryElement> GetElements(
            int dictionaryId,
            bool readExtendedAttributes = true)
        {
            // Iterator method: the wrapped repository is not called until the result is
            // enumerated, and it is called again on every enumeration. Each element is converted
            // only as it is yielded, so an error in the call surfaces during enumeration, not when
            // GetElements is called.
            foreach (var item in this.dictionaryElementsRepository.GetElements(dictionaryId, readExtendedAttributes))
                yield return item.MetadataConvert();
        }

        /// <summary>
        /// Metoda zwraca elementy słownika na podstawie skrótu słownika.
        /// </summary>
        /// <param name="dictionaryShortcut">Skrót słownika.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> to get extended attributes.</param>
        /// <returns>Elementy słownika.</returns>
        public System.Collections.Generic.IEnumerable<DictionaryElement> GetElements(
            String dictionaryShortcut,
            bool readExtendedAttributes = true)
        {
            // Same deferred behaviour as the integer overload: nothing is read until enumeration,
            // and each pass queries again.
            foreach (var item in this.dictionaryElementsRepository.GetElements(dictionaryShortcut, readExtendedAttributes))
                yield return item.MetadataConvert();
        }

        /// <summary>
        /// Metoda zwraca elementy słownika na podstawie GUID słownika.
        /// </summary>
        /// <param name="dictionaryGuid">Guid słownika.</param>
        /// <param name="readExtendedAttributes">if set to <c>true</c> to get extended attributes.</param>
        /// <returns>Elementy słownika.</returns>
        public System.Collections.Generic.IEnumerable<DictionaryElement> GetElements(
            Guid dictionaryGuid,
            bool readExtendedAttributes = true)
        {
            // Same deferred behaviour; a GUID the repository cannot resolve fails on the first
            // MoveNext, not at the call.
            foreach (var item in this.dictionaryElementsRepository.GetElements(dictionaryGuid, readExtendedAttributes))
                yield return item.MetadataConvert();
        }

        #endregion
    }
}
