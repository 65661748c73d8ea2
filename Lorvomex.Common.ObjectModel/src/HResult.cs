/*
 * Status codes that the object-model methods return to COM callers. S_OK is zero and every other
 * code is 4096 or above. The enum is backed by uint, so no value is negative.
 */
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    public enum HResult : uint
    {
        S_OK = 0,
        S_ERROR = 4096,
        S_ERROR_INTERNAL = 4097,
        S_ERROR_CUSTOM = 4196,
        S_CTX_INIT = 4197,
        S_CFG_INIT = 4198,
        S_CFG_LOAD = 4199,
        S_DAL_INIT = 4200,
        S_DAL_INIT_PLUGS = 4201,
        S_UNIMPLEMENTED = 4202,
        S_SESSION_OPEN = 4203,
        S_APPL_INIT = 4204,
        S_SESSION_CHANGE = 4205,
        S_SESSION_CLOSE = 4206,
        S_USER_LOGOFF = 4207,
        S_FIRM_LOGOFF = 4208,
        S_EXIT_INSTANCE = 4209,
        S_USER_LOGON = 4210,
        S_BAD_PARAMETERS = 4211,
        S_OBSOLETE_IMPLEMENTATION = 4212
    }
}
