/*
 * Exception for an unexpected configuration server response, recording the command that received
 * it. The command text round-trips through serialization under the "Command" key.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Reprezentuje wyjątek informujący o nieprawidłowej odpowiedzi serwera konfiguracji
    /// </summary>
    [System.Serializable]
    public class ConfigServerUnexpectedResponseException : ConfigServerGeneralException
    {
        private ConfigServerUnexpectedResponseException() {}

        /// <summary>
        /// A null or empty command appears as "nieznana" in the base message. The Command property
        /// still keeps the original value, so it can be null or empty.
        /// </summary>
        internal ConfigServerUnexpectedResponseException(string command)
            : base(FConfigResources.EX_CFG_SERVER_UNEXPECTED_RESPONSE, string.IsNullOrEmpty(command) ? "nieznana" : command)
		{
			this.command = command;
		}

        // This constructor is needed for serialization.
        protected ConfigServerUnexpectedResponseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key written by GetObjectData. A missing "Command" entry makes GetValue
            // throw.
            command = (string)info.GetValue("Command", typeof(string));
        }
        
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("Command", Command);
        }

        private string command;
        public string Command { get { return command; } }
    }
}
