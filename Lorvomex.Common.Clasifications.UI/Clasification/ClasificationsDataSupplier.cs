/*
 * Links the classifications grid to FClasifications. Each handler first validates that the data
 * object is a ClasificationsDataTable. Reading swaps the table contents for all stored
 * classifications. Writing removes the classification behind each row marked deleted. Cancelling
 * reloads from the store. Errors from FClasifications and thrown exceptions are gathered in the
 * returned CResult rather than thrown.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Dostawca danych listy klasyfikacji (ClasificationsControl): odczyt wszystkich klasyfikacji z FClasifications,
    /// zapis listy to usunięcie klasyfikacji usuniętych z listy (lista nie jest edytowana w miejscu).
    /// </summary>
    public class ClasificationsDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            // Validation only. The table is left empty for a later read.
            return EVRIVIKParamsValidator.Validate("ClasificationsDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDataTable));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ClasificationsDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDataTable));
            if (!result.Success)
                return result;
            try
            {
                DataSetClasifications.ClasificationsDataTable clasifications;
                // The table is replaced only when GetAllClasifications succeeds, so a failed read
                // keeps the previous rows on screen.
                if (result.Check(FClasifications.GetAllClasifications(out clasifications)))
                {
                    DataSetClasifications.ClasificationsDataTable table = (DataSetClasifications.ClasificationsDataTable)data;
                    // Clearing first drops old rows, including pending deletions. AcceptChanges
                    // makes the merged rows unchanged, so a following write has nothing to remove.
                    table.Clear();
                    table.Merge(clasifications);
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
            CResult result = EVRIVIKParamsValidator.Validate("ClasificationsDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DataSetClasifications.ClasificationsDataTable));
            if (!result.Success)
                return result;
            try
            {
                // Lista usuwa wiersz (DaltedorMasterGrid.OnDeleteRow oznacza go jako usunięty): usuń tę klasyfikację.
                DataSetClasifications.ClasificationsDataTable table = (DataSetClasifications.ClasificationsDataTable)data;
                // Select with the Deleted row state returns only rows removed in the grid. Added
                // or modified rows are ignored.
                foreach (System.Data.DataRow row in table.Select(null, null, System.Data.DataViewRowState.Deleted))
                {
                    // Deleted rows keep their values only in the Original version, so the
                    // identifier is built from that version.
                    IIdentifier id = new CIdentifier((int)row[table.IdColumn, System.Data.DataRowVersion.Original], (Guid)row[table.GuidColumn, System.Data.DataRowVersion.Original]);
                    // The loop continues after a failed removal, so failures from several rows
                    // accumulate in result.
                    result.Check(FClasifications.RemoveClasification(id));
                }
                // If any removal failed, no changes are accepted. Every Deleted row stays marked
                // and is sent again on the next write.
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
            // No validation is done. A new CResult named after the method is returned.
            return CResult.New("ClasificationsDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Re-reads everything, discarding deletions not yet written.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
