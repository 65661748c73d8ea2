/*
 * Serves the delegated-permission list of one dictionary, held in a DaltedorBindingList of
 * CDictPermissionsDelegation. Read clears the list and refills it through FDicts for the
 * dictionary under "Dict"; write hands the list, that dictionary and the ids under
 * "DeletedUserDelegations" to FDicts in one call; cancel discards edits by reading again. New data
 * only checks the list type, and validation reports success without checks.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Dictionaries.DataSuppliers
{
    /// <summary>
    /// Dostawca danych delegowania uprawnień do słownika (DelegatePermissionsMasterControl): odczyt delegacji słownika
    /// "Dict", zapis delegacji z listy wraz z usuniętymi delegacjami użytkowników "DeletedUserDelegations".
    /// </summary>
    public class DelegatePermissionsDataSupplier : DaltedorDataSupplier
    {
        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            return EVRIVIKParamsValidator.Validate("DelegatePermissionsDataSupplier.OnNewData",
                new CParamValidator("data", data, data is DaltedorBindingList<CDictPermissionsDelegation>));
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DelegatePermissionsDataSupplier.OnReadData",
                new CParamValidator("data", data, data is DaltedorBindingList<CDictPermissionsDelegation>),
                new CParamValidator("readParams.Dict", readParams, readParams != null && readParams.ContainsKey("Dict")));
            // A wrong data type or a missing "Dict" key returns the validation result before the
            // list is cleared.
            if (!result.Success)
                return result;
            try
            {
                DaltedorBindingList<CDictPermissionsDelegation> list = (DaltedorBindingList<CDictPermissionsDelegation>)data;
                // Cleared before the lookup, so a value under "Dict" that is not an IDict, a
                // failed read or a null collection leaves the list empty.
                list.Clear();
                IDict dict = readParams["Dict"] as IDict;
                IEnumerable<CDictPermissionsDelegation> delegations;
                // Delegations are added only when the FDicts result passes Check and a collection
                // came back.
                if (dict != null && result.Check(FDicts.GetDictPermissionsDelegations(dict, out delegations)) && delegations != null)
                    list.AddRange(delegations);
            }
            catch (Exception e)
            {
                // Exceptions are recorded in the result instead of being thrown to the caller.
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("DelegatePermissionsDataSupplier.OnWriteData",
                new CParamValidator("data", data, data is DaltedorBindingList<CDictPermissionsDelegation>),
                new CParamValidator("writeParams.Dict", writeParams, writeParams != null && writeParams.ContainsKey("Dict")));
            if (!result.Success)
                return result;
            try
            {
                IDict dict = writeParams["Dict"] as IDict;
                // A missing key, or a value that is not a List<Int32>, becomes an empty list, so
                // FDicts always receives a list of deleted ids.
                List<Int32> deleted = writeParams.ContainsKey("DeletedUserDelegations") ? writeParams["DeletedUserDelegations"] as List<Int32> : null;
                result.Check(FDicts.DelegateDictPermissions(dict, (DaltedorBindingList<CDictPermissionsDelegation>)data, deleted ?? new List<Int32>()));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams)
        {
            return CResult.New("DelegatePermissionsDataSupplier.OnValidateData");
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // The cancel parameters must also carry "Dict", or the re-read fails its validation
            // and the list is left unchanged.
            return OnReadData(ref data, new ReadDataParameters(cancelParams));
        }
    }
}
