using System;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
    /// <summary>
    /// Kontrolka służąca do podłączania firmy z bazy danych
    /// </summary>
    public interface IAttachCompanyControl
    {
        /// <summary>
        /// The flags choose whether foreign administrator and user accounts are repaired and
        /// whether database administrator and user accounts are created while attaching.
        /// </summary>
        IResult AttachDB(Guid pluginGuid, DALPluginParameterHolderList pluginParamsForServerUsers, DALPluginParameterHolderList pluginParamsForAttachDB, bool fixAlienAdmin, bool fixAlienUser, bool createDBAdmin, bool createDBUser);
    }
}
