namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// A dictionary change that names the kind of dictionary (e.g. "MemoryDictionary"); without it
    /// a change is one of a regular "Dictionary".
    /// </summary>
    public class DictionaryChangedEventArgs : Repositories.DictionaryChangedEventArgs
    {
        public string DictionaryKind { get; set; }
    }
}
