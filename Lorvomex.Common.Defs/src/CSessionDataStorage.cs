/*
 * Reads and writes typed values by key in the current FCommonServer session, so
 * ISessionDataStorage users share storage with other per-session state kept there.
 */
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
    internal class CSessionDataStorage : ISessionDataStorage
    {
        #region ISessionDataStorage Members

        public T GetSessionData<T>(string dataKey)
        {
            return FCommonServer.CurrentSession.GetData<T>(dataKey);
        }

        public void SetSessionData<T>(string dataKey, T data)
        {
            FCommonServer.CurrentSession[dataKey] = data;
        }

        #endregion ISessionDataStorage Members
    }
}
