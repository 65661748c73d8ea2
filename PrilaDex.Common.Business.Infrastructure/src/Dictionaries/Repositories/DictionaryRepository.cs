/*
 * Serves dictionaries, which are element kinds looked up through FElementKind, as Dictionary DTOs.
 * It also relays FDicts.DictionaryChanged notifications as this class's DictionaryChanged event,
 * converting the changed ids to Identifier. Each lookup calls FElementKind and passes the returned
 * result to CResult.Verify before it reads the out value.
 */
namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Interfaces.Common;
    using Interfaces.Dictionaries.DTO;
    using Interfaces.Dictionaries.Repositories;
    using Extensions;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.StructTree.Struct;

    /// <summary>
    /// Repozytorium słowników.
    /// </summary>
    public class DictionaryRepository : IDictionaryRepository
    {
        public DictionaryRepository()
        {
            // Each new instance adds its own handler to the FDicts event, so every instance relays
            // changes independently.
            FDicts.DictionaryChanged += FDicts_DictionaryChanged;
        }

        /// <summary>
        /// Returns an IResult instead of throwing: exceptions from the id conversion or from any
        /// subscriber are caught and recorded in the result handed back to FDicts.
        /// </summary>
        private IResult FDicts_DictionaryChanged(object sender, DictionaryEventArgs args)
        {
            // Built with nameof, so the result's label
            // ("DictionaryRepository.FDicts_DictionaryChanged") stays in step if either name is
            // renamed.
            CResult result = new CResult(String.Join(".", new[] { nameof(DictionaryRepository), nameof(FDicts_DictionaryChanged) }));
            try
            {
                // When nobody has subscribed, the ids are not converted and an empty successful
                // result is returned.
                if (DictionaryChanged != null)
                {
                    // ToList converts the ids eagerly, so subscribers get a fixed list and any
                    // conversion error is raised here, inside the try block.
                    var eventArgs = new DictionaryChangedEventArgs
                    {
                        ChangeType = args.ChangeType,
                        IdsList = args.IdsList.Select(id => id.ToIdentifier()).ToList()
                    };
                    this.DictionaryChanged(this, eventArgs);
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded in the result and not rethrown, so the failure reaches
                // the event source only through the returned value.
                result.Add(ex);
            }
            return result;
        }
        #region IDictionaryRepository Members

        /// <summary>
        /// Occurs when dictionary changed.
        /// </summary>
        public event EventHandler<DictionaryChangedEventArgs> DictionaryChanged;

        /// <summary>
        /// Pobiera identyfikator  słownika na podstawie GUID.
        /// </summary>
        /// <param name="dictionaryGuid">Guid słownika.</param>
        /// <returns></returns>
        public Int32 GetDictionaryIdByGuid(Guid dictionaryGuid)
        {
            IElementKind resultDictionaryElementKind;
            CResult.Verify(FElementKind.GetElementKindByGuid(dictionaryGuid, out resultDictionaryElementKind));
            // Returns only the integer part of the id, whereas GetDictionaryIdByShortcut returns
            // the full Identifier.
            return resultDictionaryElementKind.Id.IntId;
        }

        /// <summary>
        /// Pobiera identyfikator  słownika na podstawie skrótu.
        /// </summary>
        /// <param name="dictionaryShortcut">Skrót słownika.</param>
        /// <returns>Identyfikator słownika.</returns>
        public Identifier GetDictionaryIdByShortcut(String dictionaryShortcut)
        {
            IElementKind resultDictionaryElementKind;
            CResult.Verify(FElementKind.GetElementKindByShortcut(dictionaryShortcut, out resultDictionaryElementKind));
            return resultDictionaryElementKind.Id.ToIdentifier();
        }

        /// <summary>
        /// Pobiera dictionary by shortcut.
        /// </summary>
        /// <param name="dictionaryShortcut">The dictionary shortcut.</param>
        /// <returns>Dictionary.</returns>
        public Dictionary GetDictionaryByShortcut(String dictionaryShortcut)
        {
            IElementKind resultDictionaryElementKind;
            CResult.Verify(FElementKind.GetElementKindByShortcut(dictionaryShortcut, out resultDictionaryElementKind));
            // Id and Guid both come from the same element-kind identifier: IntId gives Id and
            // GuidId gives Guid.
            return new Dictionary
            {
                Id = resultDictionaryElementKind.Id.IntId,
                Guid = resultDictionaryElementKind.Id.GuidId,
                Name = resultDictionaryElementKind.Name,
                Owner = resultDictionaryElementKind.Owner,
                Shortcut = resultDictionaryElementKind.Shortcut
            };
        }

        /// <summary>
        /// Pobiera dictionary by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Dictionary.</returns>
        public Dictionary GetDictionaryById(Identifier id)
        {
            IElementKind resultDictionaryElementKind;
            // The public Identifier is converted to the CIdentifier form that FElementKind
            // expects.
            CResult.Verify(FElementKind.GetElementKind(id.ToCIdentifier(), out resultDictionaryElementKind));
            // Builds the same mapping as GetDictionaryByShortcut, so a change to the Dictionary
            // fields must be made in both places.
            return new Dictionary
            {
                Id = resultDictionaryElementKind.Id.IntId,
                Guid = resultDictionaryElementKind.Id.GuidId,
                Name = resultDictionaryElementKind.Name,
                Owner = resultDictionaryElementKind.Owner,
                Shortcut = resultDictionaryElementKind.Shortcut
            };
        }

        #endregion
    }
}
