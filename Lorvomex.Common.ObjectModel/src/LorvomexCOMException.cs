/*
 * A COM-visible exception over EVRIVIKException. Its internal constructors take a plain message, a
 * message with an inner exception, or an IResult whose FinishedOperationDescription becomes the
 * message.
 */
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ProgId("LorvomexCOM.LorvomexCOMException.20.0")]
    public class LorvomexCOMException : EVRIVIKException
    {
        internal LorvomexCOMException(string message)
            : base(message) { }
        internal LorvomexCOMException(string message,
            EVRIVIKException innerException)
            : base(innerException, message) { }
        internal LorvomexCOMException(IResult result)
            : base(result.FinishedOperationDescription) { }
    }
}
