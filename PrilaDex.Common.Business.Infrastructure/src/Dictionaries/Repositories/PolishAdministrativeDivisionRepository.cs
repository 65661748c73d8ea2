/*
 * Loads a DataTable of administrative division rows into the database in batches of up to 1000
 * rows, each sent to a stored procedure as a table-valued parameter. All batches run in one
 * transaction, so any failure rolls back every batch already sent. SplitTable produces the
 * batches, and the last batch is marked with releaseResources set to 1.
 */
using PrilaDex.Common.Business.Interfaces.Dictionaries.Repositories;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace PrilaDex.Common.Business.Infrastructure.Dictionaries.Repositories
{
    /// <summary>
    /// Provides implementation of access to Polish administrative division dictionary.
    /// </summary>
    public class PolishAdministrativeDivisionRepository : IPolishAdministrativeDivisionRepository
    {

        public void Update(DataTable dataTable)
        {
            // Each batch keeps the source schema, which must match the
            // [Common].[AdministrationDivisionType] table type used for the parameter below.
            List<DataTable> splitDataTable = SplitTable(dataTable, 1000);

            using (var dbContext = new PrilaDex.Common.SQL.DAL.BaseDbContext())
            {
                using (var transaction = dbContext.Database.BeginTransaction())
                {
                    try
                    {
                        // Counts sent batches so the final one can be recognised; for 2500 rows
                        // the three batches are sent with releaseResources 0, 0 and 1.
                        int count = 0;
                        foreach (DataTable item in splitDataTable)
                        {
                            //do bulkcopy
                            dbContext.Database.ExecuteSqlCommand("Common.UpdatePolishAdministrationDivision @polishAdministrationDivision, @releaseResources",
                                        new SqlParameter
                                        {
                                            ParameterName = "polishAdministrationDivision",
                                            SqlDbType = SqlDbType.Structured,
                                            Value = item,
                                            Direction = ParameterDirection.Input,
                                            TypeName = "[Common].[AdministrationDivisionType]"
                                        },
                                        new SqlParameter
                                        {
                                            ParameterName = "releaseResources",
                                            SqlDbType = SqlDbType.Bit,
                                            Value = Convert.ToByte(count == splitDataTable.Count - 1),
                                            Direction = ParameterDirection.Input
                                        }
                                        );
                            // Incremented after the call, so during the call count is the
                            // zero-based index of the current batch.
                            count++;
                        }

                        //commit transaction
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Undoes all earlier batches before the exception is passed to the caller.
                        transaction.Rollback();
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns copies of the table in slices of at most batchSize rows; 2000 rows give two
        /// tables, with the first one cut at i = 999 when count reaches 1000.
        /// </summary>
        private List<DataTable> SplitTable(DataTable originalTable, int batchSize)
        {
            List<DataTable> tables = new List<DataTable>();
            DataTable newDt = new DataTable();
            // Clone copies only the columns, giving an empty table with the same schema to collect
            // rows.
            newDt = originalTable.Clone();
            int count = 0, tableCount = 0;

            // A table that fits in one batch, including an empty one, is returned as a single full
            // copy, so Update still calls the procedure once.
            if (originalTable.Rows.Count <= batchSize)
            {
                newDt.TableName = "Table_" + tableCount;
                newDt = originalTable.Copy();
                tables.Add(newDt.Copy());
            }
            else
            {
                for (int i = 0; i < originalTable.Rows.Count; i++)
                {
                    newDt.NewRow();
                    newDt.ImportRow(originalTable.Rows[i]);

                    // To determine end of record and add last table to list
                    if (i + 1 == originalTable.Rows.Count)
                    {
                        newDt.TableName = "Table_" + tableCount;
                        tables.Add(newDt.Copy());
                        // Rows are cleared after copying, so each added table keeps its own rows
                        // while the same buffer is reused.
                        newDt.Rows.Clear();
                        tableCount++;
                    }
                    else if (++count == batchSize)
                    {
                        newDt.TableName = "Table_" + tableCount;
                        tables.Add(newDt.Copy());
                        newDt.Rows.Clear();
                        tableCount++;
                        count = 0;
                    }
                }
            }
            return tables;
        }

    }
}
