/*
 * Exposes fields of the LoginData stored in the current session under the class's own type name.
 * When no session is open or nothing is stored, it falls back to the defaults of a new LoginData.
 */
using System.Data;
using System.Xml.Serialization;

namespace Lorvomex.Common.Defs
{
    public static class CurrentLoginData
    {
        public static string DataName
        {
            get { return typeof(CurrentLoginData).Name; }
        }

        /// <summary>
        /// Re-read from the session on every access, so each property reflects the current session.
        /// A null from GetData also falls back to a fresh LoginData.
        /// </summary>
        private static LoginData m_LoginData
        {
            get
            {
                LoginData result = null;
                if (FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession.ContainsKey(DataName))
                    result = FCommonServer.CurrentSession.GetData<LoginData>(DataName);
                if (result == null)
                    result = new LoginData();
                return result;
            }
        }

        public static IIdentifier UserId
        {
            get
            {
                // Builds a new CIdentifier on each call, or returns null when no user id is
                // stored.
                return (m_LoginData.UserId != null ? new CIdentifier(m_LoginData.UserId) : null);
            }
        }

        public static string UserName
        {
            get
            {
                return m_LoginData.UserName;
            }
        }

        public static string FirmGroup
        {
            get
            {
                return m_LoginData.FirmGroup;
            }
        }

        public static bool Integrated
        {
            get
            {
                return m_LoginData.Integrated;
            }
        }

    }
}
