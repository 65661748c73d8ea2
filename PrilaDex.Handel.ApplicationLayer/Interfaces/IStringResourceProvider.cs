namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    /// <summary>
    /// Answers string lookups by key from one loaded resource file; an unknown key yields null.
    /// </summary>
    public interface IStringResourceProvider
    {
        string this[string key] { get; }
    }
}
