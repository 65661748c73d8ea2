using System;
using System.Data;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL {

	/// <summary>
	/// Class to provide replication information for DoReplication().
	/// </summary>
	public sealed class ReplicationExecuteInfo : IReplicationExecuteInfo {

		private class ExecItem {

			public ReplicationPhase phase;
			public ReplicationTarget target;
			public List<ResultDelegate> execList;

			public ExecItem(ReplicationPhase phase, ReplicationTarget target, params ResultDelegate[] delegates) {
				this.phase = phase;
				this.target = target;
				// Copies the params array, so later changes to the caller's array do not alter the
				// registered list. A null array throws ArgumentNullException here.
				this.execList = new List<ResultDelegate>(delegates);
			}
		}

		private List<IReplicationStep> steps;
		private List<ExecItem> execItems;
		private List<DataTable> tablesToReplicateOn;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="steps">The steps to use in the replication.</param>
		public ReplicationExecuteInfo(params IReplicationStep[] steps) {
			// Copies the params array; step order is kept and later drives the order of
			// TablesToReplicate. Duplicate steps are kept too.
			this.steps = new List<IReplicationStep>(steps);
			this.execItems = new List<ExecItem>();
			this.tablesToReplicateOn = new List<DataTable>();
		}

		/// <summary>
		/// Adds a table to the replication.
		/// </summary>
		/// <param name="execPhase">The phase to use this for.</param>
		/// <param name="execTarget">The target to use this for.</param>
		/// <param name="delegatesToExec">The delegates to add for this target/phase.</param>
		public void AddToExecute(ReplicationPhase execPhase, ReplicationTarget execTarget, params ResultDelegate[] delegatesToExec) {
			// Entries are neither merged nor deduplicated; registering the same phase and target
			// twice runs both sets of delegates.
			this.execItems.Add(new ExecItem(execPhase, execTarget, delegatesToExec));
		}

		/// <summary>
		/// Adds tables to be replicated on (not as witch but to).
		/// </summary>
		/// <param name="tablesToReplicateOn">The tables to add.</param>
		public void AddTableToReplicateOn(params DataTable[] tablesToReplicateOn) {
			foreach(DataTable dt in tablesToReplicateOn) {
				// Contains on a DataTable list compares by reference, so two distinct tables with
				// the same name are both kept.
				if(!this.tablesToReplicateOn.Contains(dt)) {
					this.tablesToReplicateOn.Add(dt);
				}
			}
		}

		/// <summary>
		/// Creates an array of datatables to be used in the replication.
		/// </summary>
		public DataTable[] TablesToReplicate {
			get {
				List<DataTable> dts = new List<DataTable>();
				List<DataTable> sources = new List<DataTable>();
				foreach(IReplicationStep step in this.steps) {
					// Tables are de-duplicated by reference, so steps sharing one table yield a
					// single clone. Step tables come first, in step order, followed by the extra
					// target tables.
					if(step.TableToExecOn != null && !sources.Contains(step.TableToExecOn)) {
						sources.Add(step.TableToExecOn);
						// Clone copies only the schema, so every array holds empty tables. A new
						// set of clones is built on each read of this property.
						dts.Add(step.TableToExecOn.Clone());
					}
				}
				foreach(DataTable dt in this.tablesToReplicateOn) {
					if(dt != null && !sources.Contains(dt)) {
						sources.Add(dt);
						dts.Add(dt.Clone());
					}
				}
				return dts.ToArray();
			}
		}

		/// <summary>
		/// Creates an array of all delegates collected for the target.
		/// </summary>
		/// <param name="target">The target to get the delegates for.</param>
		/// <param name="phase">The phase to get the delegates for.</param>
		/// <returns>The array of delegates for the target.</returns>
		public ResultDelegate[] DelegatesToExecute(ReplicationTarget target, ReplicationPhase phase) {
			List<ResultDelegate> res = new List<ResultDelegate>();
			foreach(ExecItem ei in this.execItems) {
				// Both values are used as bit flags: an item matches when its flags include every
				// flag requested. For example, an item registered for phases A|B is returned for a
				// query on phase A, but an item for A alone is not returned for a query on A|B. A
				// query with zero flags matches every item.
				if(((ei.target & target) == target) && ((ei.phase & phase) == phase)) {
					// Delegates are returned in registration order, and one delegate registered
					// under two matching items appears twice.
					res.AddRange(ei.execList);
				}
			}
			return res.ToArray();
		}
		/// <summary>
		/// Gets the steps collected.
		/// </summary>
		public IReplicationStep[] Steps {
			get {
				// Returns a copy, so callers cannot add or remove steps through the returned
				// array.
				return this.steps.ToArray();
			}
		}
	}
}
