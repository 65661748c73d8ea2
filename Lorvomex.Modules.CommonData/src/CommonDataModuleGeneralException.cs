using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;

namespace Lorvomex.Modules.CommonData
{
    /// <summary>
    /// Error of the CommonData module: a configuration that does not allow the CommonData session
    /// (wrong base type, no connection parameters, global configuration missing or different, DNS
    /// check failed). CommonDataModule reports it to the user as information.
    /// </summary>
    [Serializable]
    public class CommonDataModuleGeneralException : CommonDataException
    {
        /// <summary>
        /// The message is a format filled with the given arguments.
        /// </summary>
        public CommonDataModuleGeneralException(string message, params object[] p)
            : base(message, p)
        {
        }

        public CommonDataModuleGeneralException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }
}
