/*
 * Holds an mxKD.Application COM instance from FKDFAppCOMServer for the life of a scope object and
 * gives it back on Dispose. Each constructor waits up to a timeout (one minute by default) and
 * throws if no instance comes back. After release, KDApp, KDFirm and GetProcessResult return null.
 */
using System;
using Lorvomex.Common.Defs;
using mxDefApi;
using mxKD;
namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer {
    [Serializable()]
    public class KadryCOMServerException: EVRIVIKException {
        /// <summary>
        /// The message and its format arguments go unchanged to the base exception.
        /// </summary>
        public KadryCOMServerException( string message, params object[] p )
            : base( message, p ) {
        }

    }

    public sealed class ZENTEDEXAppCOMObjectScope : IDisposable {
        private mxKD.Application m_KDApp;
        bool disposed = false;

        public ZENTEDEXAppCOMObjectScope() {
            GetInstance(new TimeSpan(0, 1, 0));
        }
        public ZENTEDEXAppCOMObjectScope(TimeSpan ts) {
            GetInstance(ts);
        }
        private void GetInstance(TimeSpan ts) {
            // Verify checks the call's returned status. A null instance after that check means the
            // wait ran out.
            EVRIVIKUtility.Verify(FKDFAppCOMServer.GetInstance(out m_KDApp, ts));
            if( m_KDApp == null ) {
                throw new KadryCOMServerException(Resources.TimeoutWaitingForZENTEDEXAppCOM);
            }        
        }

        public void ReleaseInstance() {
            if( m_KDApp != null ) {
                try {
                    EVRIVIKUtility.Verify(FKDFAppCOMServer.ReleaseInstance(m_KDApp));
                } finally {
                    // Cleared in finally, so even a failed release leaves the field null and makes
                    // later calls do nothing.
                    m_KDApp = null;
                }
            }
        }
        public IResult GetProcessResult() {
            if( m_KDApp != null )
                return FKDFAppCOMServer.GetProcessResult(m_KDApp);
            else
                return null;
        }

        public mxKD.Application KDApp {
            get {
                return m_KDApp;
            }
        }

        public mxKD.IMxKdFirma KDFirm {
            get {
                if( KDApp != null ) {
                    // Reads the firm currently selected in the application.
                    return KDApp.WybranaFirma;
                } else {
                    return null;
                }
            }
        }

        #region IDisposable Members

        public void Dispose() {
            if( !disposed ) {
                // Zwolnienie obiektu COM
                ReleaseInstance();
                disposed = true;
            }else {
                // A second Dispose is a no-op, so a scope may be disposed twice, such as by a
                // using block plus an explicit call.
                return;
            }
        }

        #endregion
    }
}
