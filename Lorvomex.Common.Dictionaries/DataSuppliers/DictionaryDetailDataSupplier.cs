/*
 * Feeds the dictionary editor a DictBindingList holding at most one dictionary. New data puts a
 * fresh dictionary from FDicts.NewDict in the list; read loads the dictionary whose identifier
 * comes under "SelectedItemId"; write and validate pass each dictionary in the list to
 * FDicts.SaveDict or FDicts.ValidateDict and check each result into the returned one; cancel
 * discards edits by reading again. Each operation first checks the data type and records
 * exceptions in its result instead of throwing.
 */
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.DataSuppliers
{
    /// <summary>
    /// Dostawca danych edytora słownika (DictionaryDetailControl): lista z jednym słownikiem, wybranym na liście
    /// słowników ("SelectedItemId"); nowy słownik z FDicts.NewDict, zapis i walidacja przez FDicts.
    /// </summary>
    public class DictionaryDetailDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryDetailDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                IDict dict;
                // The list is cleared only once NewDict succeeds; on failure the previous content
                // stays.
                if (result.Check(FDicts.NewDict(out dict)))
                {
                    DictBindingList list = (DictBindingList)data;
                    list.Clear();
                    // A dictionary that is not a CDict is wrapped, since the write and validate
                    // loops take the list items as CDict.
                    list.Add(dict as CDict ?? new CDict(dict));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryDetailDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                DictBindingList list = (DictBindingList)data;
                list.Clear();
                // No parameters, no key, a value that is not an IIdentifier, or an empty
                // identifier all leave the list empty without an error.
                IIdentifier id = readParams != null && readParams.ContainsKey("SelectedItemId") ? readParams["SelectedItemId"] as IIdentifier : null;
                if (!CIdentifier.IsNullOrEmpty(id))
                {
                    IDict dict;
                    // A dictionary that is not found (null) leaves the list empty.
                    if (result.Check(FDicts.GetDict(id, out dict)) && dict != null)
                        list.Add(dict as CDict ?? new CDict(dict));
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
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryDetailDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                // Every dictionary in the list is saved and each save result is checked into the
                // one result returned.
                foreach (CDict dict in (DictBindingList)data)
                    result.Check(FDicts.SaveDict(dict));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DictionaryDetailDataSupplier.OnValidateData",
                new CParamValidator("data", data, data is DictBindingList));
            if (!result.Success)
                return result;
            try
            {
                // Validation runs over the same list items as the write and reports through the
                // same result.
                foreach (CDict dict in (DictBindingList)data)
                    result.Check(FDicts.ValidateDict(dict));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // The re-read clears the list first, so unsaved edits are dropped; without
            // "SelectedItemId" in the cancel parameters the list ends up empty.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
