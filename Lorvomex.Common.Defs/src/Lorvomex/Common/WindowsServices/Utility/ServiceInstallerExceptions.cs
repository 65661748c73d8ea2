/*
 * Exception types that carry a Win32 error code from the service install and uninstall calls into
 * their message. Each derived type fixes a resource message and passes the code to the base type,
 * which formats both into one text.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.WindowsServices.Utility
{
#pragma warning disable

    /// <summary>
    /// Base type that the result object receives for installer failures; it is serializable, so it
    /// keeps the serialization constructor.
    /// </summary>
    [Serializable]
    public class FServiceInstallerException : EVRIVIKException
    {
        protected FServiceInstallerException() { }
        public FServiceInstallerException(string msg, params object[] p) : base(msg, p) { }
        /// <summary>
        /// With msg "X" and errorCode 5, the message becomes "X (" + the ErrorCode resource text +
        /// ": 5)".
        /// </summary>
        public FServiceInstallerException(string msg, int errorCode, params object[] p) :
            base(String.Format("{0} ({1}: {2})", msg, WinServicesResources.ErrorCode, errorCode), p)
        { }

        /// <summary>
        /// Needed so the [Serializable] exception can be rebuilt during deserialization.
        /// </summary>
        protected FServiceInstallerException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }
    }

    [Serializable]
    public class CreateServiceException : FServiceInstallerException
    {
        /// <summary>
        /// Each derived type takes only the error code and supplies its own resource message.
        /// </summary>
        public CreateServiceException(int errorCode) : base(WinServicesResources.Service_CreateProblem, errorCode) { }
    }

    [Serializable]
    public class ChangeServiceConfigException : FServiceInstallerException
    {
        public ChangeServiceConfigException(int errorCode) : base(WinServicesResources.Service_ConfigError, errorCode) { }
    }

    [Serializable]
    public class OpenSCManagerException : FServiceInstallerException
    {
        public OpenSCManagerException(int errorCode) : base(WinServicesResources.Service_OpenSCManagerProblem, errorCode) { }
    }

    [Serializable]
    public class DeleteServiceException : FServiceInstallerException
    {
        public DeleteServiceException(int errorCode) : base(WinServicesResources.Service_DeleteProblem, errorCode) { }
    }

#pragma warning restore
}
