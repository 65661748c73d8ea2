using PrilaDex.Cyvetro.Dictionaries.Interfaces.Services;

namespace PrilaDex.Cyvetro.Dictionaries.Extended
{
    /// <summary>
    /// The dictionary of postal codes, registered by KDBootstrapper as a singleton (outside the OLE
    /// version). Its data belong to the payroll application, which is not in this program.
    /// </summary>
    public class ZipCodeMgr : IZipCodeMgr
    {
    }
}
