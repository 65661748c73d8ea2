/*
 * String-keyed bag of install arguments for IModuleDatabaseInstaller2; the second constructor
 * copies entries from an existing dictionary.
 */
using System.Collections.Generic;

namespace PrilaDex.Database.Interfaces
{
    public class ModuleDatabaseInstallParams : Dictionary<string, object>
    {
        public ModuleDatabaseInstallParams()
            : base()
        {
        }

        public ModuleDatabaseInstallParams(IDictionary<string, object> dictionary)
            : base(dictionary)
        {
        }
    }
}
