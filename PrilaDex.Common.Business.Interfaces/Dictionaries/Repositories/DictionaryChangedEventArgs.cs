/*
 * Carries a DictionaryChanged notification. It holds the dictionaries affected, each as an
 * Identifier with both an int id and a Guid, and the kind of change as a DataChangeType.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Common;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories
{
    /// <summary>
    /// Dictionaries were added, changed or removed.
    /// </summary>
    public class DictionaryChangedEventArgs : EventArgs
    {
        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }
    }
}
