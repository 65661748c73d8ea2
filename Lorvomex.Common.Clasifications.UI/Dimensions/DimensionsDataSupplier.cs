/*
 * Connects the dimensions grid to FDimensions. Each handler validates that the data object is a
 * DimensionsDataTable. Unlike the classification suppliers, reading receives IDimension objects
 * and builds each table row by hand from their properties. Writing removes the dimension behind
 * every row marked deleted. Cancelling reloads the list. Failures are collected in the returned
 * CResult, not thrown.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Clasifications.UI.Dimensions
{
    /// <summary>
    /// Dostawca danych listy wymiarów (DimensionsControl): odczyt wszystkich wymiarów z FDimensions do tabeli wymiarów,
    /// zapis listy to usunięcie wymiarów usuniętych z listy.
    /// </summary>
    public class DimensionsDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            // Validation only. Rows appear after a read.
            return EVRIVIKParamsValidator.Validate("DimensionsDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DataSetClasifications.DimensionsDataTable));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DimensionsDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DataSetClasifications.DimensionsDataTable));
            if (!result.Success)
                return result;
            try
            {
                List<IDimension> dimensions;
                // Check stores the outcome in result. The table is rebuilt only when the fetch
                // succeeded, so a failure keeps the earlier rows.
                if (result.Check(FDimensions.GetAllDimensions(out dimensions)))
                {
                    DataSetClasifications.DimensionsDataTable table = (DataSetClasifications.DimensionsDataTable)data;
                    // Clearing first removes old rows, including pending deletions, before the
                    // fresh list is added.
                    table.Clear();
                    foreach (IDimension dimension in dimensions)
                    {
                        DataSetClasifications.DimensionsRow row = table.NewDimensionsRow();
                        // The identifier is split into its integer and Guid parts. OnWriteData
                        // rebuilds the same CIdentifier from them.
                        row.Id = dimension.Id.IntId;
                        row.Guid = dimension.Id.GuidId;
                        row.Name = dimension.Name;
                        row.Symbol = dimension.Symbol;
                        // A null type becomes an empty string. A dimension typed as System.Decimal
                        // shows "System.Decimal".
                        row.DimCLRType = dimension.DimCLRType != null ? dimension.DimCLRType.FullName : string.Empty;
                        // For a null or empty ElementKind the ElementKindGuid column is not set,
                        // so it keeps the table's default.
                        if (!CIdentifier.IsNullOrEmpty(dimension.ElementKind))
                            row.ElementKindGuid = dimension.ElementKind.GuidId;
                        table.AddDimensionsRow(row);
                    }
                    // Rows added here would otherwise count as new. Accepting makes them
                    // unchanged, so a later write sees only rows deleted afterwards.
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
            CResult result = EVRIVIKParamsValidator.Validate("DimensionsDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DataSetClasifications.DimensionsDataTable));
            if (!result.Success)
                return result;
            try
            {
                // Lista usuwa wiersz (DaltedorMasterGrid.OnDeleteRow oznacza go jako usunięty): usuń ten wymiar.
                DataSetClasifications.DimensionsDataTable table = (DataSetClasifications.DimensionsDataTable)data;
                // Only rows in the Deleted state are selected. Their identifying values must be
                // read from the Original version, as the next line does.
                foreach (System.Data.DataRow row in table.Select(null, null, System.Data.DataViewRowState.Deleted))
                {
                    IIdentifier id = new CIdentifier((int)row[table.IdColumn, System.Data.DataRowVersion.Original], (Guid)row[table.GuidColumn, System.Data.DataRowVersion.Original]);
                    // A failed removal is recorded and the loop moves on to the remaining deleted
                    // rows.
                    result.Check(FDimensions.RemoveDimension(id));
                }
                // Accepting happens only when all removals succeeded. Otherwise every deleted row
                // stays marked and its removal is sent again on the next write.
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
            // No checks are made. A new CResult named after the method is returned.
            return CResult.New("DimensionsDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // Reloads from FDimensions, which drops any rows deleted in the grid but not yet
            // written.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
