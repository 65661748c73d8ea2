using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// CommonData session is already opened
    /// </summary>
    [Serializable]
    public class CommonDataSessionAlreadyOpenedException : SessionScopeGeneralException
    {
        /// <summary>
        /// Internal, so only this assembly raises it; the message always comes from the CommonData
        /// resource text.
        /// </summary>
        internal CommonDataSessionAlreadyOpenedException()
            : base(CommonDataResources.EX_COMMONDATA_SESS_ALREADYINITIALIZED)
        {
        }

        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="information"></param>
        /// <param name="context"></param>
        public CommonDataSessionAlreadyOpenedException(SerializationInfo information, StreamingContext context)
            : base(information, context) { }

        /// <summary>
        /// Get Data for Serialization hand over
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="ctxt">context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // No extra fields are added here, so only the base exception data is serialized.
            base.GetObjectData(info, ctxt);
        }
    }
}
