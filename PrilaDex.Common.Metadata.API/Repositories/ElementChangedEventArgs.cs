/*
 * Event data for the ElementChanged events of the dictionary elements and in-memory repositories:
 * the dictionary, the identifiers of its changed elements and the kind of change.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// Elements of a dictionary were changed.
    /// </summary>
    public class ElementChangedEventArgs : EventArgs
    {
        public Identifier DictionaryId { get; set; }

        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }
    }
}
