using PrilaDex.Common.Interfaces;
using Lorvomex.Common.Defs;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Settings of the application kept as text entries of the Windows user's configuration
    /// (FConfig, WindowsUser scope), written to its file at every change. A failure of the
    /// configuration is thrown.
    /// </summary>
    public class SettingsRepository : ISettingsRepository
    {
        private const ConfigEntryScope Scope = ConfigEntryScope.WindowsUser;

        public void SaveSettings(string name, string value)
        {
            if (IsExist(name))
                CResult.Verify(FConfig.SetEntityValue(name, value, Scope));
            else
                CResult.Verify(FConfig.DefineEntity(name, value, Scope));
            CResult.Verify(FConfig.SaveConfig(Scope));
        }

        /// <summary>
        /// A setting never saved reads as null.
        /// </summary>
        public void ReadSettings(string name, out string value)
        {
            value = null;
            if (IsExist(name))
                CResult.Verify(FConfig.GetEntityValue<string>(name, Scope, out value));
        }

        public void RemoveSettings(string name)
        {
            CResult.Verify(FConfig.UnDefineEntity(Scope, name));
            CResult.Verify(FConfig.SaveConfig(Scope));
        }

        public bool IsExist(string name)
        {
            bool exists;
            CResult.Verify(FConfig.EntityExists(name, Scope, out exists));
            return exists;
        }
    }
}
