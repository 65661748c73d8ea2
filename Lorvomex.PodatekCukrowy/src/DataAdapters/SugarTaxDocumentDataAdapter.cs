/*
 * Fetches sugar-tax documents by calling hm.essp_SugarTax_Retrieve through the SQL helper, passing
 * "A", the table name SugarTaxDocumentMapper reads, and returns the mapper's list with one
 * SugarTaxDocumentModel per row.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;
using Lorvomex.PodatekCukrowy.Interfaces.Mappers;
using Lorvomex.PodatekCukrowy.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Lorvomex.PodatekCukrowy.DataAdapters
{
    public class SugarTaxDocumentDataAdapter
    {
        private readonly ISugarTaxDocumentMapper sugarTaxDocumentMapper;
        private readonly ISqlHelper sqlHelper;

        public SugarTaxDocumentDataAdapter(ISugarTaxDocumentMapper sugarTaxDocumentMapper, ISqlHelper sqlHelper)
        {
            this.sugarTaxDocumentMapper = sugarTaxDocumentMapper;
            this.sqlHelper = sqlHelper;
        }

        public List<SugarTaxDocumentModel> GetSugarTaxDocuments()
        {
            // Every parameter is sent as DBNull, so the routine gets no user, licence, year, date,
            // module or extra values; each parameter still carries its declared SQL type.
            List<SqlParameter> sqlParameters = new List<SqlParameter>()
            {
                new SqlParameter("@UserId", SqlDbType.Int){ Value = DBNull.Value },
                new SqlParameter("@LicenseNumber", SqlDbType.NVarChar){ Value = DBNull.Value },
                new SqlParameter("@currentYearId", SqlDbType.SmallInt){ Value = DBNull.Value },
                new SqlParameter("@currentDate", SqlDbType.DateTime){ Value = DBNull.Value },
                new SqlParameter("@ModuleCode", SqlDbType.NVarChar){ Value = DBNull.Value },
                new SqlParameter("@additionalParameters", SqlDbType.Text){ Value = DBNull.Value }
            };

            var result = sqlHelper.GetDataSet(sqlHelper.SqlConnection, default, "hm.essp_SugarTax_Retrieve", sqlParameters, "A");
            return sugarTaxDocumentMapper.Map(result);
        }
    }
}
