/*
 * Base for COM objects that keep their last error. Derived classes set it through the write-only
 * LastError, and COM callers read and clear it with GetLastErrorMessage.
 */
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Parent for all classes handled by Active Basic
    /// </summary>
    [
    ComVisible(true),
    ProgId("LorvomexCOM.SCOMPublicObject.20.0")
    ]
    public abstract class SCOMPublicObject : ISCOMPublicObject
    {

        private IResult lastError;
        protected IResult LastError
        {
            set
            {
                lastError = value;
            }
        }

        /// <summary>
        /// Last error message
        /// </summary>
        public HResult GetLastErrorMessage(out string errorMessage)
        {
            // This default text is returned when no error is stored. Both paths return S_OK, so
            // only the message tells the two cases apart.
            errorMessage = "Brak dodatkowych informacji o błędzie";
            if (lastError != null)
            {
                errorMessage = lastError.ToString();
                // Cleared on read, so a second call returns the default text.
                lastError = null;
                return HResult.S_OK;
            }
            return HResult.S_OK;
        }
    }
}
