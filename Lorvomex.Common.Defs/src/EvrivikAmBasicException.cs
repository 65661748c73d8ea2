/*
 * Defines a COM-visible exception that only this assembly can construct, formatting its message
 * through the base and marking it not traceable.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs {
    [Serializable]
    [ComVisible(true)]
    [ProgId("LorvomexCOM.EvrivikAmBasicException.20.0")]
    public class EvrivikAmBasicException : EVRIVIKException {
        internal EvrivikAmBasicException(string message, params object[] p) : base(message, p) { base.Traceable = false; }
    }
}
