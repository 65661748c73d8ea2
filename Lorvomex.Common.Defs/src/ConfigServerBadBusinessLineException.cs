/*
 * Server exception whose message is the bad-business-line resource, formatted with the rejected
 * business line value.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    [System.Serializable]
    public class ConfigServerBadBusinessLineException : ConfigServerGeneralException
    {
        internal ConfigServerBadBusinessLineException(string badBusinessLine)
            : base(string.Format(FConfigResources.EX_CFG_SERVER_BAD_BUSINESSLINE, badBusinessLine))
		{}
    }
}
