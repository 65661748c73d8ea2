/*
 * Loads declaration data either for a year, month, purpose and office, or from an XML file path.
 */
using Lorvomex.PodatekCukrowy.Services;

namespace Lorvomex.PodatekCukrowy.Interfaces
{
    public interface ILoadDataCUK
    {
        void LoadData(int year, int month, enumDeclarationPurpose enumDeclarationPurpose, string office);
        void LoadData(string xmlPath);
    }
}
