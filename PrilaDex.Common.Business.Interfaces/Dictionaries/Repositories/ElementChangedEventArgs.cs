using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Common;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories
{
    /// <summary>
    /// Elements of a dictionary were added, changed or removed.
    /// </summary>
    public class ElementChangedEventArgs : EventArgs
    {
        public Identifier DictionaryId { get; set; }

        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }
    }
}
