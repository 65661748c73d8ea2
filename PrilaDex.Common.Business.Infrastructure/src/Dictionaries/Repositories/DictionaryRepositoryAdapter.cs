namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    using System;
    using Extensions;
    using Metadata.API.DTO;
    using Metadata.API.Repositories;
    using Identifier = Metadata.API.DTO.Identifier;

    /// <summary>
    ///     Class DictionaryRepositoryAdapter.
    /// </summary>
    public class DictionaryRepositoryAdapter : IDictionaryRepository
    {
        private readonly Interfaces.Dictionaries.Repositories.IDictionaryRepository dictionaryRepository;

        /// <summary>
        /// Translates between the Interfaces dictionary repository and the Metadata.API contract,
        /// converting identifiers, dictionaries and change arguments in both directions.
        /// </summary>
        public DictionaryRepositoryAdapter(Interfaces.Dictionaries.Repositories.IDictionaryRepository dictionaryRepository)
        {
            this.dictionaryRepository = dictionaryRepository;
            // Forwarding is set up once and never removed; the event arguments are converted only
            // when someone is subscribed.
            this.dictionaryRepository.DictionaryChanged +=
                (x,y) => this.DictionaryChanged?.Invoke(x,y.MetadataConvert());
        }

        #region IDictionaryRepository Members

        /// <summary>
        /// Occurs when DictionaryChanged
        /// </summary>
        public event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;

        /// <summary>
        /// Pobiera dictionary by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Dictionary.</returns>
        public Dictionary GetDictionaryById(Identifier id)
        {
            // The Metadata.API identifier is converted to the Interfaces form on the way in, and
            // the returned dictionary is converted back.
            return this.dictionaryRepository.GetDictionaryById(id.MetadataConvert()).MetadataConvert();
        }

        /// <summary>
        /// Pobiera dictionary by shortcut.
        /// </summary>
        /// <param name="dictionaryShortcut">The dictionary shortcut.</param>
        /// <returns>Dictionary.</returns>
        public Dictionary GetDictionaryByShortcut(string dictionaryShortcut)
        {
            return this.dictionaryRepository.GetDictionaryByShortcut(dictionaryShortcut).MetadataConvert();
        }

        /// <summary>
        /// Pobiera identyfikator  słownika na podstawie GUID.
        /// </summary>
        /// <param name="dictionaryGuid">Guid słownika.</param>
        /// <returns>Identyfikator słownika.</returns>
        public int GetDictionaryIdByGuid(Guid dictionaryGuid)
        {
            // Returns an int, so no conversion is needed here.
            return this.dictionaryRepository.GetDictionaryIdByGuid(dictionaryGuid);
        }

        /// <summary>
        /// Pobiera identyfikator  słownika na podstawie skrótu.
        /// </summary>
        /// <param name="dictionaryShortcut">Skrót słownika.</param>
        /// <returns>Identyfikator słownika.</returns>
        public Identifier GetDictionaryIdByShortcut(string dictionaryShortcut)
        {
            return this.dictionaryRepository.GetDictionaryIdByShortcut(dictionaryShortcut).MetadataConvert();
        }

        #endregion
    }
}
