using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// Elements of a trade dictionary (named by its shortcut) were changed.
    /// </summary>
    public class TradeDictionaryElementChangedEventArgs : EventArgs
    {
        public IList<Identifier> IdsList { get; set; }

        public DataChangeType ChangeType { get; set; }

        public string DictionaryShortcut { get; set; }
    }
}
