/*
 * Event arguments whose Add method registers a DataSet through FDALInstaller.AddDataSet, then
 * checks the result with Verify.
 */
using System;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public class SecondaryDataSetEventArgs : EventArgs
    {
        /// <summary>
        /// Internal, so only this assembly can create instances.
        /// </summary>
        internal SecondaryDataSetEventArgs()
        {
        }

        public void Add(DataSet ds)
        {
            Lorvomex.Common.Defs.EVRIVIKUtility.Verify(FDALInstaller.AddDataSet(ds));
        }
    }
}
