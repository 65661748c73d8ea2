/*
 * Exception thrown when LicencingSettings rejects a change of the licensing model.
 */
using System;
using System.Runtime.Serialization;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application
{
    [Serializable]
    public class OnlineLicencingSettingsException : EVRIVIKException
    {
        protected OnlineLicencingSettingsException()
        {
        }

        /// <summary>
        /// Deserialization constructor needed for the Serializable exception.
        /// </summary>
        public OnlineLicencingSettingsException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        /// <summary>
        /// Passes the message and extra arguments on to the base exception.
        /// </summary>
        public OnlineLicencingSettingsException(String message, params Object[] p)
            : base(message, p)
        {
        }
    }
}
