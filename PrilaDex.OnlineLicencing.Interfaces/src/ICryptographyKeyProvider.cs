/*
 * Supplies a key as XML text together with a KeyHash string.
 */
namespace PrilaDex.OnlineLicencing.Interfaces
{
    public interface ICryptographyKeyProvider
    {
        string KeyHash { get; }
        string KeyXmlString { get; }
    }
}
