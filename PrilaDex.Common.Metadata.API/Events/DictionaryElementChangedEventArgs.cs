namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// An element change that names the kind of dictionary and the data name of its elements.
    /// </summary>
    public class DictionaryElementChangedEventArgs : Repositories.ElementChangedEventArgs
    {
        public string DictionaryKind { get; set; }

        public string DictionaryElement { get; set; }
    }
}
