namespace PrilaDex.Cyvetro.Dictionaries.Interfaces.Dto
{
    /// <summary>
    /// One element of a common dictionary, as queried from a server-mode grid source.
    /// </summary>
    public class CmnDictionaryElement
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
