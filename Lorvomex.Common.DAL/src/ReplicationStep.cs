using System;
using System.Data;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL{

	/// <summary>
	/// Provides a kind of scheme of a Step in the replication chain. Used to replicate a datatables content into a new schema.
	/// Please note that the mapping of the delegates is done via this.
	/// </summary>
	/// <typeparam name="DataClassType">A container class that can be von- and unpacked from/into a datatable, as defined by the table type.</typeparam>
	/// <typeparam name="DataTableType">The concrete datatable type of this step. Contains the data of DataClassType.</typeparam>
	public sealed class ReplicationStep<DataClassType, DataTableType> : IReplicationStep where DataClassType : IIdentifiable where DataTableType : DataTable, new() {

		/// <summary>
		/// Delegate to use for Compare mapping.
		/// </summary>
		/// <param name="objMaster">The object to use to drag on onto objSlave.</param>
		/// <param name="objSlave">The object to compare with.</param>
		/// <param name="equal">True when objMaster and objSlave contain the same data, false otherwise.</param>
		/// <returns>The result of the operation. Contains additional error information.</returns>
		public delegate IResult CompareTDelegate(DataClassType objMaster, DataClassType objSlave, out bool equal);
		private CompareTDelegate compareDelegate;
		/// <summary>
		/// Delete mapping delegate.
		/// </summary>
		/// <param name="objId">The ID of the object to delete.</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult DeleteTDelegate(IIdentifier objId);
		private DeleteTDelegate deleteDelegate;
		/// <summary>
		/// Get mapping delegate.
		/// </summary>
		/// <param name="objId">The ID of the object to get.</param>
		/// <param name="obj">The Result of the Get operation.</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult GetTDelegate(IIdentifier objId, out DataClassType obj);
		private GetTDelegate getDelegate;
		/// <summary>
		/// Create from Row mapping delegate.
		/// </summary>
		/// <param name="row">The Row to use to restore a type from.</param>
		/// <param name="obj">The recreated object.</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult NewFromRowTDelegate(DataRow row, out DataClassType obj);
		private NewFromRowTDelegate newFromRowDelegate;
		/// <summary>
		/// New mapping delegate.
		/// </summary>
		/// <param name="obj">The new object.</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult NewTDelegate(out DataClassType obj);
		private NewTDelegate newDelegate;
		/// <summary>
		/// Save mapping delegate.
		/// </summary>
		/// <param name="obj">The object to save (replicate).</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult SaveTDelegate(DataClassType obj);
		private SaveTDelegate saveDelegate;
		/// <summary>
		/// Should Save Replicated mapping delegate.
		/// </summary>
		/// <param name="obj">The object in question.</param>
		/// <param name="targetFor">To phase to use (index data or history data).</param>
		/// <param name="rowState">The state of the datarow to judge for (added, modified, deleted,...).</param>
		/// <param name="shouldSaveReplicated">True, if the mapping should save replicated variables.</param>
		/// <returns>The request processing result. Contains detail error message is not successful.</returns>
		public delegate IResult ShouldSaveReplicatedTDelegate(DataClassType obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldSaveReplicated);
		private ShouldSaveReplicatedTDelegate shouldSaveReplicatedDelegate;
		private FDataHistory.PrepareHistoryDataGraphDelegate historyGraphPreparer;
		private DataTableType tableToExecOn;
		private string uniqueColumnName;

		/// <summary>
		/// Constructor with all options.
		/// </summary>
		/// <param name="uniqueColumn">The column to use for indexing.</param>
		/// <param name="newDelegate">The new delegate to map.</param>
		/// <param name="newFromRowDelegate">The create from row delegate to map.</param>
		/// <param name="getDelegate">The get delegate to map.</param>
		/// <param name="saveDelegate">The save delegate to map.</param>
		/// <param name="deleteDelegate">The delete delegate to map.</param>
		/// <param name="shouldSaveReplicatedDelegate">The should save replicated delegate to map.</param>
		/// <param name="compareDelegate">The compare delegate to map</param>
		/// <param name="historyGraphPreparer">Used to prepare the history data graph for replication.</param>
		/// <param name="leftOuterJoinSettingsDelegate">Settings to use for the data. Will be used and merged with the history settings (if available) depending on the type of handling requested.</param>
		/// <param name="leftOuterJoinSettingsDelegateWithoutHistory">Settings to use for the data. Will NOT be used with the history settings even in a merged handling request.</param>
		/// <param name="describeDelegate">Used to describe a save of this step.</param>
		public ReplicationStep(DataColumn uniqueColumn, NewTDelegate newDelegate, NewFromRowTDelegate newFromRowDelegate, GetTDelegate getDelegate, SaveTDelegate saveDelegate, DeleteTDelegate deleteDelegate, CompareTDelegate compareDelegate, ShouldSaveReplicatedTDelegate shouldSaveReplicatedDelegate, FDataHistory.PrepareHistoryDataGraphDelegate historyGraphPreparer, FDataHistory.LeftOuterJoinSettings leftOuterJoinSettingsDelegate, FDataHistory.LeftOuterJoinSettings leftOuterJoinSettingsDelegateWithoutHistory, DescribeTDelegate describeDelegate) {
			// Only the column name is kept, so the unique column is looked up again by name on
			// tableToExecOn each time IReplicationStep.UniqueColumn is read. A null uniqueColumn
			// throws here.
			this.uniqueColumnName = uniqueColumn.ColumnName;
			this.New = newDelegate;
			this.NewFromRow = newFromRowDelegate;
			this.Get = getDelegate;
			this.Save = saveDelegate;
			this.Delete = deleteDelegate;
			this.Compare = compareDelegate;
			this.ShouldSaveReplicated = shouldSaveReplicatedDelegate;
			this.historyGraphPreparer = historyGraphPreparer;
			this.describeDelegate = describeDelegate;
			// When the column belongs to a table, that table must be a DataTableType or the cast
			// throws InvalidCastException. A detached column leaves the step on a fresh empty
			// DataTableType, where the UniqueColumn lookup by name returns null unless the
			// generated table defines that column.
			this.tableToExecOn = uniqueColumn.Table != null ? (DataTableType)uniqueColumn.Table : new DataTableType();

			// Captured from the type argument, not from any object, so BOClass is known before any
			// record has been created or loaded.
			this.boClass = typeof(DataClassType);

			this.leftOuterJoinSettingsDelegate = leftOuterJoinSettingsDelegate;
			this.leftOuterJoinSettingsDelegateWithoutHistory = leftOuterJoinSettingsDelegateWithoutHistory;
		}

		/// <summary>
		/// Convinience constructor with some different options.
		/// </summary>
		/// <param name="uniqueColumn">The column to use for indexing.</param>
		/// <param name="newDelegate">The new delegate to map.</param>
		/// <param name="newFromRowDelegate">The create from row delegate to map.</param>
		/// <param name="getDelegate">The get delegate to map.</param>
		/// <param name="saveDelegate">The save delegate to map.</param>
		/// <param name="deleteDelegate">The delete delegate to map.</param>
		/// <param name="historyGraphPreparer">Used to prepare the history data graph for replication.</param>
		/// <param name="compareDelegate">The compare delegate to map.</param>
		public ReplicationStep(DataColumn uniqueColumn, NewTDelegate newDelegate, NewFromRowTDelegate newFromRowDelegate, GetTDelegate getDelegate, SaveTDelegate saveDelegate, DeleteTDelegate deleteDelegate, CompareTDelegate compareDelegate, FDataHistory.PrepareHistoryDataGraphDelegate historyGraphPreparer) : this(uniqueColumn, newDelegate, newFromRowDelegate, getDelegate, saveDelegate, deleteDelegate, compareDelegate, null, historyGraphPreparer, null, null, null) {
			// The full constructor was given null for ShouldSaveReplicated, so += here leaves
			// DefaultValidator as the only handler and every record is judged worth saving.
			this.ShouldSaveReplicated += DefaultValidator;
		}

		/// <summary>
		/// Convinience constructor with some different options.
		/// </summary>
		/// <param name="uniqueColumn">The column to use for indexing.</param>
		/// <param name="newDelegate">The new delegate to map.</param>
		/// <param name="newFromRowDelegate">The create from row delegate to map.</param>
		/// <param name="getDelegate">The get delegate to map.</param>
		/// <param name="saveDelegate">The save delegate to map.</param>
		/// <param name="deleteDelegate">The delete delegate to map.</param>
		/// <param name="shouldSaveReplicatedDelegate">The should save replicated delegate to map.</param>
		/// <param name="compareDelegate">The compare delegate to map.</param>
		public ReplicationStep(DataColumn uniqueColumn, NewTDelegate newDelegate, NewFromRowTDelegate newFromRowDelegate, GetTDelegate getDelegate, SaveTDelegate saveDelegate, DeleteTDelegate deleteDelegate, CompareTDelegate compareDelegate, ShouldSaveReplicatedTDelegate shouldSaveReplicatedDelegate) : this(uniqueColumn, newDelegate, newFromRowDelegate, getDelegate, saveDelegate, deleteDelegate, compareDelegate, shouldSaveReplicatedDelegate, null, null, null, null) {
		}

		/// <summary>
		/// Convinience constructor with some different options.
		/// </summary>
		/// <param name="uniqueColumn">The column to use for indexing.</param>
		/// <param name="newDelegate">The new delegate to map.</param>
		/// <param name="newFromRowDelegate">The create from row delegate to map.</param>
		/// <param name="getDelegate">The get delegate to map.</param>
		/// <param name="saveDelegate">The save delegate to map.</param>
		/// <param name="deleteDelegate">The delete delegate to map.</param>
		/// <param name="compareDelegate">The compare delegate to map.</param>
		public ReplicationStep(DataColumn uniqueColumn, NewTDelegate newDelegate, NewFromRowTDelegate newFromRowDelegate, GetTDelegate getDelegate, SaveTDelegate saveDelegate, DeleteTDelegate deleteDelegate, CompareTDelegate compareDelegate) : this(uniqueColumn, newDelegate, newFromRowDelegate, getDelegate, saveDelegate, deleteDelegate, compareDelegate, null, null, null, null, null) {
			// Same as above: with no judgement delegate supplied, every record is saved in every
			// phase and row state.
			this.ShouldSaveReplicated += DefaultValidator;
		}

		/// <summary>
		/// Fallback judgement that ignores the object, target and row state and always answers
		/// true. The returned CResult only carries its own name as context.
		/// </summary>
		private IResult DefaultValidator(DataClassType obj, ReplicationTarget targetFor, DataRowState rowState, out bool doSave) {
			doSave = true;
			return new CResult("DefaultValidator");
		}

		/// <summary>
		/// Creates a new Pre use validation datatable for the steps data.
		/// </summary>
		/// <returns>The created datatable.</returns>
		public DataTableType NewTable() {
			return new DataTableType();
		}

		/// <summary>
		/// Get/Set the new mapping delegate.
		/// </summary>
		public NewTDelegate New {
			get {
				return this.newDelegate;
			}
			set {
				this.newDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the new from row mapping delegate.
		/// </summary>
		public NewFromRowTDelegate NewFromRow {
			get {
				return this.newFromRowDelegate;
			}
			set {
				this.newFromRowDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the get mapping delegate.
		/// </summary>
		public GetTDelegate Get {
			get {
				return this.getDelegate;
			}
			set {
				this.getDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the save mapping delegate.
		/// </summary>
		public SaveTDelegate Save {
			get {
				return this.saveDelegate;
			}
			set {
				this.saveDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the delete mapping delegate.
		/// </summary>
		public DeleteTDelegate Delete {
			get {
				return this.deleteDelegate;
			}
			set {
				this.deleteDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the mapping delegate.
		/// </summary>
		public ShouldSaveReplicatedTDelegate ShouldSaveReplicated {
			get {
				return this.shouldSaveReplicatedDelegate;
			}
			set {
				this.shouldSaveReplicatedDelegate = value;
			}
		}
		/// <summary>
		/// Get/Set the delegate to use for preparing a graph of history data.
		/// </summary>
		public FDataHistory.PrepareHistoryDataGraphDelegate HistoryGraphPreparer {
			get {
				return this.historyGraphPreparer;
			}
			set {
				this.historyGraphPreparer = value;
			}
		}

		FDataHistory.LeftOuterJoinSettings leftOuterJoinSettingsDelegate;
		public FDataHistory.LeftOuterJoinSettings LeftOuterJoinSettingsDelegate {
			get {
				return leftOuterJoinSettingsDelegate;
			}
			set {
				leftOuterJoinSettingsDelegate = value;
			}
		}

		FDataHistory.LeftOuterJoinSettings leftOuterJoinSettingsDelegateWithoutHistory;
		public FDataHistory.LeftOuterJoinSettings LeftOuterJoinSettingsDelegateWithoutHistory {
			get {
				return leftOuterJoinSettingsDelegateWithoutHistory;
			}
			set {
				leftOuterJoinSettingsDelegateWithoutHistory = value;
			}
		}

		private DescribeTDelegate describeDelegate;

		/// <summary>
		/// Gete/Set the compare mapping delegate.
		/// </summary>
		public CompareTDelegate Compare {
			get {
				return this.compareDelegate;
			}
			set {
				this.compareDelegate = value;
			}
		}
		/// <summary>
		/// Get the save describing mapping delegate.
		/// </summary>
		public DescribeTDelegate DescribeSave {
			get {
				return describeDelegate;
			}
		}

		/// <summary>
		/// The proxies below adapt the typed delegates to the object-based IReplicationStep
		/// signatures, so callers can drive steps of any record type through one interface. Each
		/// reads the current property value at call time, so a delegate swapped after construction
		/// is still honoured.
		/// </summary>
		private IResult NewDelegateProxy(out object obj) {
			DataClassType newObj;
			// Throws NullReferenceException if New was never assigned; the proxy does no null
			// check.
			IResult result = this.New(out newObj);
			obj = newObj;
			return result;
		}
		private IResult NewFromRowDelegateProxy(DataRow row, out object obj) {
			DataClassType newObj;
			IResult result = this.NewFromRow(row, out newObj);
			obj = newObj;
			return result;
		}
		private IResult GetDelegateProxy(IIdentifier objId, out object obj) {
			DataClassType gotObj;
			IResult result = this.Get(objId, out gotObj);
			obj = gotObj;
			return result;
		}
		private IResult SaveDelegateProxy(object obj) {
			// Hard cast: passing an object of another record type throws InvalidCastException
			// instead of returning a failed IResult.
			return this.Save((DataClassType)obj);
		}
		private IResult DeleteDelegateProxy(IIdentifier objId) {
			return this.Delete(objId);
		}
		private IResult ShouldSaveReplicatedDelegateProxy(object obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldSaveReplicated) {
			// If several handlers were added with +=, only the last handler's result and out value
			// reach the caller.
			return this.ShouldSaveReplicated((DataClassType)obj, targetFor, rowState, out shouldSaveReplicated);
		}
		private IResult CompareDelegateProxy(object objMaster, object objSlave, out bool equal) {
			// Both sides must be DataClassType; a null passes the cast and reaches the compare
			// delegate unchanged.
			return this.Compare((DataClassType)objMaster, (DataClassType)objSlave, out equal);
		}

		DataColumn IReplicationStep.UniqueColumn {
			get {
				// Returns null when tableToExecOn has no column with the stored name.
				return this.tableToExecOn.Columns[this.uniqueColumnName];
			}
		}
		DataTable IReplicationStep.TableToExecOn {
			get {
				return this.tableToExecOn;
			}
		}

		DataTable IReplicationStep.NewTable() {
			return this.NewTable();
		}

		NewDelegate IReplicationStep.New {
			get {
				return this.NewDelegateProxy;
			}
		}

		NewFromRowDelegate IReplicationStep.NewFromRow {
			get {
				return this.NewFromRowDelegateProxy;
			}
		}

		GetDelegate IReplicationStep.Get {
			get {
				return this.GetDelegateProxy;
			}
		}

		SaveDelegate IReplicationStep.Save {
			get {
				return this.SaveDelegateProxy;
			}
		}

		DeleteDelegate IReplicationStep.Delete {
			get {
				return this.DeleteDelegateProxy;
			}
		}

		/// <summary>
		/// The value handed out is a new delegate bound to this instance, not the typed delegate
		/// itself, so comparing it by reference with ShouldSaveReplicated never matches.
		/// </summary>
		ShouldSaveReplicatedDelegate IReplicationStep.ShouldSaveReplicated {
			get {
				return this.ShouldSaveReplicatedDelegateProxy;
			}
		}

		CompareDelegate IReplicationStep.Compare {
			get {
				return this.CompareDelegateProxy;
			}
		}

		Type boClass;
		/// <summary>
		/// Gets the business object's Class (to use in repair mode).
		/// </summary>
		public Type BOClass {
			get {
				return this.boClass;
			}
		}
	}
}
