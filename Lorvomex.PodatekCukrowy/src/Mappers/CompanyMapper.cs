/*
 * Turns the company data set into one CompanyModel, reading only the first row of table "A"; a
 * missing or empty table yields a model with every property at its default. Each column is copied
 * only when it is not DBNull, so a null leaves strings and BirthDate null and NaturalPerson false.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Mappers;
using Lorvomex.PodatekCukrowy.Models;
using System;
using System.Data;

namespace Lorvomex.PodatekCukrowy.Mappers
{
    public class CompanyMapper : ICompanyMapper
    {
        public CompanyModel Map(DataSet dataSet)
        {
            // A missing table makes the lifted comparison null > 0, which is false, so this line
            // raises no exception.
            if (dataSet.Tables["A"]?.Rows?.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables["A"]?.Rows)
                {
                    CompanyModel Company = new CompanyModel();
                    // Every listed column must exist in the table; the DataRow indexer throws for
                    // an unknown column name, and nothing here catches it.
                    if (row["NIP"] != DBNull.Value)
                    {
                        Company.NIP = Convert.ToString(row["NIP"]);
                    }
                    if (row["Name"] != DBNull.Value)
                    {
                        Company.Name = Convert.ToString(row["Name"]);
                    }
                    if (row["Email"] != DBNull.Value)
                    {
                        Company.Email = Convert.ToString(row["Email"]);
                    }
                    if (row["Phone"] != DBNull.Value)
                    {
                        Company.Phone = Convert.ToString(row["Phone"]);
                    }
                    if (row["FirstName"] != DBNull.Value)
                    {
                        Company.FirstName = Convert.ToString(row["FirstName"]);
                    }
                    if (row["Surname"] != DBNull.Value)
                    {
                        Company.Surname = Convert.ToString(row["Surname"]);
                    }
                    if (row["BirthDate"] != DBNull.Value)
                    {
                        Company.BirthDate = Convert.ToDateTime(row["BirthDate"]);
                    }
                    if (row["NaturalPerson"] != DBNull.Value)
                    {
                        Company.NaturalPerson = Convert.ToBoolean(row["NaturalPerson"]);
                    }
                    // Returning inside the loop means any later rows are ignored.
                    return Company;
                }
            }
            return new CompanyModel();
        }
    }
}
