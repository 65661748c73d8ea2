namespace PrilaDex.Cyvetro.Dictionaries.Interfaces.Services
{
    /// <summary>
    /// The dictionary of postal codes, registered by KDBootstrapper as a singleton (outside the OLE
    /// version). Nothing in this program calls it through the interface.
    /// </summary>
    public interface IZipCodeMgr
    {
    }
}
