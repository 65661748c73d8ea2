/*
 * Reads and writes per-user rows of KD.SETTINGS through IStoredProcedureManager using inline SQL.
 * GetHRsysStringData first maps four setting types to edition-specific variants, chosen from the
 * domain flag and the edition code stored in MODE_SMTP, then reads through GetStringData. Strings
 * can pass through ISettings encryption on the way in and decryption on the way out.
 */
using System;
using Unity;
using PrilaDex.Payroll.Interfaces;
using PrilaDex.Payroll.Interfaces.Attributes;

namespace PrilaDex.Payroll.Application
{
    public class SettingsHelper : ISettingsHelper
    {
        private IStoredProcedureManager sqlManager;
        private ISettings settings;
        private IKDApplicationInfo kDApplicationInfo;

        /// <summary>
        /// The settings argument is marked as an optional dependency, so it can be null when no
        /// ISettings is registered; SetStringData guards it with ?.
        /// </summary>
        public SettingsHelper(IStoredProcedureManager sqlManager, [OptionalDependency] ISettings settings, IKDApplicationInfo kDApplicationInfo)
        {
            this.sqlManager = sqlManager;
            this.settings = settings;
            this.kDApplicationInfo = kDApplicationInfo;
        }

        public string GetHRsysStringData(int dwUser, SettingsType wType, bool withEncryption)
        {
            if (wType == SettingsType.USED_ABS || wType == SettingsType.MAX_ABS_TIME ||
                wType == SettingsType.M425_BASE_MODE || wType == SettingsType.NOTIFY_MODE)
            {
                // The edition code is stored encrypted in MODE_SMTP. For example, with
                // IsDomainSage false, or an empty code, or the Small code, USED_ABS becomes
                // SML_USED_ABS. With a Sage domain and the Small_Superv code, it becomes
                // SML_USED_ABS_SUPERV. Any other code leaves wType unchanged.
                string datavat = GetStringData(dwUser, SettingsType.MODE_SMTP, true);
                if ((!kDApplicationInfo.IsDomainSage) || (string.IsNullOrEmpty(datavat)) || ((!string.IsNullOrEmpty(datavat)) && string.Compare(datavat, ((int)CommonEnums.SumlynEdition.Small).ToString()) == 0))
                {
                    switch (wType)
                    {
                        case SettingsType.USED_ABS:
                            wType = SettingsType.SML_USED_ABS;
                            break;
                        case SettingsType.MAX_ABS_TIME:
                            wType = SettingsType.SML_MAX_ABS_TIME;
                            break;
                        case SettingsType.M425_BASE_MODE:
                            wType = SettingsType.M425_BASE_MODE_NON_EVID;
                            break;
                        case SettingsType.NOTIFY_MODE:
                            wType = SettingsType.LIMIT_SML_NOTIFY_MODE;
                            break;
                    }
                }
                else if (!string.IsNullOrEmpty(datavat))
                {
                    if (string.Compare(datavat, ((int)CommonEnums.SumlynEdition.Small_Superv).ToString()) == 0)
                    {
                        switch (wType)
                        {
                            case SettingsType.USED_ABS:
                                wType = SettingsType.SML_USED_ABS_SUPERV;
                                break;
                            case SettingsType.MAX_ABS_TIME:
                                wType = SettingsType.SML_MAX_ABS_TIME_SUPERV;
                                break;
                            case SettingsType.M425_BASE_MODE:
                                wType = SettingsType.SML_M425_BASE_MODE_NON_EVID;
                                break;
                            case SettingsType.NOTIFY_MODE:
                                wType = SettingsType.SML_NOTIFY_MODE_SUPERV;
                                break;
                        }
                    }
                }
            }
            return GetStringData(dwUser, wType, withEncryption);
        }
        public string GetStringData(int dwUser, SettingsType wType, bool withEncryption)
        {
            // Types and user ids are integers, so the query text holds only numbers. At most one
            // row per type and user is expected.
            string query = string.Format("SELECT value, data FROM KD.SETTINGS WHERE type = {0} and usr={1}", (int)wType, dwUser);
            var queryResult = sqlManager.ExecuteQueryWithSingleResult<SettingData>(query);
            // A missing row gives a null result, which becomes an empty string; that empty string
            // is still passed to DecryptString when withEncryption is set.
            string data = queryResult?.Data ?? string.Empty;
            return withEncryption ? settings.DecryptString(data) : data;
        }

        public bool SetStringData(int dwUser, SettingsType wType, string strToSave, bool withEncryption = false)
        {
            // Without settings, an encrypted save yields null, which is written as SQL NULL.
            string encryptedString = withEncryption ? settings?.EncryptString(strToSave) : strToSave;
            // Single quotes are doubled for the N'' literal, so "it's" becomes N'it''s'.
            string sqlValue = encryptedString == null ? "NULL" : "N'" + encryptedString.Replace("'", "''") + "'";
            // MERGE updates only the data column of an existing row and keeps its value. A new row
            // is inserted with value 0. @@ROWCOUNT is 1 when a row was touched, so the method
            // returns true.
            string query = "MERGE [KD].[SETTINGS] AS  " +
                           $"USING(VALUES({dwUser}, {(int)wType}, 0, {sqlValue})) AS Src(usrId, wType, valueData, dataToSave) " +
                           $"ON type = wType and usr = usrId WHEN MATCHED THEN UPDATE SET data = dataToSave WHEN NOT MATCHED THEN INSERT VALUES(usrId, wType, valueData, dataToSave); select @@ROWCOUNT";

            return sqlManager.ExecuteQueryWithSingleResult<int>(query) > 0;
        }

        public int GetValue(int dwUser, SettingsType wType)
        {
            string query = string.Format("SELECT value FROM KD.SETTINGS WHERE type = {0} and usr={1}", (int)wType, dwUser);
            return sqlManager.ExecuteQueryWithSingleResult<int>(query);
        }

        /// <summary>
        /// Maps the value and data columns of the GetStringData query by the names given in
        /// StoredProcedureName.
        /// </summary>
        public class SettingData
        {
            [StoredProcedureName("value")]
            public int Value { get; set; }
            [StoredProcedureName("data")]
            public string Data { get; set; }
        }
    }
}
