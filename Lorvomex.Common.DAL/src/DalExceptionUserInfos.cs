/*
 * Maps foreign-key constraint failures to user-facing messages. Callers register
 * DALExceptionUserInfo pairs through AddDALExceptionUserInfo; each pair holds a regular expression
 * and a message. The pairs are kept in a list stored in the current server session, so each
 * session sees only its own registrations. AnalyzeDALSaveFKConstraintException later takes the
 * DALSaveFKConstraintException errors from a result and tests each constraint name against the
 * registered patterns. On a match it builds a new result carrying that pattern's message.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.DAL
{
    public class DALExceptionUserInfo
    {
        /// <summary>
        /// Regular expression tested, ignoring case, against the constraint name of a
        /// DALSaveFKConstraintException.
        /// </summary>
        private string fKConstraintRegex;

        private string userInfo;

        public DALExceptionUserInfo(string fKConstraintRegex, string userInfo)
        {
            this.fKConstraintRegex = fKConstraintRegex;
            this.userInfo = userInfo;
        }

        public string FKConstraintRegex
        {
            get
            {
                return fKConstraintRegex;
            }
            set
            {
                fKConstraintRegex = value;
            }
        }

        public string UserInfo
        {
            get
            {
                return userInfo;
            }
            set
            {
                userInfo = value;
            }
        }

    }

    public static class UserInfosUtility
    {
        private class CSessionData
        {
            public List<DALExceptionUserInfo> DALExceptionUserInfos = new List<DALExceptionUserInfo>();
        }

        /// <summary>
        /// Creates the per-session data on first access and stores it in the session under the
        /// class name, so later reads in the same session return the same list.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string lSessionKey = typeof(UserInfosUtility).Name;
                CSessionData lData = FCommonServer.CurrentSession.GetData<CSessionData>(lSessionKey);
                if (null == lData)
                {
                    lData = new CSessionData();
                    FCommonServer.CurrentSession[lSessionKey] = lData;
                }
                return lData;
            }
        }

        public static void AddDALExceptionUserInfo(DALExceptionUserInfo info)
        {
            // Shares one lock with the DALExceptionUserInfos getter, so an add and a read of the
            // list don't run at the same time.
            lock (typeof(DALExceptionUtility))
            {
                SessionData.DALExceptionUserInfos.Add(info);
            }
        }

        internal static List<DALExceptionUserInfo> DALExceptionUserInfos
        {
            get
            {
                lock (typeof(DALExceptionUtility))
                {
                    // The lock covers only fetching the list; the caller enumerates the returned
                    // list outside it.
                    return SessionData.DALExceptionUserInfos;
                }
            }
        }

        /// <summary>
        /// Analizuje wyjątek, i tworzy informację (readable info) z komunikatami (I) i ewentualnym wyjątkiem (E) w powiązaniu
        /// z nazwą więzu integralności bazodanowej (FK constraint). Zwraca uporządkowane tak informacje.
        /// </summary>
        /// <param name="r">Wynik zwracany przez metodę</param>
        public static CResult AnalyzeDALSaveFKConstraintException(CResult r)
        {
            CResult lR = null;
            int lTotalErrorsCount = r.GetErrors<Exception>(true).Length;
            Lorvomex.Common.DAL.DALSaveFKConstraintException[] lDALSaveFKConstraintException = r.GetErrors<Lorvomex.Common.DAL.DALSaveFKConstraintException>(true);
            if (lDALSaveFKConstraintException != null)
            {
                foreach (Lorvomex.Common.DAL.DALSaveFKConstraintException lDALSaveFKConstraintExceptionItem in lDALSaveFKConstraintException)
                {
                    List<DALExceptionUserInfo> lDalExceptionUserInfos = UserInfosUtility.DALExceptionUserInfos;
                    // Patterns are tried in registration order and the first match wins; e.g. with
                    // "FK_ORDER.*" registered before ".*", a constraint named fk_order_client gets
                    // the first message, because the match ignores case.
                    foreach (DALExceptionUserInfo lDalExceptionUserInfo in lDalExceptionUserInfos)
                    {
                        Regex lReg = new Regex(lDalExceptionUserInfo.FKConstraintRegex, RegexOptions.IgnoreCase);
                        if (lReg.IsMatch(lDALSaveFKConstraintExceptionItem.FKConstraintName))
                        {
                            // The new result carries the message together with the matched
                            // exception, and the message is added to it again as info.
                            lR = new CResult(lDalExceptionUserInfo.UserInfo, lDALSaveFKConstraintExceptionItem); // oryginalny wyjątek
                            lR.AddInfo(lDalExceptionUserInfo.UserInfo);
                            return lR;
                        }
                    }
                }
            }
            // Null, not an empty result, when no exception matches any pattern or nothing has been
            // registered.
            return null;
        }

    }
}
