/*
 * Builds a map from plugin Guid to instance name for the critical plugins that have current
 * parameters, into a dictionary the caller supplies. Only reading does any work. New, cancel,
 * validate and write return empty results without touching the data.
 */
namespace Lorvomex.Common.UI.DAL
{
    using DevExpress.XtraEditors;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.DAL;
    using System;
    using System.Collections.Generic;

    public class DALPluginMultiConfigDataSupplier : DaltedorDataSupplier
    {
        public DALPluginMultiConfigDataSupplier()
        {
        }

        protected override IResult OnCancelChanges(object dataSet, CancelChangesParameters cancelParams) => 
            CResult.New("OnCancelChanges", new object[0]);

        protected override IResult OnNewData(ref object data, NewDataParameters newParams) => 
            EVRIVIKParamsValidator.Validate("OnNewData", new IParamValidator[] { new CParamValidator("data", data, null) });

        protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
        {
            // Any object other than a Dictionary<Guid, string> fails here and nothing is read.
            CResult result = EVRIVIKParamsValidator.Validate("OnReadData", new IParamValidator[] { new CParamValidator("data", data, data is Dictionary<Guid, string>) });
            if (result.Success)
            {
                try
                {
                    Dictionary<Guid, string> dictionary = data as Dictionary<Guid, string>;
                    // Clearing first means an early return below leaves the dictionary empty, not
                    // stale.
                    dictionary.Clear();
                    DALPluginsParametersByGuid guid = null;
                    result.Check(FDALPlugin.GetCurrentParameters(out guid));
                    // Stops at once when the current parameters cannot be fetched.
                    if (!((bool) result))
                    {
                        return result;
                    }
                    foreach (KeyValuePair<Guid, DALPluginParameterHolderList> pair in guid)
                    {
                        IDALPluginRegistrationInfo info;
                        // A failed registration lookup ends the loop and keeps entries added so
                        // far: with plugins A, B and C and a failure at B, only A can appear.
                        if (!DALFRegistration.GetPluginRegistrationInfo(pair.Key, out info).Success)
                        {
                            break;
                        }
                        // Non-critical plugins are left out, and so is the one named "MS SQLServer
                        // DAL plugin resource" even when critical.
                        if (info.CriticalPlugin && (info.InstanceName != "MS SQLServer DAL plugin resource"))
                        {
                            dictionary.Add(pair.Key, info.InstanceName);
                        }
                    }
                }
                catch (Exception exception)
                {
                    result.Add(exception);
                }
            }
            return result;
        }

        protected override IResult OnValidateData(object dataSet, ValidateDataParameters validateParams) => 
            CResult.New("OnValidateData", new object[0]);

        /// <summary>
        /// Writing saves nothing.
        /// </summary>
        protected override IResult OnWriteData(object dataSet, WriteDataParameters writeParams) => 
            CResult.New("OnWriteData", new object[0]);
    }
}
