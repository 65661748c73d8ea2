/*
 * Keeps per-session wait state in a CSessionData object stored in the current session under the
 * class name. Hide, Show, Wait, Release and dowindow have empty bodies. As a result, t_Tick, which
 * calls Show under the session lock when RefCount is 1, does nothing beyond taking the lock.
 */
#region Using
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

using Lorvomex.Common.UI.Platform;
#endregion

namespace Lorvomex.Common.UI.Controls.Engine.Common
{
    public class ControlWaiter
    {
        static ControlWaiter() { }

        public static void Hide() { }
        public static void Show() { }
        public static void Wait() { }
        public static void Release() { }
        private static void t_Tick(object sender)
        {
            lock (SessionData.LockObj)
            {
                if (SessionData.RefCount == 1)
                    Show();
            }
        }
        private static void dowindow() { }
        /// <summary>
        /// Created lazily: the first read in a session stores a new instance, and later reads in
        /// that session return the same object and its lock.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(ControlWaiter).Name;

                CSessionData _data = Defs.FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (_data == null)
                {
                    _data = new CSessionData();
                    Defs.FCommonServer.CurrentSession[key] = _data;
                }
                return _data;
            }
        }

        private delegate void dupa();

        private class CSessionData
        {
            public bool GoShow = false;
            public object LockObj = new object();
            public int RefCount = 0;
        }
    }
}
