/*
 * Loads and saves the parameter list of one plugin, chosen by a Guid stored under "PluginGuid" in
 * the read or write parameters, using FDALPlugin for the actual storage. Reads fill a
 * caller-supplied DALPluginParameterHolderList in place, and cancelling goes through that same
 * read path. Each operation checks its arguments first and records any exception in the returned
 * result instead of throwing it.
 */
namespace Lorvomex.Common.UI.DAL
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using System;

    public class DALPluginConfigDataSupplier : DaltedorDataSupplier
    {
        public DALPluginConfigDataSupplier()
        {
        }

        public DALPluginConfigDataSupplier(IDaltedorDataTarget dataTarget) : base(dataTarget)
        {
        }

        protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams)
        {
            // The read's outcome is folded into this result, so a failed reload shows up as a
            // failed cancel.
            CResult result = CResult.New("OnCancelChanges", new object[0]);
            // Cancelling discards edits by rereading the stored parameters into the same object,
            // so the parameters built from cancelParams need a "PluginGuid" entry.
            result.Add(this.OnReadData(ref data, new ReadDataParameters(cancelParams)));
            return result;
        }

        protected override IResult OnNewData(ref object data, NewDataParameters newParams)
        {
            // Creating new data loads nothing and only checks that the object is a parameter list.
            return EVRIVIKParamsValidator.Validate("OnNewData", new IParamValidator[] { new CParamValidator("data", data, data is DALPluginParameterHolderList) });
        }

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            // A null readParams, or one with no "PluginGuid" key, fails here before the Guid cast
            // below.
            CResult result = EVRIVIKParamsValidator.Validate("OnReadData", new IParamValidator[] { new CParamValidator("data", data, data is DALPluginParameterHolderList), new CParamValidator("readParams/readParams.PluginGuid", readParams, (readParams != null) && readParams.ContainsKey("PluginGuid")) });
            if (result.Success)
            {
                try
                {
                    DALPluginParameterHolderList list = data as DALPluginParameterHolderList;
                    DALPluginParameterHolderList list2 = null;
                    result.Add(FDALPlugin.GetCurrentParameters((Guid) readParams["PluginGuid"], out list2));
                    // Clearing and refilling keeps the caller's list instance, so anything bound
                    // to it sees the new contents.
                    list.Clear();
                    list.AddRange(list2);
                }
                catch (Exception exception)
                {
                    // Exceptions, such as "PluginGuid" holding something other than a Guid, become
                    // errors in the result.
                    result.Add(exception);
                }
            }
            return result;
        }

        /// <summary>
        /// Validation accepts any data.
        /// </summary>
        protected override IResult OnValidateData(object data, ValidateDataParameters validateParams) => 
            CResult.New("OnValidateData", new object[0]);

        protected override IResult OnWriteData(object data, WriteDataParameters writeParams)
        {
            CResult result = EVRIVIKParamsValidator.Validate("OnWriteData", new IParamValidator[] { new CParamValidator("data", data, data is DALPluginParameterHolderList), new CParamValidator("writeParams/writeParams.PluginGuid", writeParams, (writeParams != null) && writeParams.ContainsKey("PluginGuid")) });
            if (result.Success)
            {
                try
                {
                    // The type check above means this cast cannot fail, so only a non-Guid
                    // "PluginGuid" value or the save itself can throw.
                    result.Check(FDALPlugin.SetPluginParameters((Guid) writeParams["PluginGuid"], (DALPluginParameterHolderList) data));
                }
                catch (Exception exception)
                {
                    result.Add(exception);
                }
            }
            return result;
        }
    }
}
