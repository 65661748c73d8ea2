/*
 * Contract that turns a DataSet into a list of SugarTaxDocumentModel records.
 */
using System.Collections.Generic;
using System.Data;
using Lorvomex.PodatekCukrowy.Models;

namespace Lorvomex.PodatekCukrowy.Interfaces.Mappers {
    public interface ISugarTaxDocumentMapper
    {
        List<SugarTaxDocumentModel> Map(DataSet dataSet);
    }
}
