/*
 * Turns table "A" of a data set into a list of SugarTaxDocumentModel, one per row in row order,
 * and returns an empty list when the table is missing or has no rows. Each column is copied only
 * when it is not DBNull, so a null column leaves its property at the default: DateTime.MinValue
 * for IssueDate, null for strings, false for flags and zero for amounts. Four flag columns hold
 * text that is compared with "TAK", while IsSaleDocument goes through Convert.ToBoolean.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Mappers;
using Lorvomex.PodatekCukrowy.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace Lorvomex.PodatekCukrowy.Mappers
{
    public class SugarTaxDocumentMapper : ISugarTaxDocumentMapper
    {
        public List<SugarTaxDocumentModel> Map(DataSet dataSet)
        {
            List<SugarTaxDocumentModel> toReturn = new List<SugarTaxDocumentModel>();
            // If table "A" is absent, the null-conditional chain gives null, the comparison is
            // false, and the empty list is returned.
            if (dataSet.Tables["A"]?.Rows?.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables["A"]?.Rows)
                {
                    SugarTaxDocumentModel SugarTaxDocument = new SugarTaxDocumentModel();
                    if (row["IssueDate"] != DBNull.Value)
                    {
                        SugarTaxDocument.IssueDate = Convert.ToDateTime(row["IssueDate"]);
                    }
                    if (row["Code"] != DBNull.Value)
                    {
                        SugarTaxDocument.Code = Convert.ToString(row["Code"]);
                    }
                    if (row["ContractorNIP"] != DBNull.Value)
                    {
                        SugarTaxDocument.ContractorNIP = Convert.ToString(row["ContractorNIP"]);
                    }
                    if (row["DeliveryCode"] != DBNull.Value)
                    {
                        SugarTaxDocument.DeliveryCode = Convert.ToString(row["DeliveryCode"]);
                    }
                    if (row["IsOtherSweeteners"] != DBNull.Value)
                    {
                        SugarTaxDocument.IsOtherSweeteners = getBool(Convert.ToString(row["IsOtherSweeteners"]));
                    }
                    if (row["IsJuice"] != DBNull.Value)
                    {
                        SugarTaxDocument.IsJuice = getBool(Convert.ToString(row["IsJuice"]));
                    }
                    // The IsCaffeine column fills IsCaffeineTaurine; because the names differ, a
                    // rename on either side must keep this pairing.
                    if (row["IsCaffeine"] != DBNull.Value)
                    {
                        SugarTaxDocument.IsCaffeineTaurine = getBool(Convert.ToString(row["IsCaffeine"]));
                    }
                    if (row["IsCarbohydrateElectrolyte"] != DBNull.Value)
                    {
                        SugarTaxDocument.IsCarbohydrateElectrolyte = getBool(Convert.ToString(row["IsCarbohydrateElectrolyte"]));
                    }
                    // Unlike the text flags, this column goes through Convert.ToBoolean, which
                    // accepts a boolean or a number (non-zero is true) but throws for text such as
                    // "TAK".
                    if (row["IsSaleDocument"] != DBNull.Value)
                    {
                        SugarTaxDocument.IsSaleDocument = Convert.ToBoolean(row["IsSaleDocument"]);
                    }
                    if (row["TotalVolume"] != DBNull.Value)
                    {
                        SugarTaxDocument.TotalVolume = Convert.ToDecimal(row["TotalVolume"]);
                    }
                    if (row["Tax"] != DBNull.Value)
                    {
                        SugarTaxDocument.Tax = Convert.ToDecimal(row["Tax"]);
                    }
                    if (row["SugarOn100"] != DBNull.Value)
                    {
                        SugarTaxDocument.SugarOn100 = Convert.ToDecimal(row["SugarOn100"]);
                    }
                    toReturn.Add(SugarTaxDocument);
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Compares case-insensitively with "TAK": "tak" and "Tak" give true, while "NIE", an empty
        /// string, text with surrounding spaces or any other text gives false.
        /// </summary>
        private bool getBool(string val)
        {
            return "TAK".Equals(val, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
