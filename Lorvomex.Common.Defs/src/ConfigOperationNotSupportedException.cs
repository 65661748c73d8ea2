/*
 * Exception for a configuration operation that is not supported, carrying a reason text. The
 * reason is passed to the base with a message resource and round-trips through serialization under
 * the "Reason" key.
 */
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Wyjątek informujący o nieprawidłowej wersji formatu
    /// </summary>
    /// 
    [System.Serializable]
    public class ConfigOperationNotSupportedException : ConfigGeneralException
    {
        private ConfigOperationNotSupportedException() {}
        
        /// <summary>
        /// Internal constructor. The reason feeds the base message and is also stored for the
        /// Reason property.
        /// </summary>
        internal ConfigOperationNotSupportedException(string reason)
            : base(FConfigResources.EX_CFG_ConfigOperationNotSupportedException, reason)
		{
            this.reason = reason;
		}

        // This constructor is needed for serialization.
        protected ConfigOperationNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Must use the same key that GetObjectData writes, or deserialization throws.
            reason = (string)info.GetValue("Reason", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("Reason", Reason);
        }

        private string reason;
        /// <summary>
        /// Przyczyna problemu
        /// </summary>
        public string Reason { get { return reason; } }
    }
}
