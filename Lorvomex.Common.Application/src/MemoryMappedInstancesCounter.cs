/*
 * Keeps a shared list of running instances in a repository. Every change goes through RunAction,
 * which locks the repository, reads the list, drops dead processes, applies the change and writes
 * it back. Reads without change skip the lock and the pruning.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvomex.Common.Application {
	/// <summary>
	/// Licznik uruchomionych instancji via MemoryMappedFile i sekcja krytyczna.
	/// </summary>
	public class MemoryMappedInstancesCounter {
		private ISimpleRepository<RunningInstances> repo;
		private Guid myInstanceID = Guid.Empty;

		public MemoryMappedInstancesCounter(ISimpleRepository<RunningInstances> repo) {
			this.repo = repo;
		}

		public void IncrementByMyInstance() {
			// Stores this process's id so that DecrementMyInstance and GetOtherInstances can find
			// its entry later.
			RunAction((i) => myInstanceID = i.AddMyInstance());
		}

		public void DecrementMyInstance() {
			RunAction((i) => i.RmoveInstance(myInstanceID));
		}

		public void RemoveObsoletes() {
			RunAction((i) => { });
		}

		/// <summary>
		/// ReadData and SaveData call Protect and Unprotect again inside this pair, so Protect must
		/// allow nested calls from one thread, as a Mutex does.
		/// </summary>
		protected void RunAction(Action<RunningInstances> action) {
			try {
				repo.Protect();

				RunningInstances inst = repo.ReadData();

				inst.RemoveObsoletes();

				action(inst);

				repo.SaveData(inst);
			} finally {
				repo.Unprotect();
			}
		}

		public RunningInstances GetAllInstances() {
			return repo.ReadData();
		}

		public RunningInstances GetOtherInstances() {
			RunningInstances all = repo.ReadData();

			// Removes this instance only from the returned copy; nothing is saved.
			all.RmoveInstance(myInstanceID);

			return all;
		}
	}
}
