/*
 * A COM-visible exception whose message is built by passing a format string and its arguments to
 * EVRIVIKUtility.FormatString before handing the result to LorvomexCOMException.
 */
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.ObjectModel;
using System.Windows.Forms;


namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ProgId("LorvomexCOM.AmBasicReportException.20.0")]
    public class AmBasicReportException : LorvomexCOMException
    {
        internal AmBasicReportException(string message, params object[] p) :
            base(EVRIVIKUtility.FormatString(message, p)) { }
    }
}
