/*
 * Serves named data views for one session. GetAmDataView switches the server to the stored session
 * and asks FAmBasic for the handler registered under the view name. It wraps the table that
 * handler returns in an AmDataView, then restores the previous session in the finally block.
 * Exceptions become null results plus a stored LastError.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lorvomex.Common.ObjectModel;
using System.Data;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ProgId("LorvomexCOM.AmBasicDataViews.20.0")]
    public class AmDataViews : SCOMPublicObject, IAmDataViews
    {
        /// <summary>
        /// The session every lookup runs under, fixed at construction.
        /// </summary>
        private string sessionId;

        internal AmDataViews(string sessionId)
        {
            this.sessionId = sessionId;
        }
         [ComVisible(true)]
         public IAmDataView GetAmDataView(string dataViewName)
        {
            IResult result = null;
            string prevSessionId = "";
            DataTable dt = null;
            try
            {
                prevSessionId = FCommonServer.SwitchSession(sessionId);
                // A null or empty previous session is treated as a failed switch, so the method
                // returns null and the finally block restores nothing.
                if (prevSessionId == null
                    || prevSessionId == string.Empty)
                    return null;
                // If no handler is found, the caller still gets a view over this empty table named
                // after the view, not null.
                dt = new DataTable(dataViewName);
                AmDataViewHandler handler;
                if (FAmBasic.GetAmDataViewHandler(
                    dataViewName, out handler).Success)
                {
                    dt = handler.Invoke(dataViewName);
                }
                return new AmDataView(dt);
            }
            catch (Exception ex)
            {
                // Stored so the finally block can publish it as LastError, which
                // GetLastErrorMessage later reads. The caller only sees null.
                result = new CResult("GetAmDataView", ex);
                return null;
            }
            finally
            {
                if (result != null
                    && result.Error)
                    LastError = result;
                // The session is restored only after a switch that returned a previous session, so
                // a failed switch is not undone with an empty id.
                if (prevSessionId != null
                    && prevSessionId != string.Empty)
                    prevSessionId = FCommonServer.SwitchSession(prevSessionId);
            }
        }
    }
}
