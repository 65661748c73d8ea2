/*
 * Reads and writes per-table settings of the data access layer from configuration and applies them
 * to table attributes. History writing is decided in two layers: a global TablesHistoryEnabled
 * entry, then a CTableHistoryConfig entry for the table that overrides it. All table settings are
 * kept as one dictionary keyed by table name, stored under DALTablesConfig in database scope. The
 * single-table getter and setter read that whole dictionary, and the setter writes it back and
 * clears the DALMaker cache. ApplyConfigOnTableAttributes combines both parts onto a
 * DALExtendedPropAttribute, and DALTableConfigValue is the serializable entry kept in the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
    public static class FDALTablesConfig
    {
        private const
        string
            TABLES_HISTORY_ENABLED = "TablesHistoryEnabled";

        private const
        string
            DAL_TABLES_CONFIG_KEY = "DALTablesConfig";


        /// <summary>
        /// Returns the inverse of the effective history-enabled flag. History counts as enabled
        /// unless configuration says otherwise, so without initialized configuration the result is
        /// false.
        /// </summary>
        public static bool IsTableProvideHistoryDisabled(string tableName)
        {
            bool lHistoryEnabled = true;
            if (FConfig.Initialized)
            {
                bool lExists;
                ConfigEntryScope lEntryScope = ConfigEntryScope.Global;
                // The Global scope is checked first; GlobalClientDependent is used only when no
                // Global entry exists.
                EVRIVIKUtility.Verify(FConfig.EntityExists(TABLES_HISTORY_ENABLED, ConfigEntryScope.Global, out lExists));
                if (!lExists)
                {
                    EVRIVIKUtility.Verify(FConfig.EntityExists(TABLES_HISTORY_ENABLED, ConfigEntryScope.GlobalClientDependent, out lExists));
                    if (lExists)
                        lEntryScope = ConfigEntryScope.GlobalClientDependent;
                }

                if (lExists)
                {
                    EVRIVIKUtility.Verify(FConfig.GetEntityValue(TABLES_HISTORY_ENABLED, lEntryScope, out lHistoryEnabled));
                }

                // A per-table entry overrides the global flag; names compare ignoring case and the
                // first matching entry wins. E.g. a global false with an entry for "Orders" set to
                // true gives false (not disabled) for "orders".
                if (!string.IsNullOrEmpty(tableName))
                {
                    ICollection<CTableHistoryConfig> lTableHistoryCfgCollection;
                    // Fetched only when a table name is given, so a null or empty name yields the
                    // global setting alone.
                    EVRIVIKUtility.Verify(FContext.GetValuesOfType(ConfigEntryScope.Global.ToString(), false, out lTableHistoryCfgCollection));
                    foreach (CTableHistoryConfig cfg in lTableHistoryCfgCollection)
                    {
                        if (cfg.TableName != null && cfg.TableName.ToLower() == tableName.ToLower())
                        {
                            lHistoryEnabled = cfg.Enabled;
                            break;
                        }
                    }
                }
            }

            return !lHistoryEnabled;
        }

        /// <summary>
        /// On success dalTablesConfig stays null when configuration isn't initialized or the key
        /// doesn't exist, so callers test for null. Exceptions are added to the result instead of
        /// being thrown.
        /// </summary>
        public static IResult GetDALTablesConfig(out Dictionary<string, DALTableConfigValue> dalTablesConfig)
        {
            CResult rslt = CResult.New("FDALTablesConfig.GetDALTablesConfig");
            dalTablesConfig = null;
            try
            {
                if (FConfig.Initialized)
                {
                    bool lExists;
                    rslt.CheckAndVerify(FConfig.EntityExists(DAL_TABLES_CONFIG_KEY, ConfigEntryScope.Database, out lExists));
                    if (lExists)
                    {
                        rslt.CheckAndVerify(FConfig.GetEntityValue(DAL_TABLES_CONFIG_KEY, ConfigEntryScope.Database, out dalTablesConfig));
                    }
                }
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public static IResult GetDALTableConfig(string tableName, out DALTableConfigValue dalTableConfig)
        {
            dalTableConfig = null;

            CResult rslt = EVRIVIKParamsValidator.Validate("FDALTablesConfig.GetDALTableConfig",
                new CParamValidator("tableName", tableName, !string.IsNullOrEmpty(tableName))
            );
            if (!rslt)
                return rslt;

            try
            {
                Dictionary<string, DALTableConfigValue> cfg;
                rslt.CheckAndVerify(GetDALTablesConfig(out cfg));
                if (null != cfg)
                {
                    // Looks up the exact key; a table with no entry leaves dalTableConfig null
                    // with no error.
                    cfg.TryGetValue(tableName, out dalTableConfig);
                }
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public static IResult SetDALTablesConfig(Dictionary<string, DALTableConfigValue> dalTablesConfig)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("FDALTablesConfig.SetDALTablesConfig",
                new CParamValidator("dalTablesConfig", dalTablesConfig)
            );
            if (!rslt)
                return rslt;

            try
            {
                if (FConfig.Initialized)
                {
                    bool lExists;
                    rslt.CheckAndVerify(FConfig.EntityExists(DAL_TABLES_CONFIG_KEY, ConfigEntryScope.Database, out lExists));
                    // Stores a new dictionary, so later changes to the caller's dictionary object
                    // don't alter the stored value; the entries themselves are the same objects.
                    dalTablesConfig = new Dictionary<string, DALTableConfigValue>(dalTablesConfig); // copy
                    // Updates the entry when it exists and defines it otherwise.
                    if (lExists)
                    {
                        rslt.CheckAndVerify(FConfig.SetEntityValue(DAL_TABLES_CONFIG_KEY, dalTablesConfig, ConfigEntryScope.Database));
                    }
                    else
                    {
                        rslt.CheckAndVerify(FConfig.DefineEntity(DAL_TABLES_CONFIG_KEY, dalTablesConfig, ConfigEntryScope.Database));
                    }
                }
                // Runs even when configuration isn't initialized, so every call that gets this far
                // drops the cached DAL state.
                DALMaker.ClearCache();
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public static IResult SetDALTableConfig(DALTableConfigValue dalTableConfig)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("FDALTablesConfig.SetDALTableConfig",
                new CParamValidator("dalTableConfig", dalTableConfig)
            );
            if (!rslt)
                return rslt;

            // This second check runs only after the object is known not to be null, since it reads
            // TableName.
            rslt.Check(EVRIVIKParamsValidator.Validate("",
                new CParamValidator("dalTableConfig.TableName", dalTableConfig.TableName, !string.IsNullOrEmpty(dalTableConfig.TableName))
            ));
            if (!rslt)
                return rslt;

            try
            {
                Dictionary<string, DALTableConfigValue> cfg;
                rslt.CheckAndVerify(GetDALTablesConfig(out cfg));
                // Read-modify-write of the whole dictionary. Any earlier entry with the same name
                // is removed before adding, so Add can't fail on a duplicate key.
                if (null == cfg)
                {
                    cfg = new Dictionary<string, DALTableConfigValue>();
                }
                else
                {
                    cfg.Remove(dalTableConfig.TableName);
                }
                cfg.Add(dalTableConfig.TableName, dalTableConfig);
                // Goes through SetDALTablesConfig, which copies the dictionary and clears the
                // DALMaker cache.
                rslt.CheckAndVerify(SetDALTablesConfig(cfg));
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }

        public static IResult SaveDALTablesConfig()
        {
            return DALFInitialization.SaveDatabaseConfig();
        }

        public static IResult ApplyConfigOnTableAttributes(string tableName, DALExtendedPropAttribute attr)
        {
            CResult rslt = EVRIVIKParamsValidator.Validate("FDALTablesConfig.ApplyConfigOnTableAttributes",
                new CParamValidator("tableName", tableName),
                new CParamValidator("DALExtendedPropAttribute", attr)
            );
            if (!rslt)
                return rslt;

            try
            {
                // These early returns leave the attribute untouched and the result successful for
                // unnamed tables, tables not managed by the DAL, non-persistent tables and history
                // tables themselves.
                if (string.IsNullOrEmpty(tableName))
                    return rslt;
                if (!attr.DalManaged)
                    return rslt;
                if (!attr.Persistent)
                    return rslt;
                if (attr.HistoryTable)
                    return rslt;

                // A global or per-table history switch-off turns off history provision entirely;
                // the stored table config below then sets only the write flag.
                if (IsTableProvideHistoryDisabled(tableName))
                {
                    attr.ProvideHistory = HistoryType.None;
                }
                DALTableConfigValue dalTablesConfig;
                rslt.CheckAndVerify(GetDALTableConfig(tableName, out dalTablesConfig));
                if (null != dalTablesConfig)
                {
                    // Copies only HistoryWritesEnabled, and only when the attribute doesn't mark
                    // it as fixed.
                    dalTablesConfig.CopyTo(attr);
                }
            }
            catch (Exception E)
            {
                rslt.Add(E);
            }
            return rslt;
        }
    }

    /// <summary>
    /// Configuration entry for one table. It is serialized by hand through ISerializable under the
    /// names TableName and HistoryWritesEnabled, which the deserializing constructor reads back.
    /// </summary>
    [Serializable]
    public class DALTableConfigValue : System.Runtime.Serialization.ISerializable, ICopyFrom, IEquatable<DALTableConfigValue>
    {
        private string m_TableName;
        [System.ComponentModel.DisplayName("Nazwa tabeli")]
        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }
        private bool m_HistoryWritesEnabled;
        [System.ComponentModel.DisplayName("Zapis historii włączony")]
        public bool HistoryWritesEnabled
        {
            get { return m_HistoryWritesEnabled; }
            set { m_HistoryWritesEnabled = value; }
        }

        /// <summary>
        /// Objects of other types, and null, are ignored and leave the fields unchanged.
        /// </summary>
        public void CopyFrom(object source)
        {
            DALTableConfigValue src = source as DALTableConfigValue;
            if (null != src)
            {
                m_TableName = src.m_TableName;
                m_HistoryWritesEnabled = src.m_HistoryWritesEnabled;
            }
        }

        /// <summary>
        /// Takes only the history-write flag from the attribute; the table name is kept.
        /// </summary>
        public virtual void CopyFrom(DALExtendedPropAttribute attr)
        {
            m_HistoryWritesEnabled = attr.HistoryWritesEnabled;
        }

        public virtual void CopyTo(DALExtendedPropAttribute attr)
        {
            if (!attr.HistoryWritesFixed)
                attr.HistoryWritesEnabled = HistoryWritesEnabled;
        }

        /// <summary>
        /// Table names compare with ordinal, case-sensitive string equality, unlike the
        /// case-insensitive match in IsTableProvideHistoryDisabled.
        /// </summary>
        public bool Equals(DALTableConfigValue other)
        {
            if (null == other)
                return false;
            return this.TableName == other.TableName && this.HistoryWritesEnabled == other.HistoryWritesEnabled;
        }

        public DALTableConfigValue()
        {
            m_TableName = string.Empty;
            m_HistoryWritesEnabled = false;
        }

        public DALTableConfigValue(string tableName, bool historyWritesEnabled)
        {
            m_TableName = tableName;
            m_HistoryWritesEnabled = historyWritesEnabled;
        }

        /// <summary>
        /// Does not run the default constructor, so with a null argument TableName stays null
        /// rather than empty.
        /// </summary>
        public DALTableConfigValue(DALTableConfigValue cfg)
        {
            CopyFrom(cfg);
        }

        /// <summary>
        /// Used by the formatter during deserialization; its key names must match those written in
        /// GetObjectData.
        /// </summary>
        private DALTableConfigValue(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_TableName = info.GetString("TableName");
            m_HistoryWritesEnabled = info.GetBoolean("HistoryWritesEnabled");
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("TableName", m_TableName);
            info.AddValue("HistoryWritesEnabled", m_HistoryWritesEnabled);
        }
    }
}
