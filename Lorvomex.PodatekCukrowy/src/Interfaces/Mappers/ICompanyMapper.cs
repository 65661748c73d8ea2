/*
 * Contract that turns a DataSet into a single CompanyModel.
 */
using Lorvomex.PodatekCukrowy.Models;
using System.Data;

namespace Lorvomex.PodatekCukrowy.Interfaces.Mappers
{
    public interface ICompanyMapper
    {
        CompanyModel Map(DataSet dataSet);
    }
}
