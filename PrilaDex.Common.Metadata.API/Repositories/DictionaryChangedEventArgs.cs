/*
 * Event data for the DictionaryChanged events of the dictionary and in-memory repositories: the
 * identifiers of the changed dictionaries and the kind of change.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// Dictionaries were changed.
    /// </summary>
    public class DictionaryChangedEventArgs : EventArgs
    {
        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }
    }
}
