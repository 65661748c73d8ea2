/*
 * Links the definitions grid to FClasifications. Every handler first checks that the data object
 * is a ClasificationsDefDataTable and returns the failed result if it is not. Reading replaces the
 * table contents with all stored definitions. Writing sends one removal for each row marked
 * deleted. Cancelling re-reads, which drops deletions not yet written. Failed calls and thrown
 * exceptions are collected into the returned CResult instead of propagating.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Dostawca danych listy definicji klasyfikacji (ClasificationDefsControl): odczyt wszystkich definicji z FClasifications,
    /// zapis listy to usunięcie definicji usuniętych z listy (lista nie jest edytowana w miejscu).
    /// </summary>
    public class ClasificationDefsDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            // Only validates the object. The new table stays empty until a read fills it.
            return EVRIVIKParamsValidator.Validate("ClasificationDefsDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDefDataTable));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ClasificationDefsDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDefDataTable));
            if (!result.Success)
                return result;
            try
            {
                DataSetClasifications.ClasificationsDefDataTable defs;
                // Check records the fetch outcome in result. The table is changed only when the
                // fetch succeeded, so on failure the rows already shown remain.
                if (result.Check(FClasifications.GetAllClasificationDefs(out defs)))
                {
                    DataSetClasifications.ClasificationsDefDataTable table = (DataSetClasifications.ClasificationsDefDataTable)data;
                    // Clear removes old rows outright, including pending deletions. AcceptChanges
                    // then marks the merged rows unchanged, so a write right after a read finds
                    // nothing to remove.
                    table.Clear();
                    table.Merge(defs);
                    table.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ClasificationDefsDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDefDataTable));
            if (!result.Success)
                return result;
            try
            {
                // Lista usuwa wiersz (DaltedorMasterGrid.OnDeleteRow oznacza go jako usunięty): usuń tę definicję.
                DataSetClasifications.ClasificationsDefDataTable table = (DataSetClasifications.ClasificationsDefDataTable)data;
                // A deleted row has no current values, so its Id and Guid are read from the
                // Original version.
                foreach (System.Data.DataRow row in table.Select(null, null, System.Data.DataViewRowState.Deleted))
                {
                    IIdentifier id = new CIdentifier((int)row[table.IdColumn, System.Data.DataRowVersion.Original], (Guid)row[table.GuidColumn, System.Data.DataRowVersion.Original]);
                    // A failed removal does not stop the loop. Every deleted row is attempted and
                    // each failure is added to result.
                    result.Check(FClasifications.RemoveClasificationDef(id));
                }
                // Changes are accepted only when every removal succeeded. Otherwise all Deleted
                // rows stay pending, and the next write sends their removals again.
                if (result.Success)
                    table.AcceptChanges();
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            // Performs no checks and just returns a new CResult named after this method.
            return CResult.New("ClasificationDefsDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Reloads from the store through OnReadData, which discards rows deleted in the grid
            // but not yet written.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
