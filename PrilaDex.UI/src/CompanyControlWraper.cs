/*
 * Adapts the company control so it can be shown through the custom-show mechanism, with Control
 * returning the instance itself, and closed in a way that can be cancelled. PerformClose runs the
 * base closing logic as a user-initiated close and turns its outcome into a cancel flag plus a
 * result object.
 */
using System;
using Lorvomex.Common.Subjects.UI.Company;
using Lorvomex.Common.Subjects.UI;
using System.Windows.Forms;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
    /// <summary>
    /// Primitive wraper for company control.
    /// </summary>
    public class CompanyControlWraper : CompanyControl, ICustomShowControl, ICancelableClosable
    {
        /// <summary>
        /// Creates new instance of wraper class.
        /// </summary>
        public CompanyControlWraper() : base() { }

        /// <inheritdoc />
        public System.Windows.Forms.Control Control { get { return this; } }

        /// <inheritdoc />
        public IResult PerformClose(out bool cancel)
        {
            CResult result = new CResult("CompanyControlWraper.PerformClose");
            cancel = false;

            try
            {
                // The close goes ahead only when OnClosing returns true, so a false return from
                // the base logic becomes cancel = true.
                cancel = !OnClosing(CloseReason.UserClosing);
            }
            catch(Exception ex)
            {
                // An exception is recorded in the result rather than rethrown, and the close is
                // cancelled, so a failing close never lets the control close.
                result.Add(ex);
                cancel = true;
            }

            return result;
        }
    }
}
