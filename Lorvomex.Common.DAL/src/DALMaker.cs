/*
 * Builds and adapts the parts of DAL requests. It copies DALExtendedPropAttribute metadata from
 * typed DataTable classes into each table's ExtendedProperties, turns identifiers and filter items
 * into ICondition trees, and assembles result-column lists and CDALRequest objects. It also
 * re-points the columns used by conditions, joins, orders, aggregates and groupings at the
 * same-named tables of another DataSet. Extended-attribute lookups can go through a per-session
 * cache keyed by table name, stored in the current session under the class name and guarded by a
 * lock on the dictionary's SyncRoot; ClearCache empties it. The Refer* methods feed
 * MergeRequestParameters, while the filter helpers append conditions for result columns matched by
 * name or alias.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public static partial class DALMaker
    {
        #region Constants

        /// <summary>
        /// Config entry name that TableReferenceEnabled looks up in session scope first and then in
        /// global scope.
        /// </summary>
        private const string TABLES_REFS_ENABLED = "TablesReferencesEnabled";

        #endregion

        #region Helper Classes

        /// <summary>
        /// Per-session state; the SessionData property creates one instance per session on first
        /// use.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Maps DataTable.TableName to a copy of the attribute computed for that name, using
            /// the default case-sensitive string comparer. Only typed tables whose attribute has
            /// Owner set are added. _MoveExtendedPropAttrs2ExtendedProp and ClearCache touch it
            /// only while holding a lock on its SyncRoot.
            /// </summary>
            public Dictionary<string,ExtendedAttrCacheElement> TablesExtendedPropCache = new Dictionary<string,ExtendedAttrCacheElement>();
        }

        /// <summary>
        /// Cache entry wrapping one attribute. The constructor rejects null, so a constructed entry
        /// always carries an attribute.
        /// </summary>
        private class ExtendedAttrCacheElement
        {
            public ExtendedAttrCacheElement(DALExtendedPropAttribute attribute)
            {
                if (null == attribute)
                {
                    throw new System.ArgumentNullException();
                }
                m_attribute = attribute;
            }

            private DALExtendedPropAttribute m_attribute;

            public DALExtendedPropAttribute Attribute
            {
                get { return m_attribute; }
            }
        }

        /// <summary>
        /// Reads this class's data from the current session under the key typeof(DALMaker).Name,
        /// creating and storing a new instance when none is there. Each access goes through the
        /// session again, so the lock and the Clear in ClearCache each perform their own lookup.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string key = typeof(DALMaker).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if (null == data)
                {
                    data = new CSessionData();
                    // Storing the new instance makes later reads in the same session return this
                    // same cache instead of a fresh empty one.
                    FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        #endregion

        #region Tools

        /// <summary>
        /// Serializes the rows of dt to an XML string, without schema, through a StringWriter over
        /// a StringBuilder. A null table yields null rather than an empty document.
        /// </summary>
        public static string GetXmlForStoredProcedure(DataTable dt)
        {
            if (null == dt)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            System.IO.StringWriter sw = new System.IO.StringWriter(sb);
            dt.WriteXml(sw, System.Data.XmlWriteMode.IgnoreSchema);
            return sb.ToString();
        }
        /// <summary>
        /// Converts a null result into DBNull.Value, so a missing table is passed to a stored
        /// procedure as a database null instead of a null reference.
        /// </summary>
        public static object GetXmlParamForStoredProcedure(DataTable dt)
        {
            string result = GetXmlForStoredProcedure(dt);
            if (null == result)
            {
                return DBNull.Value;
            }
            return result;
        }

        /// <param name="luidColumn">guidColumn or LUIDColumn must be set. Both must be primary key.</param>
        /// <param name="guidColumn">guidColumn or LUIDColumn must be set. Both must be primary key.</param>
        public static ICondition MakeIdentifierCondition(IIdentifier id,
            DataColumn luidColumn, DataColumn guidColumn)
        {
            // Uses Equal as the default comparison.
            return MakeIdentifierCondition(id,luidColumn,guidColumn,
                SSOperationType.Equal);
        }
        public static ICondition MakeIdentifierCondition(IIdentifier id,
            DataColumn luidColumn, DataColumn guidColumn,
            SSOperationType operationType)
        {
            // Checks all three arguments. Only errors of the validation-failed exception type
            // cause a throw below; other errors in the result are ignored here.
            CResult res = EVRIVIKParamsValidator.Validate("MakeIdentifierCondition",
                new CParamValidator("id",id)
                , new CParamValidator("luidColumn",luidColumn)
                , new CParamValidator("guidColumn",guidColumn)
                );
            // When such a validation error exists, the first error collected in the result is
            // thrown.
            if (res.Error && res.GetErrors(true, typeof(EVRIVIKParametersValidationFailedException)).Length > 0)
            {
                throw res.GetErrors(true)[0];
            }

            // The Global flag is tested before Local, so an identifier carrying both flags is
            // matched by its GUID against guidColumn.
            if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global)
            {
                CCondition condition = new CCondition(guidColumn,
                    operationType, id.GuidId);
                return condition;
            }
            if ((id.Kind & IdentifierKind.Local) == IdentifierKind.Local)
            {
                CCondition condition = new CCondition(luidColumn,
                    operationType, id.IntId);
                return condition;
            }
            // Reached when the identifier has neither flag set.
            throw new DALException(DALResource.EX_INVALID_IDENTIFIER_PASSED, id);
        }

        /// <summary>
        /// Splits the identifiers into GUID and int lists using the same Global-before-Local rule,
        /// then builds one condition from them. When both kinds are present it makes a group of the
        /// GUID condition OR the LUID condition. When only one kind is present it makes a single
        /// condition on that column. An empty sequence raises DALException.
        /// </summary>
        public static ICondition MakeIdentifiersCondition(IEnumerable<IIdentifier> ids,
            DataColumn luidColumn, DataColumn guidColumn,
            SSOperationType operationType)
        {
            CResult res = EVRIVIKParamsValidator.Validate("MakeIdentifiersCondition",
                new CParamValidator("ids", ids),
                new CParamValidator("luidColumn", luidColumn, null),
                new CParamValidator("guidColumn", guidColumn, null)
            );
            if (res.Error && res.GetErrors(true, typeof(EVRIVIKParametersValidationFailedException)).Length > 0)
            {
                throw res.GetErrors(true)[0];
            }

            // Example: ids {Global g1, Local 5, Local 7} gives guids [g1] and ints [5, 7], which
            // become the group (guidColumn op [g1]) OR (luidColumn op [5, 7]).
            List<Guid> guids = new List<Guid>();
            List<int> ints = new List<int>();

            foreach (IIdentifier id in ids)
            {
                if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global)
                {
                    guids.Add(id.GuidId);
                    continue;
                }
                if ((id.Kind & IdentifierKind.Local) == IdentifierKind.Local)
                {
                    ints.Add(id.IntId);
                    continue;
                }
                // An identifier with neither flag aborts the whole call, even when the other
                // identifiers were valid.
                throw new DALException(DALResource.EX_INVALID_IDENTIFIER_PASSED, id);
            }

            ICondition result = null;
            if (guids.Count > 0 && ints.Count > 0)
            {
                // The first child uses SSLogic.None because it opens the group; the second is
                // joined to it with Or.
                result = new CCondition(new List<ICondition>
                {
                    new CCondition(SSLogic.None,guidColumn,operationType, guids),
                    new CCondition(SSLogic.Or, luidColumn, operationType,ints)
                } );
                return result;
            }
            if (guids.Count > 0)
            {
                result = new CCondition(guidColumn, operationType, guids);
                return result;
            }
            if (ints.Count > 0)
            {
                result = new CCondition(luidColumn, operationType, ints);
                return result;
            }
            // Only reachable when ids contained no items, since any invalid item already threw
            // inside the loop.
            throw new DALException(DALResource.EX_INVALID_IDENTIFIER_PASSED, ids);
        }

        /// <summary>
        /// Builds a fresh DALExtendedPropAttribute by copying each public instance property of
        /// srcAttribute that is readable into a same-named property of the new attribute that is
        /// writable. Properties without a counterpart are skipped. This covers a source attribute
        /// whose type has the same full name but is a different Type, which a cast could not
        /// handle.
        /// </summary>
        private static DALExtendedPropAttribute GetNewDALExtendedPropAttributeWithPropertiesFetchedByName(object srcAttribute)
        {
            DALExtendedPropAttribute result = new DALExtendedPropAttribute();
            string name;
            PropertyInfo[] properties = srcAttribute.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo pi in properties)
            {
                name = pi.Name;
                PropertyInfo piTo = result.GetType().GetProperty(name);
                if (piTo != null)
                {
                    if (pi.CanRead && piTo.CanWrite)
                    {
                        piTo.SetValue(result, pi.GetValue(srcAttribute, null), null);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the DALExtendedPropAttribute instances declared on the type, including inherited
        /// ones. When none match by Type, it scans all attributes and copies those whose type's
        /// full name matches. Each attribute with Owner set receives the type's full name in
        /// OwnerFullName, which _MoveExtendedPropAttrs2ExtendedProp later compares against the
        /// table's type.
        /// </summary>
        internal static DALExtendedPropAttribute[] GetDALExtendedPropAttributesFromType(Type typeofObjectWithDALExtendedAttribute)
        {
            DALExtendedPropAttribute[] extendedPropAttrArray = (DALExtendedPropAttribute[])
                typeofObjectWithDALExtendedAttribute.GetCustomAttributes(typeof(DALExtendedPropAttribute), true);
            // An empty result here means the type has no attribute of this exact Type, though it
            // may still carry one whose type has the same full name.
            if (extendedPropAttrArray.Length == 0)
            {
                // For support library reloading
                Attribute[] attributeArray = (Attribute[])
                    typeofObjectWithDALExtendedAttribute.GetCustomAttributes(typeof(Attribute), true);
                List<DALExtendedPropAttribute> collAttrList = new List<DALExtendedPropAttribute>();
                string typeFullName = typeof(DALExtendedPropAttribute).FullName;
                string typeName;
                foreach (Attribute attr in attributeArray)
                {
                    typeName = attr.GetType().FullName;
                    if (typeName == typeFullName)
                    {
                        // For support library reloading                        
                        collAttrList.Add(GetNewDALExtendedPropAttributeWithPropertiesFetchedByName(attr));
                    }
                }
                extendedPropAttrArray = collAttrList.ToArray();
            }
            // OwnerFullName is set on the attributes returned to the caller, so callers see the
            // owning type even when the copying fallback was used.
            foreach (DALExtendedPropAttribute attr in extendedPropAttrArray)
            {
                if (attr.Owner)
                {
                    attr.OwnerFullName = typeofObjectWithDALExtendedAttribute.FullName;
                }
            }

            return extendedPropAttrArray;
        }
        /// <summary>
        /// Marked Obsolete; forwards to MoveAttrs2ExtendedProp_NotCached without overwriting.
        /// </summary>
        [Obsolete("Proszę używać metody MoveAttrs2ExtendedProp_NotCached()")]
        [ObsoleteFrom("12.0.12.0")]
        public static void MoveAttrs2ExtendedProp20procentInvariant(DataSet ds)
        {
            MoveAttrs2ExtendedProp_NotCached(ds, false);
        }
        /// <summary>
        /// Marked Obsolete; forwards to MoveAttrs2ExtendedProp_NotCached without overwriting.
        /// </summary>
        [Obsolete("Proszę używać metody MoveAttrs2ExtendedProp_NotCached()")]
        [ObsoleteFrom("12.0.12.0")]
        public static void MoveAttrs2ExtendedProp20procentInvariant(DataTable dt)
        {
            MoveAttrs2ExtendedProp_NotCached(dt, false);
        }
        /// <summary>
        /// Places an attribute in dt.ExtendedProperties without using the session cache. An
        /// existing attribute is kept unless overwrite is set. For a derived table type, the single
        /// attribute on its class is used, and more than one raises DALException. A plain
        /// DataTable, or a type without the attribute, gets a new default attribute. Table
        /// configuration is then applied by table name before the properties are written.
        /// </summary>
        public static void MoveAttrs2ExtendedProp_NotCached(DataTable dt, bool overwrite)
        {
            DALExtendedPropAttribute extendedPropAttribute = null;
            // The "ExtendedAttribute" key holds the attribute object itself;
            // SetExtendedPropAttribute stores its property values under their own names next to
            // it.
            if (dt.ExtendedProperties.ContainsKey("ExtendedAttribute"))
            {
                extendedPropAttribute =
                    dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            }
            // A value under the key that is not a DALExtendedPropAttribute gives null from the
            // as-cast, so it does not stop the replacement.
            if (!overwrite && null != extendedPropAttribute)
            {
                return;
            }
            // A plain DataTable has no class-level attributes worth reading, so reflection runs
            // only for derived types.
            if (dt.GetType() != typeof(DataTable))
            {
                DALExtendedPropAttribute[] attrArr = GetDALExtendedPropAttributesFromType(dt.GetType());
                if (attrArr.Length == 1)
                {
                    // Not null so skip new allocation.
                    extendedPropAttribute = attrArr[0];
                }
                else
                {
                    if (attrArr.Length > 1)
                    {
                        throw new DALException("DataTable może zawierać tylko jeden atrybut DALExtendedPropAttribute.");
                    }
                }
            }
            if (null == extendedPropAttribute)
            {
                // New allocation if attribute not found.
                extendedPropAttribute = new DALExtendedPropAttribute();
            }
            // Configuration is applied to the attribute before its values are copied, so the
            // copied property values already include the configured settings. A failing result is
            // raised by Verify.
            EVRIVIKUtility.Verify(FDALTablesConfig.ApplyConfigOnTableAttributes(dt.TableName, extendedPropAttribute));
            // Passes overwrite as true because the decision whether to replace was already made
            // above.
            SetExtendedPropAttribute(dt.ExtendedProperties, extendedPropAttribute, true);
        }
        /// <summary>
        /// Applies the non-cached mapping to every table of ds with the same overwrite flag.
        /// </summary>
        public static void MoveAttrs2ExtendedProp_NotCached(DataSet ds, bool overwrite)
        {
            foreach (DataTable dt in ds.Tables)
            {
                MoveAttrs2ExtendedProp_NotCached(dt, overwrite);
            }
        }
        /// <summary>
        /// Cached mapping for every table, never replacing attributes that are already present.
        /// </summary>
        public static void MoveAttrs2ExtendedProp(DataSet ds)
        {
            _MoveExtendedPropAttrs2ExtendedProp(ds, false);
        }
        /// <summary>
        /// Cached mapping that keeps an attribute that is already present.
        /// </summary>
        public static void MoveAttrs2ExtendedProp(DataTable dt)
        {
            MoveAttrs2ExtendedProp(dt, false);
        }
        /// <summary>
        /// Cached mapping; overwrite decides whether an existing attribute is replaced.
        /// </summary>
        public static void MoveAttrs2ExtendedProp(DataTable dt, bool overwrite)
        {
            _MoveExtendedPropAttrs2ExtendedProp(dt, overwrite);
        }
        /// <summary>
        /// Runs the cached mapping on each table of ds.
        /// </summary>
        private static void _MoveExtendedPropAttrs2ExtendedProp(DataSet ds, bool overwrite)
        {
            foreach (DataTable dt in ds.Tables)
            {
                _MoveExtendedPropAttrs2ExtendedProp(dt, overwrite);
            }
        }
        /// <summary>
        /// Marked Obsolete. Tells whether table references are enabled. The global switch is read
        /// from session scope, or from global scope when session scope has no entry. A
        /// CTableReferenceConfig whose TableName matches tableName, ignoring case, then overrides
        /// it, and the first match wins.
        /// </summary>
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static bool TableReferenceEnabled(string tableName)
        {
            // Stays true when FConfig is not initialized or neither scope defines the entry.
            bool result = true;
            if (FConfig.Initialized)
            {
                bool existTuple;
                ConfigEntryScope scope = ConfigEntryScope.Session;
                EVRIVIKUtility.Verify(FConfig.EntityExists(TABLES_REFS_ENABLED, ConfigEntryScope.Session, out existTuple));
                if (!existTuple)
                {
                    EVRIVIKUtility.Verify(FConfig.EntityExists(TABLES_REFS_ENABLED, ConfigEntryScope.Global, out existTuple));
                    if (existTuple)
                    {
                        scope = ConfigEntryScope.Global;
                    }
                }
                if (existTuple)
                {
                    EVRIVIKUtility.Verify(FConfig.GetEntityValue<bool>(TABLES_REFS_ENABLED, scope, out result));
                }
                // Example: the global entry is false and the session holds a config with TableName
                // "orders" and Enabled true; calling with "Orders" returns true.
                if (!string.IsNullOrEmpty(tableName))
                {
                    ICollection<CTableReferenceConfig> tables;
                    EVRIVIKUtility.Verify(FContext.GetValuesOfType<CTableReferenceConfig>(ConfigEntryScope.Session.ToString(),
                        false, out tables));
                    foreach (CTableReferenceConfig ti in tables)
                    {
                        // Both sides are lowered with the current culture before comparing;
                        // entries with a null TableName are skipped.
                        if (null != ti.TableName && ti.TableName.ToLower() == tableName.ToLower())
                        {
                            result = ti.Enabled;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Empties this session's cache, so the next cached mapping of each table recomputes it
        /// from class attributes and configuration.
        /// </summary>
        public static void ClearCache()
        {
            lock(((ICollection)SessionData.TablesExtendedPropCache).SyncRoot)
            {
                SessionData.TablesExtendedPropCache.Clear();
            }
        }
        /// <summary>
        /// Cached mapping for one table. A null table is ignored, and an existing attribute is kept
        /// unless overwrite is set. Under the cache lock, a miss computes the attribute through the
        /// non-cached path and caches a copy of it. A hit installs a new instance built from the
        /// cached attribute. Owner is kept only on the table type that owns it.
        /// </summary>
        private static void _MoveExtendedPropAttrs2ExtendedProp(DataTable dt, bool overwrite)
        {
            if (null == dt)
            {
                return;
            }
            DALExtendedPropAttribute epa = null;
            if (dt.ExtendedProperties.ContainsKey("ExtendedAttribute"))
            {
                epa = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            }
            if (!overwrite && null != epa)
            {
                return;
            }
            lock (((ICollection)SessionData.TablesExtendedPropCache).SyncRoot)
            {
                ExtendedAttrCacheElement e = null;
                // The key is only the table name, so a table of a different type with the same
                // name will hit the entry stored for the first one.
                if (!SessionData.TablesExtendedPropCache.ContainsKey(dt.TableName))
                {
                    MoveAttrs2ExtendedProp_NotCached(dt, overwrite);
                    // A direct cast is used because the non-cached call has just stored a
                    // DALExtendedPropAttribute under this key.
                    epa =
                        (DALExtendedPropAttribute)dt.ExtendedProperties["ExtendedAttribute"];
                    // Plain DataTables and attributes without Owner are not cached, so they are
                    // recomputed on every call.
                    if (dt.GetType() != typeof(DataTable) && epa.Owner)
                    {
                        // The cache stores a new instance built from epa rather than the object
                        // held by the table.
                        e = new ExtendedAttrCacheElement(new DALExtendedPropAttribute(epa));
                        SessionData.TablesExtendedPropCache.Add(dt.TableName, e);
                    }
                }
                else
                {
                    e = SessionData.TablesExtendedPropCache[dt.TableName];
                    if (null == e)
                    {
                        // A key present with a null entry is reported as an internal error.
                        throw new DALInternalException();
                    }
                    // Each table receives its own instance built from the cached one, not the
                    // cached object itself.
                    epa = new DALExtendedPropAttribute(e.Attribute);
                    SetExtendedPropAttribute(dt.ExtendedProperties, epa, true);
                    // Example: the entry was cached from a typed table whose full name equals
                    // OwnerFullName. A table of another type with the same TableName then gets
                    // Owner cleared. The table type that owns the attribute keeps it.
                    if (epa.Owner && !string.Equals(epa.OwnerFullName, dt.GetType().FullName))
                    {
                        epa.Owner = false;
                        // SetExtendedPropAttribute has already copied Owner as true under the
                        // "Owner" key, so that copied value has to be reset as well.
                        dt.ExtendedProperties["Owner"] = false;
                    }
                }
            }
        }
        /// <summary>
        /// Installs the given attribute without replacing one that is already present.
        /// </summary>
        public static void MoveAttrs2ExtendedProp(DataTable dt, DALExtendedPropAttribute attrToUse)
        {
            SetExtendedPropAttribute(dt.ExtendedProperties, attrToUse, false);
        }
        /// <summary>
        /// Installs the given attribute; overwrite decides whether an existing one is replaced.
        /// </summary>
        public static void MoveAttrs2ExtendedProp(DataTable dt, DALExtendedPropAttribute attrToUse, bool overwrite)
        {
            SetExtendedPropAttribute(dt.ExtendedProperties, attrToUse, overwrite);
        }
        /// <summary>
        /// Without overwrite, does nothing when the key already holds a DALExtendedPropAttribute.
        /// Otherwise it stores every public instance property value of attrToUse under the
        /// property's name, then stores the attribute itself under "ExtendedAttribute". Reflection
        /// runs on the runtime type, so properties added by a derived attribute are copied too. A
        /// null attrToUse throws NullReferenceException.
        /// </summary>
        public static void SetExtendedPropAttribute(PropertyCollection propColl, DALExtendedPropAttribute attrToUse, bool overwrite)
        {
            if (!overwrite && propColl.ContainsKey("ExtendedAttribute"))
            {
                DALExtendedPropAttribute epa = propColl["ExtendedAttribute"] as DALExtendedPropAttribute;
                if(null != epa)
                {
                    return;
                }
            }

            PropertyInfo[] piArr = attrToUse.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo pi in piArr)
            {
                object value = pi.GetValue(attrToUse, null);
                // ICloneable values are stored as clones, so the table's entry and the attribute
                // do not share that object.
                if (value is ICloneable)
                {
                    value = (value as ICloneable).Clone();
                }
                propColl[pi.Name] = value;
            }
            // The attribute itself is stored as passed, not copied, so later changes to it are
            // visible through this entry. Its copied property values are not updated by such
            // changes.
            propColl["ExtendedAttribute"] = attrToUse;
        }

        /// <summary>
        /// Runs the cached mapping first and then returns the attribute stored on the table. If the
        /// key is missing or holds another type, a new default attribute is stored and returned.
        /// Property values for that default are not copied. A null table throws
        /// NullReferenceException at the ExtendedProperties access.
        /// </summary>
        public static DALExtendedPropAttribute GetDALExtendedPropAttribute(DataTable dt)
        {
            _MoveExtendedPropAttrs2ExtendedProp(dt, false);
            DALExtendedPropAttribute result = null;
            if (dt.ExtendedProperties.ContainsKey("ExtendedAttribute"))
            {
                result = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            }
            if (null == result)
            {
                result = new DALExtendedPropAttribute();
                dt.ExtendedProperties["ExtendedAttribute"] = result;
            }
            return result;
        }

        /// <summary>
        /// Reads DALTableCreateIndexAttribute only from the table's own class (inherit false) and
        /// merges it into the table's "CreateIndex" dictionary. A null table gives null.
        /// </summary>
        public static Dictionary<string,DALTableCreateIndexAttribute> GetCreateIndexAttributes(DataTable dt)
        {
            if (null == dt)
            {
                return null;
            }
            DALTableCreateIndexAttribute[] atrs = dt.GetType().GetCustomAttributes(typeof(DALTableCreateIndexAttribute),false) as DALTableCreateIndexAttribute[];
            return AddCreateIndexAttributes(dt, atrs);
        }

        /// <summary>
        /// Gets the dictionary stored under "CreateIndex", or creates and stores one if absent,
        /// keyed by IndexName. Adds each attribute whose name is non-empty and not yet present, so
        /// the first attribute with a name wins and unnamed ones are dropped. Returns the stored
        /// instance. Example: existing {IX_A} and atrs [IX_A, IX_B, unnamed] leave {IX_A, IX_B}.
        /// </summary>
        public static Dictionary<string, DALTableCreateIndexAttribute> AddCreateIndexAttributes(DataTable dt, params DALTableCreateIndexAttribute[] atrs)
        {
            if (null == dt)
            {
                return null;
            }
            Dictionary<string, DALTableCreateIndexAttribute> d = null;
            if (dt.ExtendedProperties.ContainsKey("CreateIndex"))
            {
                d = dt.ExtendedProperties["CreateIndex"] as Dictionary<string, DALTableCreateIndexAttribute>;
            }
            if (null == d)
            {
                dt.ExtendedProperties["CreateIndex"] = d = new Dictionary<string, DALTableCreateIndexAttribute>();
            }
            if (null != atrs && atrs.Length > 0)
            {
                foreach (DALTableCreateIndexAttribute atr in atrs)
                {
                    if (!string.IsNullOrEmpty(atr.IndexName) && (!d.ContainsKey(atr.IndexName)))
                    {
                        d.Add(atr.IndexName, atr);
                    }
                }
            }
            return d;
        }
        /// <summary>
        /// Stores the result back under "CreateIndex", which is normally the same dictionary that
        /// is already there.
        /// </summary>
        public static void MoveCreateIndexAttrs2ExtendedProp(DataTable dt)
        {
            dt.ExtendedProperties["CreateIndex"] = GetCreateIndexAttributes(dt);
        }
        /// <summary>
        /// Applies the index mapping to every table of ds.
        /// </summary>
        public static void MoveCreateIndexAttrs2ExtendedProp(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                MoveCreateIndexAttrs2ExtendedProp(dt);
            }
        }

        /// <summary>
        /// zwracany wynik to VisibilitySelects! Tz można używać do filtrów! WYJĄTEK NIE WYRZUCANY jeżeli różne!.
        /// </summary>
        public static IResultColumn[] MakeSelectItems(DataTable[] dtVisible, params DataColumn[] dcVisible)
        {
            // Adds all columns of each visible table, then the extra columns, all marked visible
            // and in the order given. A null table array is skipped, but a null column array
            // throws in the loop.
            List<IResultColumn> cols = new List<IResultColumn>();
            if (null != dtVisible)
            {
                foreach(DataTable dt in dtVisible)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        cols.Add(new CResultColumn(dc, true));
                    }
                }
            }
           
            foreach (DataColumn dc in dcVisible)
            {
                cols.Add(new CResultColumn(dc, true));
            }
            return cols.ToArray();
        }
        /// <summary>
        /// Visible tables' columns come first, followed by the invisible tables' columns flagged as
        /// not visible; either array may be null.
        /// </summary>
        public static IResultColumn[] MakeSelectItems(DataTable[] dtVisible, DataTable[] dtInvisible)
        {
            List<IResultColumn> cols = new List<IResultColumn>();
            if (null != dtVisible)
            {
                foreach (DataTable dt in dtVisible)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        cols.Add(new CResultColumn(dc, true));
                    }
                }
            }
            if (null != dtInvisible)
            {
                foreach (DataTable dt in dtInvisible)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        cols.Add(new CResultColumn(dc, false));
                    }
                }
            }
            return cols.ToArray();
        }
        /// <summary>
        /// One visible result column per column given, in order.
        /// </summary>
        public static IResultColumn[] MakeSelectItems(params DataColumn[] columns)
        {
            List<IResultColumn> cols = new List<IResultColumn>(columns.Length);
            foreach (DataColumn dc in columns)
            {
                cols.Add(new CResultColumn(dc, true));
            }
            return cols.ToArray();
        }

        /// <summary>
        /// Read request with conditions only.
        /// </summary>
        public static CDALRequest MakeReadRequest(DataTable entity, params ICondition[] conditionedCols)
        {
            return new CDALRequest(entity, conditionedCols);
        }

        /// <summary>
        /// Read request with conditions and ordering, no aggregates, and ResultSetModifiers.None.
        /// </summary>
        public static CDALRequest MakeReadRequest(DataTable entity, ICondition[] conditionedCols, IOrderedCol[] orderedCols)
        {
            CDALRequest request = new CDALRequest(entity, conditionedCols, orderedCols, null, null, ResultSetModifiers.None);
            return request;
        }

        /// <summary>
        /// Converts the tables to result columns with CDALRequest.GetResCols and the relations to
        /// join criteria with CDALRequest.GetJoins, then passes them with the other parts; the
        /// second constructor argument is null.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(DataTable resdt, DataTable[] selectItem, System.Data.DataRelation[] fks,
            ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            return new CDALRequest(resdt,null,CDALRequest.GetResCols(selectItem), CDALRequest.GetJoins(fks)
                , conditions, orderedCols, aggregate);
        }
        /// <summary>
        /// Same as the relation-based overload, but the join criteria are passed as given.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(DataTable resdt, DataTable[] selectItem, IJoinCriteria[] fks,
                   ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            return new CDALRequest(resdt, null, CDALRequest.GetResCols(selectItem), fks
                , conditions, orderedCols, aggregate);
        }

        /// <summary>
        /// Result columns are passed as given; relations are converted with CDALRequest.GetJoins.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(DataTable resdt, IResultColumn[] selectItem, System.Data.DataRelation[] fks,
            ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            return new CDALRequest(resdt, null, selectItem, CDALRequest.GetJoins(fks)
                , conditions, orderedCols, aggregate);
        }
        /// <summary>
        /// Passes every part as given to the request constructor.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(DataTable resdt, IResultColumn[] selectItem, IJoinCriteria[] fks,
          ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            return new CDALRequest(resdt, null, selectItem, fks
                , conditions, orderedCols, aggregate);
        }

        /// <summary>
        /// Same as the previous overload, plus result-set modifiers; the argument before the
        /// modifiers is null.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(DataTable resdt, ResultSetModifiers modif
            , IResultColumn[] selectItem, IJoinCriteria[] fks,
       ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            return new CDALRequest(resdt, null, selectItem, fks
                , conditions, orderedCols, aggregate, null,modif);
        }

        /// <summary>
        /// Read request for one table with conditions, ordering and aggregates.
        /// </summary>
        public static CDALRequest MakeReadRequest(DataTable entity, ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            CDALRequest request = new CDALRequest(entity, conditions, orderedCols, aggregate);
            return request;
        }

        /// <summary>
        /// Read request over a whole DataSet with conditions, ordering and aggregates.
        /// </summary>
        public static CDALRequest MakeReadRequest(DataSet entities, ICondition[] conditions, IOrderedCol[] orderedCols, IAggregate[] aggregate)
        {
            CDALRequest request = new CDALRequest(entities, conditions, orderedCols, aggregate);
            return request;
        }

        /// <summary>
        /// Command request carrying one table.
        /// </summary>
        public static CDALRequest MakeRequest(string command, DataTable data)
        {
            return new CDALRequest(command, data);
        }

        /// <summary>
        /// Command request carrying a DataSet.
        /// </summary>
        public static CDALRequest MakeRequest(string command, DataSet data)
        {
            return new CDALRequest(command, data);
        }

        /// <summary>
        /// Builds an install request. It merges the registered "EVRIVIKReservedAnyEntity" table
        /// into a new DataSet, and records the command name and resource name in that DataSet's
        /// ExtendedProperties. A failed registry lookup is raised by Verify.
        /// </summary>
        public static CDALRequest MakeInstallResource(string ResouceName)
        {
	        DataSet ds=new DataSet("DALMakerMade");
	        DataTable resdt;
	        EVRIVIKUtility.Verify(DALFRegistration.GetRegisteredEntity("EVRIVIKReservedAnyEntity", out resdt));
	        ds.Merge(resdt);
	        CDALRequest request=new CDALRequest("EVRIVIKReservedCommandInstallResource",ds);
	        // The properties are added to the same ds instance that was passed to the request
	        // constructor just before.
	        ds.ExtendedProperties.Add("CommandName","EVRIVIKReservedCommandInstallResource");
	        ds.ExtendedProperties.Add("CommandParam",ResouceName);
	        return request;
        }

        /// <summary>
        /// Maps dc to the column of the same name in the same-named table of ds. When ds has no
        /// such table, dc is returned unchanged. When the table exists without that column, the
        /// DataColumnCollection indexer yields null.
        /// </summary>
        public static DataColumn ReferColumn(DataSet ds, DataColumn dc)
        {
            if (!ds.Tables.Contains(dc.Table.TableName))
            {
                return dc;
            }
            return ds.Tables[dc.Table.TableName].Columns[dc.ColumnName];
        }

        /// <summary>
        /// Maps each column with ReferColumn, keeping order; a null array stays null.
        /// </summary>
        public static DataColumn[] ReferColumns(DataSet ds, DataColumn[] dcs)
        {
            if (null == dcs)
            {
                return null;
            }
            List<DataColumn> dcl = new List<DataColumn>();
            foreach (var dc in dcs)
            {
                dcl.Add(ReferColumn(ds, dc)); 
            }
            return dcl.ToArray();
        }

        /// <summary>
        /// Rebuilds each aggregate on the re-pointed column, keeping its type and Distinct flag.
        /// Any exception, including one from a null sequence, is rethrown wrapped in DALException.
        /// </summary>
        public static void ReferAggregates(DataSet ds, IEnumerable<IAggregate> agg, out IAggregate[] newAgg)
        {
            newAgg = null;
            var aggs = new List<IAggregate>();
            try
            {                 
                foreach (var ag in agg)
                {
                    var newAgCol = new CAggregate(ReferColumn(ds, ag.AggregatedColumn),ag.AgType,ag.Distinct);
                    aggs.Add(newAgCol);                              
                }
                newAgg = aggs.ToArray();
            }
            catch (Exception ex)
            {
                throw new DALException(ex, "Błąd referencjonowania agregatów");
            }
        }

        /// <summary>
        /// Rebuilds each grouping column on the re-pointed column; failures are wrapped in
        /// DALException.
        /// </summary>
        public static void ReferGrouppingColumns(DataSet ds, IEnumerable<IGrouppingColumn> grpCols, out IGrouppingColumn[] newGrpCols)
        {
            newGrpCols = null;
            var grpColsOut= new List<IGrouppingColumn>();
            try
            {
                foreach (var gcol in grpCols)
                {
                    var newGrpCol = new CGrouppingColumn(ReferColumn(ds, gcol.Column));
                    grpColsOut.Add(newGrpCol);
                }
                newGrpCols = grpColsOut.ToArray();
            }
            catch (Exception ex)
            {
                throw new DALException(ex,"Błąd referencjonowania kolumn grupujących");
            } 
        }

        /// <summary>
        /// Rebuilds each result column on the re-pointed column, keeping SelectVisible and Alias;
        /// failures are wrapped in DALException.
        /// </summary>
        public static void ReferResultColumns(DataSet ds, IEnumerable<IResultColumn> rescols, out IResultColumn[] newRescols)
        {
            newRescols = null;
            var rescol = new List<IResultColumn>();
            try
            {
                foreach (var resultcolumn in rescols)
                {
                    var newResColumn = new CResultColumn(ReferColumn(ds, resultcolumn.Column), resultcolumn.SelectVisible){Alias = resultcolumn.Alias};
                    rescol.Add(newResColumn);
                }
                newRescols = rescol.ToArray();

            }
            catch (Exception ex)
            {
                throw new DALException(ex,"Błąd referencjonowania kolumn wynikowych");
            }                       
        }

        /// <summary>
        /// For each join, re-points its conditions and its child and parent columns, then builds a
        /// new CJoinCriteria with the same join type and ON logic. Failures are wrapped in
        /// DALException.
        /// </summary>
        public static void ReferJoins(DataSet ds, IEnumerable<IJoinCriteria> jcriterias, out IJoinCriteria[] newjcriterias)
        {
            newjcriterias = null;
            var jcriteriasList = new List<IJoinCriteria>();
            try
            {                
                foreach (var jc in jcriterias)
                {                                                                                     
                    ICondition[] conds;
                    ReferConditionsColumns(ds, jc.Conditions, out conds);
                                            
                    var childColsTable = ReferColumns(ds, jc.ChildColumns);
                    var parentColsTable = ReferColumns(ds, jc.ParentColumns);
                    
                    // The constructor takes parent columns before child columns, the reverse of
                    // the order they were mapped above.
                    var newJc = new CJoinCriteria(parentColsTable, childColsTable, jc.JoinType, jc.JoinOnLogic, conds);
                    jcriteriasList.Add(newJc);
                }
                newjcriterias = jcriteriasList.ToArray();
            }
            catch (Exception ex)
            {
                throw new DALException(ex, "Błąd referencjonowania łączników tabel");
            }
        }

        /// <summary>
        /// Builds a new condition for each input with the same expression, comparison, value and
        /// logical operator, and re-points the DataColumn reached through the expression's Value
        /// chain. Groups are handled by recursion on their children; leaves get their own column
        /// re-pointed. A null input gives an empty array, and failures are wrapped in DALException.
        /// </summary>
        public static void ReferConditionsColumns(DataSet ds, IEnumerable<ICondition> conditions, out ICondition[] newconditions)
        {
            newconditions = new ICondition[0];
            var conds = new List<ICondition>();
            try 
            {
                if (null != conditions)
                {
                    foreach (var cond in conditions)
                    {
                        CCondition tmp = new CCondition(cond.Expression, null, cond.Comparision, cond.Value);
                        tmp.LogicalOperator = cond.LogicalOperator;

                        IExpression exp = tmp.Expression;
                        // Follows nested expressions through their Value links and replaces the
                        // column found there with its counterpart in ds.
                        while(null != exp && null != exp.Value)
                        {
                            if (exp.Value is IExpression)
                            {
                                exp = exp.Value as IExpression;
                                continue;
                            }
                            if (exp.Value is DataColumn)
                            {
                                exp.Value = ReferColumn(ds, exp.Value as DataColumn);
                                break;
                            }
                        }

                        // A condition with children is treated as a group: only its children are
                        // re-pointed, and its own Column is left unset on the copy.
                        if (cond.Conditions != null && cond.Conditions.Count > 0)
                        {
                            ICondition[] childconds;
                            ReferConditionsColumns(ds, cond.Conditions.ToArray(), out childconds);
                            tmp.Conditions.AddRange(childconds);
                        }
                        else
                        {
                            tmp.Column = ReferColumn(ds, cond.Column);
                        }
                        conds.Add(tmp);
                    }
                    newconditions = conds.ToArray();
                }
            }
            catch (Exception ex) 
            {
                throw new DALException(ex,"Błąd referencjonowania warunków kolumn");
            }           
        }

        /// <summary>
        /// Replaces each ordered column whose table name exists in ds with one on that table's
        /// same-named column, keeping the sort direction. Entries for other tables are kept as they
        /// are. Failures are wrapped in DALException.
        /// </summary>
        public static void ReferOrderColumns(DataSet ds, IEnumerable<IOrderedCol> orderedCols, out IOrderedCol[] newOrderedCols)
        {
            newOrderedCols = new IOrderedCol[0];
            var oclist = new List<IOrderedCol>();
            try
            {    
                                                                                                
                foreach (var ocol in orderedCols)
                {                  
                    COrderedCol crp = null;
                    // IndexOf returns -1 when ds has no table with this name.
                    int iOut = ds.Tables.IndexOf(ocol.Table.TableName);                                            
                    if (iOut < 0)
                    {
                        oclist.Add(ocol);
                    }
                    else
                    {
                        crp = new COrderedCol(ds.Tables[iOut],ds.Tables[iOut].Columns[ocol.Column.ColumnName], ocol.Order);                    
                        oclist.Add(crp);
                    }                    
                }
                                
                newOrderedCols = oclist.ToArray();
            }
            catch (Exception ex)
            {
                throw new DALException(ex, "Błąd przetwarzania kolejności kolumn");
            }
        }

        /// <summary>
        /// Appends each external part of a request to the matching local collection. A part is
        /// skipped when either its external or its local collection is null. With a local DataSet,
        /// every part is first re-pointed at that DataSet's tables through the Refer* methods;
        /// without one, the items are appended as they are.
        /// </summary>
        public static void MergeRequestParameters(DataSet locDataSet,
            IEnumerable<IResultColumn> extResultColumns            
            , IEnumerable<IJoinCriteria> extJoins           
            , IEnumerable<ICondition> extConditions
            , IEnumerable<IOrderedCol> extOrderedCols
            , IEnumerable<IAggregate> extAggregates
            , IEnumerable<IGrouppingColumn> extGroupping

            , ICollection<IResultColumn> locResultColumns
            , ICollection<IJoinCriteria> locJoins
            , ICollection<ICondition> locConditions
            , ICollection<IOrderedCol> locOrderedCols
            , ICollection<IAggregate> locAggregates
            , ICollection<IGrouppingColumn> locGroupping
            )
        {
            if (locDataSet != null)
            {                                                         
                if (null != extResultColumns && null != locResultColumns)
                {
                    IResultColumn[] columns; 
                    ReferResultColumns(locDataSet, extResultColumns, out columns);

                    foreach (var col in columns)
                    {
                        locResultColumns.Add(col);
                    }  
                }

                if (null != extJoins && null != locJoins)
                {                    
                    IJoinCriteria[] joins; 
                    ReferJoins(locDataSet, extJoins, out joins);

                    foreach (var join in joins)
                    {
                        locJoins.Add(join);
                    }
                }

                if (null != extConditions && null != locConditions)
                {
                    ICondition[] conditions; 
                    ReferConditionsColumns(locDataSet, extConditions, out conditions);

                    foreach (var cond in conditions)
                    {
                        locConditions.Add(cond);
                    }
                }

                // External ordered columns are placed before the existing local ones. Example:
                // local [B] and external [A] become [A', B], where A' is A re-pointed.
                if (null != extOrderedCols && null != locOrderedCols)
                {                    
                    IOrderedCol[] orderCols;
                    ReferOrderColumns(locDataSet, extOrderedCols, out orderCols);
                    // Snapshot of the local order taken before Clear, so it can be re-added after
                    // the external entries.
                    var newList = new List<IOrderedCol>(locOrderedCols);
                    locOrderedCols.Clear();
                    foreach (var ocol in orderCols)
                    {
                        locOrderedCols.Add(ocol);
                    }
                    foreach (var ocol in newList)
                    {
                        locOrderedCols.Add(ocol);
                    }
                }                

                if (null != extAggregates && null != locAggregates)
                {
                    IAggregate[] columns;
                    ReferAggregates(locDataSet, extAggregates, out columns);

                    foreach (var col in columns)
                    {
                        locAggregates.Add(col);
                    }
                }

                if (null != extGroupping && null != locGroupping)
                {
                    IGrouppingColumn[] columns;
                    ReferGrouppingColumns(locDataSet, extGroupping, out columns);

                    foreach (var col in columns)
                    {
                        locGroupping.Add(col);
                    }
                }
            }
            else // if external data set is null
            {
                if (null != extResultColumns && null != locResultColumns)
                {
                    foreach (var col in extResultColumns)
                    {
                        locResultColumns.Add(col);
                    }
                }

                if (null != extJoins && null != locJoins)
                {
                    foreach (var join in extJoins)
                    {
                        locJoins.Add(join);
                    }
                }

                if (null != extConditions && null != locConditions)
                {
                    foreach (var cond in extConditions)
                    {
                        locConditions.Add(cond);
                    }
                }

                // In this branch the external ordered columns are appended after the local ones.
                if (null != extOrderedCols && null != locOrderedCols)
                {
                    foreach (var ocol in extOrderedCols)
                    {
                        locOrderedCols.Add(ocol);
                    }
                }

                if (null != extAggregates && null != locAggregates)
                {
                    foreach (var col in extAggregates)
                    {
                        locAggregates.Add(col);
                    }
                }

                if (null != extGroupping && null != locGroupping)
                {
                    foreach (var col in extGroupping)
                    {
                        locGroupping.Add(col);
                    }
                }
            }
        }

        // Created to use for advanced filtering
        public static void AppendFilterItems(FilterItems filterItems, ICollection<IResultColumn> resCols, ICollection<ICondition> conds)
        {
            // For each filter item and each result column whose column name or alias equals the
            // item's ColumnName, adds conditions unless Operator is 0. A null value becomes
            // IsNull, and a DateTime column also accepts EVRIVIKDateTime.MinValue. For DateTime,
            // Less and LessOrEqual also exclude MinValue, and Equal becomes a whole-day range.
            // Otherwise the plain operator and value are used.
            if (null != filterItems && filterItems.Count > 0)
			{
				foreach(FilterItem filteritem in filterItems)
				{
					foreach(IResultColumn resCol in resCols)
					{
						if(!string.IsNullOrEmpty(filteritem.ColumnName))
						{
							if(string.Equals(resCol.Column.ColumnName,filteritem.ColumnName) || string.Equals(resCol.Alias,filteritem.ColumnName))
							{
								if(filteritem.Operator!=0)
								{
                                    // If value = null
                                    if (null == filteritem.Value)
                                    {
                                        // For DateTime columns a null filter also matches
                                        // EVRIVIKDateTime.MinValue, which is treated as empty.
                                        if (null != resCol.Column && resCol.Column.DataType == typeof(DateTime))
                                        {
                                            conds.Add(new CCondition(new List<ICondition>()
                                            {
                                                new CCondition(SSLogic.None, resCol.Column,SSOperationType.IsNull,System.DBNull.Value),
                                                new CCondition(SSLogic.Or, resCol.Column,SSOperationType.Equal,EVRIVIKDateTime.MinValue)
                                            }));
                                        }
                                        else
                                        {
                                            conds.Add(new CCondition(SSLogic.None, resCol.Column, SSOperationType.IsNull, System.DBNull.Value));
                                        }

                                        // Skips the general condition added below for this column.
                                        continue; // To skip to upper loop
                                    }
                                    else
                                    {
                                        if (null != resCol.Column && resCol.Column.DataType == typeof(DateTime))
                                        {
                                            if (filteritem.Operator == SSOperationType.Less || filteritem.Operator == SSOperationType.LessOrEqual)
                                            {
                                                // This extra condition keeps empty dates stored as
                                                // MinValue out of a less-than result; the requested
                                                // condition is still added below.
                                                conds.Add(new CCondition(SSLogic.None, resCol.Column, SSOperationType.NotEqual, EVRIVIKDateTime.MinValue));
                                            }
                                            else
                                            {
                                                if (filteritem.Operator == SSOperationType.Equal)
                                                {
                                                    // Example: a value at 14:30 on day D becomes >= D
                                                    // 00:00 and < D+1 00:00, so any time on that day
                                                    // matches. A value that is not a DateTime makes the
                                                    // cast throw.
                                                    DateTime dt = ((DateTime)filteritem.Value).Date;
                                                    conds.Add(new CCondition(SSLogic.None, resCol.Column, SSOperationType.GreaterOrEqual, dt));
                                                    conds.Add(new CCondition(SSLogic.None, resCol.Column, SSOperationType.Less, dt.AddDays(1.0)));
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                    // Normal flow if not equal null, and not equl daetime special behaviour described above
                                    conds.Add(new CCondition(SSLogic.None,resCol.Column,filteritem.Operator,filteritem.Value));
								}
							}
						}
					}            
				}    
			}           
		}

        /// <summary>
        /// Resolves a search field to a column name and the isNIP flag; a failed result is raised
        /// by the caller.
        /// </summary>
        public delegate IResult ColumnNameFromTextSearchFieldDelegate(TextSearchField tsf, out string columnName, out bool isNIP);

        /// <summary>
        /// Splits the search text on spaces, dropping empty words, and adds one group per word.
        /// Each group holds Or-joined Like conditions across the active fields' matching result
        /// columns. Example: "ab cd" with fields F1 and F2 adds (F1 like ab OR F2 like ab) and (F1
        /// like cd OR F2 like cd). A word with no matching column adds no group.
        /// </summary>
        public static void AppendTextSearchParameters(FilterItems filterItems, ColumnNameFromTextSearchFieldDelegate dg,
            ICollection<IResultColumn> resCols, ICollection<ICondition> conds)
        {
            if(null != filterItems && filterItems.Count > 0)
			{
				TextSearchItem tsi = filterItems.GetTextSearchItem();
				if (null != tsi && null != tsi.FieldsToSearch && null != tsi.TextToSearch)
				{
					foreach(string w in tsi.TextToSearch.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					{
						List<ICondition> ord = new List<ICondition>();
						foreach(TextSearchField tsf in tsi.FieldsToSearch)
						{
							if(tsf.Active)
							{
								string colName;
                                bool isNIP;
                                // A failing delegate result stops the whole search with the
                                // exception raised by Verify.
                                CResult.Verify(dg(tsf, out colName, out isNIP));
                                IExpression replaceExpression = null;
                                string wordToSearch = w;
                                // With isNIP, dashes and spaces are stripped from the word, for
                                // example "123-456" becomes "123456". A Replace expression with
                                // "-" and an empty string is attached to the condition. If nothing
                                // is left after stripping, the original word is used without that
                                // expression.
                                if (isNIP)
                                {
                                    wordToSearch = wordToSearch.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();
                                    if (0 == wordToSearch.Length)
                                    {
                                        wordToSearch = w;
                                    }
                                    else
                                    {
                                        replaceExpression = new CExpression(ExpressionType.Replace, new object[] { "-", string.Empty });
                                    }
                                }
                                // Result columns match on column name or alias; each match adds
                                // one Like condition joined with Or.
                                if (!string.IsNullOrEmpty(wordToSearch))
                                {
                                    // Matches a result column by column name or alias; a
                                    // column without an alias matches by its name only.
                                    ord.AddRange(resCols.Where(rCol => rCol.Column.ColumnName.Equals(colName) || string.Equals(rCol.Alias, colName)).Select(rCol => new CCondition(SSLogic.Or, replaceExpression, rCol.Column, SSOperationType.Like, wordToSearch)));
                                }
							}
						}
						if(ord.Count > 0)
						{
							conds.Add(new CCondition(SSLogic.None,ord.ToArray()));
						}
					}
				}	
			}
		}

        /// <summary>
        /// Collects the tables' names and delegates to the name-based overload.
        /// </summary>
        public static DataSet PrepareSimplifiedDataSetForTables(DataSet fullDataSet, params DataTable[] tables)
        {
            List<string> tableNames = new List<string>();
            foreach (DataTable t in tables)
            {
                tableNames.Add(t.TableName);
            }
            return PrepareSimplifiedDataSetForTables(fullDataSet, tableNames.ToArray());
        }

        /// <summary>
        /// Clones the schema of fullDataSet and removes every table whose name is not listed
        /// (case-sensitive match). Before each removal it detaches the table's relations and
        /// constraints. An exception while removing one table is swallowed and the loop continues,
        /// so that table can remain in the result. The source DataSet is not changed.
        /// </summary>
        public static DataSet PrepareSimplifiedDataSetForTables(DataSet fullDataSet, params string[] tableNames)
        {
            List<string> dtToRemove = new List<string>();
            List<string> tableNamesList = new List<string>(tableNames);
            // DataSet.Clone copies tables, relations and constraints but no rows.
            DataSet ds = fullDataSet.Clone();            
            foreach (DataTable dt in fullDataSet.Tables)
            {
                if (!tableNamesList.Contains(dt.TableName))
                {                    
                    try
                    {
                        DataTable dtchild = ds.Tables[dt.TableName];                        
                        List<ForeignKeyConstraint> fks = new List<ForeignKeyConstraint>();
                        // A table still tied by relations or foreign keys cannot be removed from
                        // the DataSet, so child tables' foreign keys pointing at it are dropped
                        // first.
                        foreach (DataRelation rel in dtchild.ChildRelations)
                        {
                            fks.Clear();
                            foreach (Constraint c in rel.ChildTable.Constraints)
                            {
                                ForeignKeyConstraint cfk = c as ForeignKeyConstraint;
                                if (null != cfk)
                                {                                    
                                    // Matches are collected first and removed after the loop,
                                    // because removing from Constraints while enumerating it would
                                    // break the enumeration.
                                    if (cfk.RelatedTable == dtchild)
                                    {
                                        fks.Add(cfk);                                        
                                    }
                                }
                            }
                            foreach (ForeignKeyConstraint cfk in fks)
                            {
                                rel.ChildTable.Constraints.Remove(cfk);
                            }
                        }
                        // With the foreign keys gone, the relations in both directions can be
                        // cleared.
                        dtchild.ChildRelations.Clear();
                        dtchild.ParentRelations.Clear();
                        fks.Clear();
                        // Drops this table's own foreign keys before the remaining constraints,
                        // such as unique keys, are cleared.
                        foreach (Constraint c in dtchild.Constraints)
                        {
                            ForeignKeyConstraint cfk = c as ForeignKeyConstraint;
                            if (null != cfk)
                            {
                                fks.Add(cfk);
                            }
                        }
                        foreach (ForeignKeyConstraint cfk in fks)
                        {
                            dtchild.Constraints.Remove(cfk);
                        }
                        dtchild.Constraints.Clear();
                        ds.Tables.Remove(dtchild);
                        
                    }
                    catch
                    { }                    
                }
            }
            return ds;
        }       
        #endregion
    }
}
