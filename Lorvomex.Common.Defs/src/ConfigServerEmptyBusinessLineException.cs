/*
 * Server exception with a fixed resource message for an empty business line. It holds no extra
 * fields.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    [System.Serializable]
    public class ConfigServerEmptyBusinessLineException : ConfigServerGeneralException
    {
        internal ConfigServerEmptyBusinessLineException()
            : base(FConfigResources.EX_CFG_SERVER_EMPTY_BUSINESSLINE)
		{
		}
    }
}
