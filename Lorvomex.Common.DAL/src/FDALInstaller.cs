/*
 * Keeps, per server session, a registry of DataSet schemas that are either to be installed or only
 * to be updated. It merges them into one cached total DataSet and drives the database install and
 * uninstall steps by sending reserved DAL commands. All state sits in an FDALInstallerSessionData
 * object stored in the current session and reached through the SessionData property, and most
 * entry points call Initialize first so that this state exists. RegisterDataSet and RemoveDataSet
 * change the two dictionaries and mark the cached total stale. GetTotalDataSet fires the
 * secondary-DataSet event once, then merges and caches the total, which the install methods pass
 * to DALFExec. Optional steps are sent only when their reserved command is registered, so an
 * unregistered command is skipped without error.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Transactions;

using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Klasa buduje obiekty bazodanowe.
	/// </summary>
	public static class FDALInstaller
	{
		#region Events

		/// <summary>
		/// Handler type for the secondary DataSet event. FireGetSecondaryDataSetEvent calls each
		/// subscriber with a new SecondaryDataSetEventArgs and folds the returned IResult into its
		/// own result.
		/// </summary>
		public delegate IResult SecondaryDataSetEventHandler(SecondaryDataSetEventArgs e);

		/// <summary>
		/// <b>GetSecondaryDataSetEvent</b> event is called to collect secondary
		/// dataset's obejcts for managing by <b>FDALInstaller</b>.
		/// Collecting DataSets by this event is done only one time.
		/// So itis called one and only. Even when <b>FDALInstaller</b>
		/// is initialized once again after <b>Inictialize</b>
		/// <br/><b>DataSets</b> - is property for storing result collected DataSets.
		/// </summary>
		public static event SecondaryDataSetEventHandler GetSecondaryDataSetEvent
		{
			// Subscriptions are stored in the session state, so each session keeps its own handler
			// list. Deinitialize does not touch this delegate, so handlers stay subscribed across
			// a re-initialization.
			add { SessionData.GetSecondaryDataSetEvent += value; }
			remove { SessionData.GetSecondaryDataSetEvent -= value; }
		}

		#endregion Events
		#region Properties

		/// <summary>
		/// Looks the state up in the current session under the class name and, on first access,
		/// creates a new one and stores it there. Calls within one session therefore share one
		/// object, and each session gets its own installer state.
		/// </summary>
		private static FDALInstallerSessionData SessionData //instancja przechowywana w sesji
		{
			get
			{
				string sessionDataKey = typeof(FDALInstaller).Name;//nazwa klasy

				FDALInstallerSessionData sessionData = FCommonServer.CurrentSession.GetData<FDALInstallerSessionData>(sessionDataKey);
				if (sessionData == null)
				{
					sessionData = new FDALInstallerSessionData();
					FCommonServer.CurrentSession[sessionDataKey] = sessionData;
				}
				return sessionData;
			}
		}

		/// <summary>
		/// Serves as the lock object for Initialize and Deinitialize and is also tested as a bool
		/// in their conditions. Initialize sets its State to true, and SessionData.Deinitialize
		/// sets it back to false.
		/// </summary>
		private static BoolLock m_Initialized
		{
			get { return SessionData.m_Initialized; }
			set { SessionData.m_Initialized = value; }
		}

		/// <summary>
		/// Set while SessionData.Initialize or Deinitialize runs. A C# lock is reentrant on the
		/// thread that owns it, so this flag is what makes a nested Initialize or Deinitialize on
		/// that thread return at once instead of running again.
		/// </summary>
		private static bool m_Initializing
		{
			get { return SessionData.m_Initializing; }
			set { SessionData.m_Initializing = value; }
		}

		/// <summary>
		/// Set once the secondary DataSet event has been fired. Both SessionData.Initialize and
		/// Deinitialize reset it, so the event fires again after a re-initialization.
		/// </summary>
		private static bool m_GetSecondaryDataSetEventFired
		{
			get { return SessionData.m_GetSecondaryDataSetEventFired; }
			set { SessionData.m_GetSecondaryDataSetEventFired = value; }
		}
		#endregion Properties


		#region Initialize and Deinitialize

		/// <summary>
		/// <b>Initialize</b> is internal method for initialization <b>static FDALInstaller</b>
		/// instance.
		/// Initializing is done one and only time even multipile using.
		/// </summary>
		internal static IResult Initialize()
		{
			// The same result object is returned on every path. An installer that is already
			// initialized therefore yields a plain result, and only an exception adds an error to
			// it.
			CResult resNotLock = new CResult(DALResource.InitializeInstaller);
			try
			{
				lock (m_Initialized)
				{
					// Returning here keeps repeated calls cheap: entry points call Initialize over
					// and over, but the session state is built only once per initialization.
					if (m_Initializing || m_Initialized)
						return resNotLock;
					try
					{
						m_Initializing = true;
						SessionData.Initialize();
						// State becomes true only after SessionData.Initialize has returned. If
						// that call throws, the flag stays false and the next call tries again.
						m_Initialized.State = true;
					}
					finally
					{
						// Cleared in finally, so a failed attempt does not leave later calls
						// returning early.
						m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				resNotLock.Add(ex);
			}
			return resNotLock;
		}

		internal static IResult Deinitialize()
		{
			// Mirrors Initialize. It does nothing when the installer is not initialized or is
			// already in the middle of a transition. Otherwise SessionData.Deinitialize drops both
			// dictionaries and the cached total and clears the initialized state.
			CResult resNotLock = new CResult(DALResource.DeinitializeInstaller);
			try
			{
				lock (m_Initialized)
				{
					if (m_Initializing || !m_Initialized)
						return resNotLock;
					try
					{
						m_Initializing = true;
						SessionData.Deinitialize();
					}
					finally
					{
						m_Initializing = false;
					}
				}
			}
			catch (Exception ex)
			{
				resNotLock.Add(ex);
			}
			return resNotLock;
		}
		#endregion Initialize and Deinitialize


		#region AddDataSet, RemoveDataSet, GetTotalDataSet

		/// <summary>
		/// Adds <b>DataSet</b> to install in enviromnet.
		/// The <b>DataSet</b> is treats as one owner of all included it
		/// data tables.
		/// </summary>
		public static IResult AddDataSet(DataSet ds)
		{
			// Registers with toInstall true, so the DataSet goes into DataSetsToInstall. That
			// dictionary feeds the install-mode total DataSet and UpgradeTables.
			return RegisterDataSet(ds, true);
		}

		/// <summary>
        /// <b>RegisterDataSet</b> registers data set that defines data objects for installing in DB in <b>DAL</b>.
		/// </summary>
		/// <param name="dsToRegister">DataSet that defines data objects for installing</param>
		/// <param name="toInstall">Inidicates how the data set of data objects is proccesed. Can be:
		/// <b>true</b> - the data of data set is uses for install, remove and update data objects,
		/// <b>false</b> - the data of data set is uses for update data objects only.</param>
		/// <returns>Result object</returns>
		public static IResult RegisterDataSet(DataSet dsToRegister, bool toInstall)
		{
			// A null DataSet, or one with no tables, fails validation and nothing is registered.
			// Initialize runs only after validation has passed.
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.AddDataSet,
				new CParamValidator("DataSet", dsToRegister, dsToRegister != null && dsToRegister.Tables.Count > 0));
            if (!res || !res.Check(Initialize()))
				return res;

			//DataSetToInstall lub RemainingDataSets (gdy toInstall==false)
			ConcurrentDictionary<string, DataSet> dsDict = toInstall
				? SessionData.DataSetsToInstall
				: SessionData.RemainingDataSets;

			string dataSetkeyName = GetDataSetKeyName(dsToRegister);

			DataSet dataSetContent;

			if (dsDict.TryGetValue(dataSetkeyName, out dataSetContent))
			{
				// A typed DataSet already stored under the same type is kept as it is. Anything
				// else stored under the key is replaced with a fresh clone, which includes every
				// plain DataSet. Example: registering one typed DataSet class twice returns at the
				// second call with nothing changed. Registering the same plain DataSet instance
				// twice overwrites the stored clone and marks the total stale.
				if (dataSetContent.GetType() != typeof(DataSet) && dataSetContent.GetType() == dsToRegister.GetType())
					return res; //Jak już jest dodany to nie dodajemy drugi raz
				lock (SessionData.IsTotalDataSetMergeNeededLock)
				{
					// Only a Clone, a copy of the schema, is stored. Later changes to the caller's
					// DataSet do not reach the registry, and its rows are not kept.
					dsDict[dataSetkeyName] = dsToRegister.Clone(); //nadpisujemy klon klonem
					// The flag is set under the same lock that MergeTotalDataSet holds, so the
					// next GetTotalDataSet rebuilds the merged DataSet instead of returning the
					// cached one.
					SessionData.IsTotalDataSetMergeNeeded = true;
				}
			}
			else
			{
				lock (SessionData.IsTotalDataSetMergeNeededLock)
				{
					dsDict.TryAdd(dataSetkeyName, dsToRegister.Clone());
					SessionData.IsTotalDataSetMergeNeeded = true;
				}
			}
			return res;
		}

        /// <summary>
        /// <b>GetDataSetKeyName</b> Gets the data set registered in <b>DAL</b> key.
        /// </summary>
        /// <param name="ds"><b>DataSet</b> to get registerd key</param>
        /// <returns>Registerd key</returns>
        private static string GetDataSetKeyName(DataSet ds)
		{
			// Example: a typed DataSet class yields its full type name, so every instance of that
			// class shares one key. A plain DataSet named Orders yields Orders_ followed by its
			// GetHashCode value, so the key belongs to the instance that was passed in, not to the
			// clone stored under it.
			if (ds.GetType() != typeof(DataSet))
				return ds.GetType().FullName;
			return ds.DataSetName + "_" + ds.GetHashCode();
		}

		/// <summary>
		/// Remove the <b>DataSet</b> from install or remaining <b>DataSet</b>.
		/// </summary>
		public static IResult RemoveDataSet(DataSet ds)
		{
			// A null DataSet is ignored, and the result is still the one Initialize left.
			CResult res = CResult.New(DALResource.RemoveDataSet);
			if (!res.Check(Initialize()))
				return res;
			if (ds != null)
			{
				// For a plain DataSet this key includes GetHashCode of the passed instance, so a
				// registration is found only when the same instance that was registered is passed
				// here.
				string dataSetkeyName = GetDataSetKeyName(ds);
				// The install dictionary is searched first, and the key is removed from at most
				// one of the two dictionaries. The total is marked stale only when something was
				// found.
				if (SessionData.DataSetsToInstall.ContainsKey(dataSetkeyName))
				{
					DataSet dsInT;//return dataset: useless
					SessionData.DataSetsToInstall.TryRemove(dataSetkeyName, out dsInT);
					lock (SessionData.IsTotalDataSetMergeNeededLock)
					{ SessionData.IsTotalDataSetMergeNeeded = true; }
				}
				else if (SessionData.RemainingDataSets.ContainsKey(dataSetkeyName))
				{
					lock (SessionData.IsTotalDataSetMergeNeededLock)
					{
						DataSet dsInT;
						SessionData.RemainingDataSets.TryRemove(dataSetkeyName, out dsInT);
						SessionData.IsTotalDataSetMergeNeeded = true;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Gets common <b>DataSet</b> with the selected tables from the total <b>DataSet</b>.
		/// </summary>
		/// <param name="tableName">Name of required table</param>
		/// <param name="table">Required table</param>
		/// <returns>The result of the operation. In the case of failure, contains the exception.</returns>
		public static IResult GetTableFromTotalDataSet(string tableName, out DataTable table)
		{
			CResult res = CResult.New("GetTableFromTotalDataSet");
			table = null;
			try
			{
				DataSet dsTotal = null;
				// install is false here, so tables from RemainingDataSets are found too. This
				// switches the cached total to the other mode, so the next install-mode call
				// merges again.
				if (!res.Check(GetTotalDataSet(out dsTotal, false)))
					return res;

				// A missing table gives a null table and no error. A table that is found is the
				// live table inside the cached total DataSet, which other callers share.
				table = (dsTotal.Tables.Contains(tableName) ? dsTotal.Tables[tableName] : null);
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Gets common <b>DataSet</b> with the  total <b>DataSet</b>.
		/// </summary>
		/// <param name="dsTotal">Required dataset <see cref="DataSet"/></param>
		/// <returns>The result of the operation. In the case of failure, contains the exception.</returns>
		public static IResult GetTotalDataSet(out DataSet dsTotal)
		{
			// The one-argument form asks for the install view, in which only DataSetsToInstall are
			// merged.
			return GetTotalDataSet(out dsTotal, true);
		}

		/// <summary>
		/// Gets merged total <b>DataSet</b>. When <b>install</b> is false, the remaining data sets are merged too.
		/// </summary>
		/// <param name="dsTotal">Merged dataset</param>
		/// <param name="install">install flag</param>
		/// <returns>Result of operation</returns>
		public static IResult GetTotalDataSet(out DataSet dsTotal, bool install)
		{
			CResult res = CResult.New("GetTotalDataSet");
			dsTotal = null;
			if (!res.Check(Initialize()))
				return res;

			//Apytamy o DataSety(nieinstalowane), zarejestrowane
			res.Check(CollectSecondaryDataSets());

			// Secondary DataSets are collected before the dictionaries are copied into this list,
			// so whatever the event handlers register takes part in the merge. A failed collection
			// is recorded in res but does not stop the merge.
			List<DataSet> dataSets = new List<DataSet>(SessionData.DataSetsToInstall.Values);
			if (!install) // gdy install=true, to istotne są tylko nowe DataSets
				dataSets.AddRange(SessionData.RemainingDataSets.Values);

			// Example: GetTotalDataSet(true) merges only the install DataSets and caches the
			// result. A later GetTableFromTotalDataSet asks for install false, and the mode
			// mismatch forces a new merge that includes RemainingDataSets. The next install-mode
			// call then merges again.
			res.Check(MergeTotalDataSet(dataSets, install, out dsTotal));
			return res;
		}

        /// <summary>
        /// <b>MergeTotalDataSet</b> merges total data set object definitions from given data sets ans sets it to session data.
        /// </summary>
        /// <param name="dataSets">Data sets to merge with</param>
        /// <param name="install">install flag</param>
        /// <param name="dsMerged">Result merged data set of data object definitions</param>
        /// <returns>Result of operation</returns>
        private static IResult MergeTotalDataSet(IEnumerable<DataSet> dataSets, bool install, out DataSet dsMerged)
		{
			CResult res = CResult.New("MergeTotalDataSet");
			lock (SessionData.IsTotalDataSetMergeNeededLock)
			{
				// The cache is reused only when nothing was registered, removed or collected since
				// the last merge and that merge used the same install mode. The check needs the
				// mode because the two modes merge different lists of DataSets.
				if (!SessionData.IsTotalDataSetMergeNeeded && SessionData.LastDataSetMergeForInstall == install)
				{
					dsMerged = SessionData.TotalDataSet;
					return res;
				}
				// Storing the new total, clearing the stale flag and recording the mode all happen
				// under one lock, together with the merge itself.
				res.CheckAndVerify(MergeDataSets(dataSets, out dsMerged));
				SessionData.TotalDataSet = dsMerged;

				SessionData.IsTotalDataSetMergeNeeded = false;
				SessionData.LastDataSetMergeForInstall = install;
			}
			return res;
		}

        /// <summary>
        /// <b>MergeDataSets</b> merges data sets.
        /// </summary>
        /// <param name="dataSets">Data sets to merge</param>
        /// <param name="dsMerged">Result merged data set</param>
        /// <returns>Result of operation</returns>
        public static IResult MergeDataSets(IEnumerable<DataSet> dataSets, out DataSet dsMerged)
		{
			CResult res = CResult.New("MergeDataSets");
			// The result is created before anything can fail, so callers get a non-null DataSet
			// even when res holds an error. After a failure it may hold only part of the merge.
			dsMerged = new DataSet("Merged");
			try
			{
				// Maps each table name to the first owner table seen. It is used to detect a
				// second owner of a different type and later to copy the owner's extended
				// properties onto the merged table.
				Dictionary<string, DataTable> ownestDataSetTables = new Dictionary<string, DataTable>();
				// Maps each prefixed table name to every table, owner or not, that carries the DAL
				// extended attribute. IsDuplicateOccured works on this map.
				var tableOccurence = new Dictionary<string, List<DataTableWrapper>>();
				string info;

				foreach (var ds in dataSets)
				{
					foreach (DataTable tab in ds.Tables)
					{
						// Tables without the DAL extended attribute are left out of the ownership
						// and duplicate checks. They are still merged in the second pass along
						// with their whole DataSet.
						DALExtendedPropAttribute extAttr = DALMaker.GetDALExtendedPropAttribute(tab);
						if (extAttr != null)
						{
							if (extAttr.Owner)
							{
								// Owner tables are merged before any whole DataSet, so the owner's
								// schema is the first one added under that name. Later merges with
								// AddWithKey only add the schema that is missing.
								dsMerged.Merge(tab, false, MissingSchemaAction.AddWithKey);
								// Two owners of one table name are allowed only when both tables
								// have the same CLR type. A different type throws here, and the
								// catch turns the exception into an error result.
								if (ownestDataSetTables.ContainsKey(tab.TableName) &&
										tab.GetType() != ownestDataSetTables[tab.TableName].GetType())
									throw new DALInternalException("Jest dwóch właścicieli tabeli \'{0}\': \'{1}\' i \'{2}\'.",
											tab.TableName, tab.GetType().FullName, ownestDataSetTables[tab.TableName].GetType().FullName);
								if (!ownestDataSetTables.ContainsKey(tab.TableName))
									ownestDataSetTables.Add(tab.TableName, tab);
							}
							// The prefix counts only when the attribute marks the table as
							// prefixed; otherwise the key is the bare table name.
							var tabWraper = new DataTableWrapper(ds, tab, extAttr.TablePrefixed ? extAttr.TabPrefix : "", extAttr.Owner);
							if (!tableOccurence.ContainsKey(tabWraper.TableNameWithPrefix))
							{
								tableOccurence.Add(tabWraper.TableNameWithPrefix, new DataTableWrapper[] { tabWraper }.ToList());
							}
							else
							{
								tableOccurence[tabWraper.TableNameWithPrefix].Add(tabWraper);
							}
						}
					}
				}
				// Any duplicate stops the merge before whole DataSets are merged. The message
				// lists each offending table as DataSet name, a dot, then the prefixed table name.
				if(IsDuplicateOccured(tableOccurence, out info))
				{
					throw new Exception(info);
				}

				// dataSets is enumerated a second time here, so it must be a sequence that yields
				// the same content again, like the list that GetTotalDataSet passes.
				foreach (DataSet ds in dataSets)
					dsMerged.Merge(ds, false, MissingSchemaAction.AddWithKey);
				// After the full merge, each owned table gets exactly the owner's extended
				// properties, replacing whatever it held before.
				foreach (DataTable tab in dsMerged.Tables)
				{
					DataTable ownestTable;
					if (ownestDataSetTables.TryGetValue(tab.TableName, out ownestTable) && ownestTable != null)
					{
						if (tab.GetType() != ownestTable.GetType())
							throw new DALInternalException("Niezgodne typy tabeli '{0}' w zbiorczym DataSet instalowanych tabel", ownestTable.TableName);
						tab.ExtendedProperties.Clear();
						foreach (object key in ownestTable.ExtendedProperties.Keys)
							tab.ExtendedProperties[key] = ownestTable.ExtendedProperties[key];

						// Niezbędne, gdyby prop type and full name znajdowały się wewnątrz otwartego xmla ds
						DALMaker.MoveAttrs2ExtendedProp(tab, true);

						DALExtendedPropAttribute extAttr = DALMaker.GetDALExtendedPropAttribute(tab);
						// A typed merged table that names an OwnerFullName must name the owner
						// table's type. An empty OwnerFullName, or a plain DataTable, passes this
						// check.
						if (!string.Equals(tab.GetType().FullName, typeof(DataTable).FullName) &&
						   !string.IsNullOrEmpty(extAttr.OwnerFullName) && !string.Equals(extAttr.OwnerFullName, ownestTable.GetType().FullName))
							throw new DALInternalException("Niepoprawna pełna nazwa klasy '{0}' tabeli'{1}' w zbiorczym DataSet instalowanych tabel",
									extAttr.OwnerFullName, tab.TableName);
					}
				}

			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

        /// <summary>
        /// <b>DataTableWrapper</b> is class for storing additionals information about <b>DataTable</b>.
        /// </summary>
        private class DataTableWrapper : IComparable<DataTableWrapper>
        {
            /// <summary>
            /// <b>DataTableWrapper</b> - constructor
            /// </summary>
            /// <param name="dataSet">Data table's owner data set</param>
            /// <param name="dataTable">Dtat table to wrap</param>
            /// <param name="tablePrefix">Table prefix</param>
            /// <param name="isSataSetTableOwner">Indicates weather the table is owner of data object or not</param>
            public DataTableWrapper(DataSet dataSet, DataTable dataTable, string tablePrefix, bool isSataSetTableOwner)
            {
                // Only names and the flag are copied; the wrapper keeps no reference to the
                // DataSet or the table.
                DataSetName = dataSet.DataSetName;
                TableName = dataTable.TableName;
                TablePrefix = tablePrefix;
                IsDataSetTableOwner = isSataSetTableOwner;
            }

            /// <summary>
            /// Indicates weather the table is owner of data object or not
            /// </summary>
            public bool IsDataSetTableOwner
            {
                get;
                private set;
            }

            /// <summary>
            /// Data set name
            /// </summary>
            public string DataSetName
            {
                get;
                private set;
            }
            public string TablePrefix
            {
                get;
                private set;
            }

            /// <summary>
            /// Data table name
            /// </summary>
            public string TableName
            {
                get;
                private set;
            }

            /// <summary>
            /// Data table name with its owner's prefix attached
            /// </summary>
            public string TableNameWithPrefix
            {
                // Example: prefix AB with table Orders gives ABOrders; with no prefix, the value
                // is just the table name.
                get { return TablePrefix + TableName; }
            }

            /// <summary>
            /// Data table name with its owners data set name
            /// </summary>
            public string TableNameFull
            {
                // Used in the duplicate report. Example: DataSet Sales, prefix AB and table Orders
                // give Sales.ABOrders.
                get { return DataSetName + "." + TableNameWithPrefix; }
            }

            /// <summary>
            /// Comperes to other <b>DataSetTabieWrapper</b>
            /// </summary>
            /// <param name="other">Other <b>DataSetTabieWrapper</b> to compare with</param>
            /// <returns>Comparison value</returns>
            public int CompareTo(DataTableWrapper other)
            {
                // The combined name alone can tie for different splits, so prefix and then table
                // name break the tie. Prefix AB with table C and prefix A with table BC both give
                // ABC, but the prefix comparison tells them apart. Zero therefore means the same
                // prefix and the same table name; the DataSet name and the owner flag are not
                // compared.
                int res = TableNameWithPrefix.CompareTo(other.TableNameWithPrefix);
                if (res == 0)
                {
                    res = TablePrefix.CompareTo(other.TablePrefix);
                    if(res==0)
                    {
                        res = TableName.CompareTo(other.TableName);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Holds the installer's state stored in the session.
        /// </summary>
        private class FDALInstallerSessionData
        {
            /// <summary>
            /// Initialized state and lock object. It is created with the session data, and nothing
            /// here assigns a new one, so every lock on it within a session uses the same object.
            /// </summary>
            public BoolLock m_Initialized = new BoolLock(false);
            public bool m_Initializing;
            /// <summary>
            /// Backing delegate for the public event; keeping it here gives each session its own
            /// subscribers.
            /// </summary>
            public SecondaryDataSetEventHandler GetSecondaryDataSetEvent;
            public bool m_GetSecondaryDataSetEventFired;
            /// <summary>
            /// Both dictionaries are null until Initialize and null again after Deinitialize. Code
            /// that reads them has to run after Initialize has succeeded.
            /// </summary>
            public ConcurrentDictionary<string, DataSet> DataSetsToInstall;
            public ConcurrentDictionary<string, DataSet> RemainingDataSets;
            public DataSet TotalDataSet;
            public object IsTotalDataSetMergeNeededLock = new object();
            /// <summary>
            /// Starts true, so the first GetTotalDataSet always merges.
            /// </summary>
            public bool IsTotalDataSetMergeNeeded = true;
            /// <summary>
            /// Install mode of the cached TotalDataSet; a request in the other mode forces a new
            /// merge.
            /// </summary>
            public bool LastDataSetMergeForInstall = true;

            /// <summary>
            /// Re-initialization starts from empty dictionaries. Every DataSet has to be registered
            /// again, and the secondary DataSets are collected anew.
            /// </summary>
            public void Initialize()
            {
                m_GetSecondaryDataSetEventFired = false;
                DataSetsToInstall = new ConcurrentDictionary<string, DataSet>();
                RemainingDataSets = new ConcurrentDictionary<string, DataSet>();
                IsTotalDataSetMergeNeeded = true;
                // An empty DataSet named Merged. The stale flag set just above still forces a real
                // merge on first use.
                TotalDataSet = new DataSet("Merged");
            }

            public void Deinitialize()
            {
                m_Initialized.State = false;
                m_GetSecondaryDataSetEventFired = false;
                DataSetsToInstall = null;
                RemainingDataSets = null;
                IsTotalDataSetMergeNeeded = true;
                TotalDataSet = null;
            }
        }

        /// <summary>
        /// Indicates whether the same data set is in one of the given dictionaries.
        /// </summary>
        /// <param name="tableOccurence">A dictionary to check containment</param>
        /// <param name="info">Information about data tables that is in more than one occurence.</param>
        /// <returns>True if there are more similar table in given dictionary. False otherwise.</returns>
        private static bool IsDuplicateOccured(IDictionary<string, List<DataTableWrapper>> tableOccurence, out string info)
		{
			bool isDuplicate = false;
			info = string.Empty;
			// Groups with a single entry are left alone. A group with several entries and no owner
			// is emptied, so tables that several DataSets only reference are never reported. In a
			// group that has an owner, the entries that are not owners and match the owner's
			// prefix and name are dropped.
			foreach (var spectab in tableOccurence)
			{
				if (spectab.Value.Count > 1)
				{
					// With several owners, only the first one found is compared against, and all
					// the owners stay in the group.
					var owner = spectab.Value.Find((k => k.IsDataSetTableOwner));
                    if (owner == null)
					{
						tableOccurence[spectab.Key].Clear();
					}
					else
					{
						// The matches are collected into a separate list, so removing them from
						// the group does not disturb this loop.
						foreach (var dtable in spectab.Value.FindAll((tabw => !tabw.IsDataSetTableOwner && tabw.CompareTo(owner) == 0)).ToList())
						{
							spectab.Value.Remove(dtable);
						}
					}
				}
			}
			// Example: Orders owned by DataSet A and referenced with the same prefix by B and C
			// leaves only A, so no duplicate is reported. Orders owned by both A and D keeps both
			// entries and is reported as A.Orders and D.Orders.
			var res = (tableOccurence.Where(k => k.Value.Count > 1)).ToList();
			if (res.Count > 0)
			{
				isDuplicate = true;
				var duplicate = new StringBuilder();
                duplicate.AppendLine("Znaleziono duplikaty tabel:");
				foreach (KeyValuePair<string, List<DataTableWrapper>> item in res)
				{
					foreach (var tabw in item.Value)
					{
						duplicate.AppendLine(tabw.TableNameFull);
					}
				}
				info = duplicate.ToString();
			}
			return isDuplicate;
		}

        /// <summary>
        /// <b>ValidateDataSets</b> is used for validate given data set.
        /// </summary>
        /// <returns>Result of operation</returns>
        public static IResult ValidateDataSets()
		{
			// Each check runs only if the previous one succeeded: first the install DataSets, then
			// the remaining DataSets, then a full install-mode merge. That merge also raises the
			// ownership and duplicate errors from MergeDataSets.
			CResult res = CResult.New("Walidacja datasetów");
			if (!res.Check(Initialize()))
				return res;

            res.Check(DataSetsValidator.ValidateDataSets(SessionData.DataSetsToInstall));
            if (res)
                res.Check(DataSetsValidator.ValidateDataSets(SessionData.RemainingDataSets));
            if (res)
            {
				DataSet dsTotal;
                res.Check(GetTotalDataSet(out dsTotal));
            }
            return res;
		}

		#endregion AddDataSet, RemoveDataSet, GetTotalDataSet

		#region Detecting Secondary DataSet

		/// <summary>
		/// Collects secondary <b>DataSet</b> by firing <b>GetSecondaryDataSetEvent</b> once.
		/// </summary>
		internal static IResult CollectSecondaryDataSets()
		{
			CResult res = CResult.New(DALResource.GetSecondaryDataSets);
			if (!res.Check(Initialize()))
				return res;

			// The fired flag is set even when a handler failed. A failing handler is therefore not
			// called again until the installer is re-initialized.
			if (!m_GetSecondaryDataSetEventFired)
			{
				res.Check(FireGetSecondaryDataSetEvent());
				m_GetSecondaryDataSetEventFired = true;
			}
			return res;
		}

		/// <summary>
		/// Call <b>GetSecondaryDataSetEvent</b> event for collecting secondary <b>DataSet</b>.
		/// </summary>
		internal static IResult FireGetSecondaryDataSetEvent()
		{
			CResult res = CResult.New(DALResource.FireGetSecondaryDataSetEvent);
			if (!res.Check(Initialize())) return res;

			// Nothing happens without subscribers. With subscribers, the total is marked stale
			// before any handler runs.
			if (SessionData.GetSecondaryDataSetEvent != null)
			{
				// Handlers run while the merge lock is held. A lock is reentrant on its thread, so
				// a handler on this thread can still call RegisterDataSet, which takes the same
				// lock.
				lock (SessionData.IsTotalDataSetMergeNeededLock)
				{
					SessionData.IsTotalDataSetMergeNeeded = true;
					// Each subscriber is invoked on its own with a new args object, so one
					// handler's failure does not stop the next. Only the returned IResult is kept;
					// the args object is not read afterwards.
					foreach (SecondaryDataSetEventHandler handler in SessionData.GetSecondaryDataSetEvent.GetInvocationList())
					{
						SecondaryDataSetEventArgs ePar = new SecondaryDataSetEventArgs();
						res.Check(handler(ePar));
					}
				}
			}
			return res;
		}

		#endregion Detecting Secondary dataSet

		#region Install

		/// <summary>
		/// <b>BeginDBInstall</b> is a method of starting installation of database objects.
		/// </summary>
		/// <returns>Result of operation</returns>
		public static IResult BeginDBInstall()
		{
			CResult res = CResult.New(DALResource.BeginDBObjectsInstall);
			if (!res.Check(Initialize()))
				return res;
			bool exists;
			// The begin step is optional: it is sent only when a command with this name is
			// registered for the reserved entity. Otherwise nothing is sent.
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandBeginDBInstall", out exists));
			if (exists)
			{
				// The request's only data is an empty DataTable bearing the reserved entity name,
				// the same entity the command was looked up under.
				IDALRequest reqBeginDbInst = new CDALRequest("EVRIVIKReservedCommandBeginDBInstall",
						new DataTable("EVRIVIKReservedAnyEntity"));
				res.Check(DALFExec.ExecuteCmd(reqBeginDbInst));
			}
			return res;
		}

		/// <summary>
		/// Counterpart of BeginDBInstall; it sends the end command under the same conditions.
		/// </summary>
		public static IResult EndDBInstall()
		{
			CResult res = CResult.New(DALResource.EndDBObjectsInstall);
			if (!res.Check(Initialize()))
				return res;
			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandEndDBInstall", out exists));
			if (exists)
			{
				IDALRequest reqBeginDbInst = new CDALRequest("EVRIVIKReservedCommandEndDBInstall",
						new DataTable("EVRIVIKReservedAnyEntity"));
				res.Check((DALFExec.ExecuteCmd(reqBeginDbInst)));
			}
			return res;
		}

        /// <summary>
        /// <b>BeginDBUninstall</b> is a method of starting deinstallation of database objects.
        /// </summary>
        /// <param name="modulesParams">Modules uninstall parameters object</param>
        /// <returns>Result of operation</returns>
        public static IResult BeginDBUninstall(IModulesInstallParams modulesParams)
		{
			CResult res = CResult.New(DALResource.BeginDBObjectsUninstall);
			if (!res.Check(Initialize()))
				return res;
			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandPrepareUnistall", out exists));
			if (exists)
			{
				// One request is sent per entry of modulesParams, each carrying that entry's Value
				// as the binary UninstallParams parameter. modulesParams is enumerated only when
				// the command exists, so it must not be null in that case.
				foreach (var moduleParam in modulesParams)
				{
					CDALRequest req = new CDALRequest("EVRIVIKReservedCommandPrepareUnistall",
						new DataTable("EVRIVIKReservedAnyEntity"));
					req.Parameters.Add(new DALParameter("UninstallParams", DbType.Binary, moduleParam.Value));
					res.AddAndVerify(DALFExec.ExecuteCmd(req));
				}
			}
			return res;
		}

        /// <summary>
        /// <b>EndDBUninstall</b> is a method of endin deinstallation of database objects.
        /// </summary>
        /// <param name="modulesParams">Modules uninstall parameters object</param>
        /// <returns>Result of operation</returns>
        public static IResult EndDBUninstall(IModulesInstallParams modulesParams)
		{
			CResult res = CResult.New(DALResource.EndDBObjectsUninstall);
			if (!res.Check(Initialize()))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandUninstall", out exists));
			if (exists)
			{
				// Same per-module loop as BeginDBUninstall, but with the final uninstall command.
				foreach (var moduleParam in modulesParams)
				{
					CDALRequest req = new CDALRequest("EVRIVIKReservedCommandUninstall",
						new DataTable("EVRIVIKReservedAnyEntity"));
					req.Parameters.Add(new DALParameter("UninstallParams", DbType.Binary, moduleParam.Value));
					res.AddAndVerify(DALFExec.ExecuteCmd(req));
				}
			}
			return res;
		}

        /// <summary>
        /// <b>InstallData</b> installes data.
        /// </summary>
        /// <param name="modulesInstallParams">Modules install parameters object</param>
        /// <returns>Result of operation</returns>
        public static IResult InstallData(IModulesInstallParams modulesInstallParams = null)
		{
			CResult res = CResult.New(DALResource.InstallData);
			if (!res.Check(Initialize()))
				return res;
			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallDataExt", out exists));
			if (exists)
			{
				CDALRequest reqInstallData = new CDALRequest("EVRIVIKReservedCommandInstallDataExt",
					new DataTable("EVRIVIKReservedAnyEntity"));
				// The whole params object, which may be null, goes into one binary InstallParams
				// parameter. Unlike the uninstall methods, a single request is sent rather than
				// one per module.
				reqInstallData.Parameters.Add(new DALParameter("InstallParams", DbType.Binary, modulesInstallParams));
				res.Check(DALFExec.ExecuteCmd(reqInstallData));
			}
			return res;
		}

		/// <summary>
		/// Triggers have no built-in step: they are installed only through this extension command,
		/// when it is registered.
		/// </summary>
		public static IResult InstallTriggers()
		{
			CResult res = CResult.New(DALResource.InstallTriggers);
			if (!res.Check(Initialize()))
				return res;
			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallTriggersExt", out exists));
			if (exists)
				res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandInstallTriggersExt",
					new DataTable("EVRIVIKReservedAnyEntity"))));
			return res;
		}

        /// <summary>
        /// <b>InstallServerLogins</b> instalates Logins for os server configuration.
        /// </summary>
        /// <param name="adminLogin">Administrator to install</param>
        /// <param name="adminPwd">Administrator password</param>
        /// <param name="userLogin">User login</param>
        /// <param name="userPwd">User password</param>
        /// <returns>Result of operation</returns>
        public static IResult InstallServerLogins(string adminLogin, string adminPwd, string userLogin, string userPwd)
		{
			CResult res = CResult.New("Instalowanie na serwerze loginów administratora i użytkownika");
			if (!res.Check(Initialize()))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallServerLogins", out exists));
			if (exists)
			{
				// The credentials reach the command as four string parameters. Nothing is sent if
				// the command is not registered.
				IDALRequest req = new CDALRequest("EVRIVIKReservedCommandInstallServerLogins",
					new DataTable("EVRIVIKReservedAnyEntity"));
				req.Parameters.Add(new DALParameter("AdminLogin", DbType.String, adminLogin));
				req.Parameters.Add(new DALParameter("UserLogin", DbType.String, userLogin));
				req.Parameters.Add(new DALParameter("AdminPwd", DbType.String, adminPwd));
				req.Parameters.Add(new DALParameter("UserPwd", DbType.String, userPwd));
				res.Check(DALFExec.ExecuteCmd(req));
			}
			return res;
		}

		public static IResult InstallServerLoginsAzure(string adminLogin, string adminPwd, string userLogin, string userPwd)
		{
			CResult res = CResult.New("Instalowanie na serwerze AZURE loginów administratora i użytkownika");
			if (!res.Check(Initialize()))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallServerLoginsAzure", out exists));
			if (exists)
			{
				// Same parameters as InstallServerLogins, but sent through the separate Azure
				// command.
				IDALRequest req = new CDALRequest("EVRIVIKReservedCommandInstallServerLoginsAzure",
					new DataTable("EVRIVIKReservedAnyEntity"));
				req.Parameters.Add(new DALParameter("AdminLogin", DbType.String, adminLogin));
				req.Parameters.Add(new DALParameter("UserLogin", DbType.String, userLogin));
				req.Parameters.Add(new DALParameter("AdminPwd", DbType.String, adminPwd));
				req.Parameters.Add(new DALParameter("UserPwd", DbType.String, userPwd));
				res.Check(DALFExec.ExecuteCmd(req));
			}
			return res;
		}

		public static IResult IsWindowsLogonOnServerEnabled(out bool enabled)
		{
			CResult res = CResult.New("Sprawdzanie czy jest możliwość logowania zintegrowanego do serwera");
			enabled = false;
			if (!res.Check(Initialize()))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled", out exists));
			if (exists)
			{
				IDALRequest req = new CDALRequest("EVRIVIKReservedCommandIsWindowsLogonOnServerEnabled",
					new DataTable("EVRIVIKReservedAnyEntity"));
				IResult resExec = DALFExec.ExecuteCmd(req);
				// enabled stays false unless the command succeeded and returned a non-null bool
				// under its key. A non-bool value leaves it false with no error, while a failed
				// call or a missing key adds a DALException. With no command registered, the
				// result is false and carries no error.
				if (resExec.Success && resExec.ResultData != null && resExec.ResultData.ContainsKey("IsWindowsLogonOnServerEnabled")
					&& resExec.ResultData["IsWindowsLogonOnServerEnabled"] != null)
				{
					if (resExec.ResultData["IsWindowsLogonOnServerEnabled"] is bool)
					{
						enabled = (bool)resExec.ResultData["IsWindowsLogonOnServerEnabled"];
					}
				}
				else
				{
					res.Add(new DALException("Wystąpił problem ze sprawdzaniem czy jest możliwość logowania zintegrowanego na serwerze"));
				}
			}
			return res;
		}

		public static IResult IsStandardUserLogonOnServerEnabled(out bool enabled)
		{
			CResult res = CResult.New("Sprawdzanie czy jest możliwość standardowego logowania do serwera");
			enabled = false;
			if (!res.Check(Initialize()))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled", out exists));
			if (exists)
			{
				IDALRequest req = new CDALRequest("EVRIVIKReservedCommandIsStandardUserLogonOnServerEnabled",
					new DataTable("EVRIVIKReservedAnyEntity"));
				IResult resExec = DALFExec.ExecuteCmd(req);
				// Same pattern as IsWindowsLogonOnServerEnabled, with its own command and result
				// key.
				if (resExec.Success && resExec.ResultData != null && resExec.ResultData.ContainsKey("IsStandardUserLogonOnServerEnabled")
					&& resExec.ResultData["IsStandardUserLogonOnServerEnabled"] != null)
				{
					if (resExec.ResultData["IsStandardUserLogonOnServerEnabled"] is bool)
					{
						enabled = (bool)resExec.ResultData["IsStandardUserLogonOnServerEnabled"];
					}
				}
				else
				{
					res.Add(new DALException("Wystąpił problem ze sprawdzaniem czy jest możliwość standardowego logowania na serwerze"));
				}
			}
			return res;
		}

		public static IResult InstallTables()
		{
			CResult res = CResult.New(DALResource.InstallTables);
			if (!res.Check(Initialize()))
				return res;

			// Stops at the first failing step, in the order tables, relations, indexes, triggers.
			// Relations are therefore never attempted on tables that failed to install.
			if (!res.Check(InstallTablesOnly()))
				return res;
			if (!res.Check(InstallTablesRelations()))
				return res;
			if (!res.Check(CreateIndexes()))
				return res;
			res.Check(InstallTriggers());
			return res;
		}

        /// <summary>
        /// <b>InstallDBResources</b> installs database logic elements required by registration data set.
        /// These are among others stored procedures, constraints, triggers, jobs.
        /// </summary>
        /// <returns>Result of installation</returns>
        public static IResult InstallDBResources()
		{
			return InstallDBResources(null);
		}

        /// <summary>
        /// <b>InstallDBResources</b> installs database logic elements required by registration data set.
        /// These are among others stored procedures, constraints, triggers, jobs.
        /// </summary>
        /// <param name="modulesInstallParams">Modules install parameters object</param>
        /// <returns>Result of operation</returns>
        public static IResult InstallDBResources(IModulesInstallParams modulesInstallParams)
		{
			CResult res = new CResult("InstallDBResources");
			try
			{
				// The progress scope spans 100, and each Begin call gets a larger value, from 10
				// up to 100.
				using (OperationProgressScope operationProgress =
					new OperationProgressScope(string.Empty, 100))
				{
					// The module keys, or null when no params were given, are set as the working
					// modules for the whole sequence.
					using (new WorkingModulesScope(modulesInstallParams?.Keys))
					{
						operationProgress.Begin(10, "Rozpoczęcie instalacji obiektów bazy danych");
						// Order: begin, tables, resources, data, relations, indexes, triggers,
						// end. Data is installed once the tables exist and before relations and
						// indexes are added. Each step's result goes to the progress scope before
						// res checks it.
						IResult resSub = BeginDBInstall();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(30, "Instalowanie tabel");
						// This calls the parameterless InstallTablesOnly, which clears caches,
						// fires entity registration and rebuilds the total DataSet before it
						// creates tables.
						resSub = InstallTablesOnly();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(40, "Instalowanie zasobów");
						resSub = InstallResources();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(70, "Instalowanie danych");
						resSub = InstallData(modulesInstallParams);
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(80, "Instalowanie relacji");
						resSub = InstallTablesRelations();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(90, "Instalowanie indeksów");
						resSub = CreateIndexes();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(95,  "Instalowanie wyzwalaczy");
						resSub = InstallTriggers();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);

						operationProgress.Begin(100, "Zakończenie instalowania obiektów bazy danych");
						resSub = EndDBInstall();
						operationProgress.End(resSub);
						res.CheckAndVerify(resSub);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception, including one thrown while a scope is disposed, becomes an error
				// in the result instead of propagating.
				res.Add(ex);
			}
			return res;
		}

		/// <summary>
		/// Install total dataset's data tables with its columns as database tables.
		/// </summary>
		public static IResult InstallTablesOnly()
		{
			CResult res = CResult.New(DALResource.InstallTables);
			if (!res.Check(Initialize()))
				return res;

			// Caches are cleared and entity registration is fired before the total DataSet is
			// built; a failure in either stops the method here.
			FDataHistory.ClearCache();
			if (!res.Check(DALFInitialization.RaiseClearCachesEvent()))
				return res;
			if (!res.Check(DALFRegistration.FireRegisterEntitiesEvent()))
				return res;

			DataSet dsTotal;
			// Install mode: only DataSetsToInstall are merged, so RemainingDataSets never become
			// tables here.
			if (!res.Check(GetTotalDataSet(out dsTotal)))
				return res;

			if (!res.Check(InstallTablesOnly(dsTotal)))
				return res;
			bool exists;
			// The extension command runs only after the built-in table install has succeeded.
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallTablesExt", out exists));
			if (exists)
			{
				res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandInstallTablesExt",
					new DataTable("EVRIVIKReservedAnyEntity"))));
			}
			return res;
		}

		public static IResult UninstallTables()
		{
			CResult res = CResult.New(DALResource.UninstallTables);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			// Unlike InstallTablesOnly, this removes the tables of the install-mode total
			// directly, without clearing caches first or running an extension command.
			// UninstallTables(DataSet) clears the caches afterwards.
			res.Check(GetTotalDataSet(out dsTotal));
			res.Check(UninstallTables(dsTotal));
			return res;
		}

		/// <summary>
		/// Install database tables' relations from total dataset's data tables with its columns.
		/// </summary>
		public static IResult InstallTablesRelations()
		{
			CResult res = CResult.New(DALResource.InstallRelations);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			// Uses the cached total unless something has been registered, removed or collected
			// since it was built.
			if (!res.Check(GetTotalDataSet(out dsTotal)))
				return res;

			if (!res.Check(InstallTablesRelations(dsTotal)))
				return res;

			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallRelationsExt", out exists));
			if (exists)
			{
				res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandInstallRelationsExt",
					new DataTable("EVRIVIKReservedAnyEntity"))));
			}
			return res;
		}

		public static IResult UninstallTablesRelations()
		{
			CResult res = CResult.New(DALResource.InstallRelations);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			res.Check(GetTotalDataSet(out dsTotal));
			res.Check(UninstallTablesRelations(dsTotal));
			return res;
		}

		/// <summary>
		/// Creating database table indexes from total dataset's data tables with its columns.
		/// </summary>
		public static IResult CreateIndexes()
		{
			CResult res = CResult.New(DALResource.CreateIndexes);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			if (!res.Check(GetTotalDataSet(out dsTotal)))
				return res;

			if (!res.Check(CreateIndexes(dsTotal)))
				return res;
			bool exists;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallIndexesExt", out exists));
			if (exists)
				res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandInstallIndexesExt",
					new DataTable("EVRIVIKReservedAnyEntity"))));
			return res;
		}

		public static IResult DropIndexes()
		{
			CResult res = CResult.New(DALResource.DropIndexes);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			res.Check(GetTotalDataSet(out dsTotal));
			res.Check(DropIndexes(dsTotal));
			return res;
		}

		public static IResult InstallCommonResources()
		{
			CResult res = CResult.New(DALResource.InstallResources);
			if (!res.Check(Initialize()))
				return res;

			// The resource request is made with an empty name and with version and revision 0.
			// Unlike InstallResources, no extension command follows.
			CDALRequest reqResource = DALMaker.MakeInstallResource("");
			res.Check(AddVersionRevisionParameters(reqResource, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqResource));
			return res;
		}

		public static IResult InstallResources()
		{
			CResult res = CResult.New(DALResource.InstallResources);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqResource = DALMaker.MakeInstallResource("");
			res.Check(AddVersionRevisionParameters(reqResource, 0, 0));
			// The extension command runs only if the common resource install succeeded.
			if (!res.Check(DALFExec.ExecuteCmd(reqResource))) return res;

			bool existis;
			res.Check(DALFRegistration.CommandExists("EVRIVIKReservedAnyEntity", "EVRIVIKReservedCommandInstallResourcesExt", out existis));
			if (existis)
				res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandInstallResourcesExt",
					new DataTable("EVRIVIKReservedAnyEntity"))));
			return res;
		}

		public static IResult DeleteAuxiliaryTables()
		{
			CResult res = CResult.New("EVRIVIKReservedCommand.DeleteAuxiliaryTables");
			if (!res.Check(Initialize()))
				return res;

			// The null is cast to DataSet to select that constructor overload; the command carries
			// no data.
			res.Check(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommand.DeleteAuxiliaryTables", (DataSet)null)));
			return res;
		}

        /// <summary>
        /// Deletes data table from database server.
        /// </summary>
        /// <param name="dt">Table to uninstall</param>
        /// <param name="plugins">Handler of queries</param>
        public static IResult UnInstallTable(DataTable dt, params IDALPlugin[] plugins)
		{
			// dt is used for the caption before any check, so it must not be null.
			CResult res = CResult.New(DALResource.UninstallTables + dt.TableName);
			if (!res.Check(Initialize()))
				return res;
			// With plugins, one internal request is built and executed through each plugin in
			// turn. Without plugins, the default path sends a plain request once.
			if (plugins?.Length > 0)
			{
				CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandUninstallTable",
					dt);
				res.Check(AddVersionRevisionParameters(req, 0, 0));
				foreach (IDALPlugin plugin in plugins)
					res.Check(DALExec.Execute(req, plugin));
			}
			else
			{
				CDALRequest req = new CDALRequest("EVRIVIKReservedCommandUninstallTable",
					dt);
				res.Check(AddVersionRevisionParameters(req, 0, 0));
				res.Check((DALFExec.ExecuteCmd(req)));
			}
			return res;
		}

        /// <summary>
        /// Installs data table on database server
        /// </summary>
        /// <param name="dt">Table to install</param>
        /// <param name="plugins">Handler of query</param>
        public static IResult InstallTable(DataTable dt, params IDALPlugin[] plugins)
		{
			CResult res = EVRIVIKParamsValidator.Validate(DALResource.InstallTables,
				new CParamValidator("dt", dt, null));
			if (!res.Success)
				return res;

			res = CResult.New(DALResource.InstallTables + dt.TableName);
			if (!res.Check(Initialize()))
				return res;

			DataSet dsTotal;
			if (!res.Check(GetTotalDataSet(out dsTotal)))
				return res;
			// The table is taken from the merged total when a table of that name is present, so it
			// carries the owner's extended properties. Otherwise the passed table is installed as
			// given.
			DataTable dtToInstall = (dsTotal.Tables.Contains(dt.TableName) ?
				dsTotal.Tables[dt.TableName]
				: dt);
			if (plugins?.Length > 0)
			{
				CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandInstallTable",
					dtToInstall);
				res.Check(AddVersionRevisionParameters(req, 0, 0));
				foreach (IDALPlugin plugin in plugins)
					res.Check(DALExec.Execute(req, plugin));
			}
			else
			{
				CDALRequest req = new CDALRequest("EVRIVIKReservedCommandInstallTable",
					dtToInstall);
				res.Check(AddVersionRevisionParameters(req, 0, 0));
				res.Check(DALFExec.ExecuteCmd(req));
			}
			// Relations and then indexes follow only while every previous step has succeeded,
			// using the same plugin or default path as the table install.
			if (res)
			{
				if (plugins?.Length > 0)
				{
					CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandInstallRelations",
						dtToInstall);
					res.Check(AddVersionRevisionParameters(req, 0, 0));
					foreach (IDALPlugin plugin in plugins)
						res.Check(DALExec.Execute(req, plugin));
				}
				else
				{
					CDALRequest req = new CDALRequest("EVRIVIKReservedCommandInstallRelations",
						dtToInstall);
					res.Check(AddVersionRevisionParameters(req, 0, 0));
					res.Check(DALFExec.ExecuteCmd(req));
				}
			}
			if (res)
			{
				if (plugins?.Length > 0)
				{
					CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandCreateIndexes",
						dtToInstall);
					res.Check(AddVersionRevisionParameters(req, 0, 0));
					foreach (IDALPlugin plugin in plugins)
						res.Check(DALExec.Execute(req, plugin));
				}
				else
				{
					CDALRequest req = new CDALRequest("EVRIVIKReservedCommandCreateIndexes",
						dtToInstall);
					res.Check(AddVersionRevisionParameters(req, 0, 0));
					res.Check(DALFExec.ExecuteCmd(req));
				}
			}
			return res;
		}

        /// <summary>
        /// <b>InstallTableIfNotInstalled</b> tests data table existence on database
        /// and installs if is not existing.
        /// </summary>
        /// <param name="dt">Table to install</param>
        /// <param name="plugins">Handler of query</param>
        public static IResult InstallTableIfNotInstalled(DataTable dt, params IDALPlugin[] plugins)
		{
			CResult res = EVRIVIKParamsValidator.Validate("InstallTableIfNotInstalled",
				new CParamValidator("dt", dt, null)
			);
			// When no plugins are given, the instances of DALRegistry.DefaultPlugins are used
			// instead. If that collection is empty, nothing is checked or installed.
			if (plugins == null || plugins.Length == 0)
			{
				List<IDALPlugin> pls = new List<IDALPlugin>();
				foreach (var plugin in DALRegistry.DefaultPlugins)
				{
					pls.Add(plugin.Instance);
				}
				plugins = pls.ToArray();
			}
			foreach (IDALPlugin plugin in plugins)
			{
				bool installed;
				res.Check(IsTableInstalled(dt, plugin, out installed));
				// Each plugin is checked separately, and the install runs only where the table is
				// missing. Once res holds an error, later plugins are still queried but nothing
				// more is installed.
				if (res && !installed)
					res.Check(InstallTable(dt, plugin));
			}
			return res;
		}

        /// <summary>
        /// Queries database if table is installed.
        /// </summary>
        /// <param name="dt">Table to install</param>
        /// <param name="plugin">Handler of query</param>
        /// <param name="installed">Inidicates if teh table is installed</param>
        public static IResult IsTableInstalled(DataTable dt, IDALPlugin plugin, out bool installed)
		{
			IResult res = Initialize();
			installed = false;
			if (res.Error)
				return res;

			// A null plugin selects the default path, which sends the command by name with the
			// table wrapped in an array.
			if (plugin!=null)
			{
				CDALIntRequest req = new CDALIntRequest("EVRIVIKReservedCommandIsTableInstalled", dt);
				res = DALExec.Execute(req, plugin);
			}
			else
				res = DALFExec.ExecuteCmd("EVRIVIKReservedCommandIsTableInstalled", new DataTable[] {dt});

			// Example: a Default value of 1 gives true and 0 gives false; a missing or null value
			// gives false.
			installed = res.ResultData.ContainsKey("Default") && res.ResultData["Default"] != null ? Convert.ToInt64(res.ResultData["Default"]) != 0 : false;
			return res;
		}

		public static IResult IsTableActual(DataTable dt, out bool actual)
		{
			CResult res = EVRIVIKParamsValidator.Validate("IsTableActual",
				new CParamValidator("dt", dt, null)
				);
			actual = false;
			// This method does not call Initialize; it sends the command straight away and reads
			// the result only if the command succeeded.
			if (!res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandIsTableActual", dt)))
				return res;
			try
			{
				object s;
				res.ResultData.TryGetValue("Default", out s);
				string updateScript = s as string;
				// Example: no Default entry, or a value that is not a string, gives true. Any
				// string, even an empty one, gives false.
				actual = updateScript == null;
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		public static IResult UpgradeTable(DataTable dt)
		{
			CResult res = EVRIVIKParamsValidator.Validate("UpgradeTable",
				new CParamValidator("dt", dt, null)
				);
			// The validation result and the command result are combined into one returned result.
			return res.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandUpgradeTable", dt));
		}




		public static IResult InstallTables(DataSet ds)
		{
			CResult res = CResult.New(DALResource.InstallTables + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			// Unlike the parameterless InstallTables, all three steps run here even when an
			// earlier one fails.
			res.Check(InstallTablesOnly(ds));
			res.Check(InstallTablesRelations(ds));
			res.Check(CreateIndexes(ds));
			return res;
		}

		public static IResult UninstallTables(DataSet ds)
		{
			CResult res = CResult.New(DALResource.UninstallTables + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			// Relations are removed before the tables, the reverse of the install order. The
			// caches are cleared afterwards even if a step failed.
			res.Check(UninstallTablesRelations(ds));
			res.Check(UninstallTablesOnly(ds));

			FDataHistory.ClearCache();
			res.Check(DALFInitialization.RaiseClearCachesEvent());
			return res;
		}

		public static IResult InstallTablesOnly(DataSet ds)
		{
			CResult res = CResult.New(DALResource.InstallTables + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqInstallTables = new CDALRequest("EVRIVIKReservedCommandInstallTable",
				ds);
			res.Check(AddVersionRevisionParameters(reqInstallTables, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqInstallTables));
			return res;
		}

		public static IResult UninstallTablesOnly(DataSet ds)
		{
			CResult res = CResult.New(DALResource.UninstallTables + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqUninstallTables = new CDALRequest("EVRIVIKReservedCommandUninstallTable",
				ds);
			res.Check(AddVersionRevisionParameters(reqUninstallTables, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqUninstallTables));

			// Caches are cleared after the drop, whatever its result.
			FDataHistory.ClearCache();
			res.Check(DALFInitialization.RaiseClearCachesEvent());
			return res;
		}

		public static IResult InstallTablesRelations(DataSet ds)
		{
			CResult res = CResult.New(DALResource.InstallRelations + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqInstallTablesRelations = new CDALRequest("EVRIVIKReservedCommandInstallRelations",
				ds);
			res.Check(AddVersionRevisionParameters(reqInstallTablesRelations, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqInstallTablesRelations));
			return res;
		}

		public static IResult UninstallTablesRelations(DataSet ds)
		{
			CResult res = CResult.New(DALResource.UninstallRelations + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqInstallTablesRelations = new CDALRequest("EVRIVIKReservedCommandUninstallRelations",
				ds);
			res.Check(AddVersionRevisionParameters(reqInstallTablesRelations, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqInstallTablesRelations));
			return res;
		}

		public static IResult CreateIndexes(DataSet ds)
		{
			CResult res = CResult.New(DALResource.CreateIndexes + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqCreateIndexes = new CDALRequest("EVRIVIKReservedCommandCreateIndexes",
				ds);
			res.Check(AddVersionRevisionParameters(reqCreateIndexes, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqCreateIndexes));
			return res;
		}

		public static IResult DropIndexes(DataSet ds)
		{
			CResult res = CResult.New(DALResource.DropIndexes + ds.DataSetName);
			if (!res.Check(Initialize()))
				return res;

			CDALRequest reqCreateIndexes = new CDALRequest("EVRIVIKReservedCommandDropIndexes",
				ds);
			res.Check(AddVersionRevisionParameters(reqCreateIndexes, 0, 0));
			res.Check(DALFExec.ExecuteCmd(reqCreateIndexes));
			return res;
		}

        /// <summary>
        /// <b>UpgradeTables</b> upgrades data tables from all registered dataset on database.
        /// </summary>
        /// <returns>Result of operation</returns>
        public static IResult UpgradeTables()
		{
			CResult res = CResult.New(DALResource.UpgradeTables);
			if (!res.Check(Initialize()))
				return res;

			// Only DataSets registered for install are upgraded, with one request per stored clone
			// rather than one for the merged total. A failure does not stop the others.
			foreach (DataSet ds in SessionData.DataSetsToInstall.Values)
			{
				CDALRequest reqUpgradeTable = new CDALRequest("EVRIVIKReservedCommandUpgradeTable",
					ds);
				res.Check(AddVersionRevisionParameters(reqUpgradeTable, 0, 0));
				res.Check(DALFExec.ExecuteCmd(reqUpgradeTable));
			}
			return res;
		}

        /// <summary>
        /// Adds version, revision parameters to the given request.
        /// </summary>
        /// <param name="req">Request to which the parameters are added</param>
        /// <param name="version">Version to add</param>
        /// <param name="revision">Revision to add</param>
        /// <returns>Result of operation</returns>
        private static IResult AddVersionRevisionParameters(CDALRequest req, int version, int revision)
		{
			// Every caller here passes 0 and 0, so each request gets Version 0 and Revision 0 as
			// Int32 parameters. CDALIntRequest instances are passed in as well.
			CResult res = CResult.New(DALResource.AddVersionRevisionParameters);
			if (!res.Check(Initialize()))
				return res;
			try
			{
				req.Parameters.Add(new DALParameter("Version", DbType.Int32, version));
				req.Parameters.Add(new DALParameter("Revision", DbType.Int32, revision));
			}
			catch (Exception ex)
			{
				res.Add(ex);
			}
			return res;
		}

		#endregion Install

	}
}
