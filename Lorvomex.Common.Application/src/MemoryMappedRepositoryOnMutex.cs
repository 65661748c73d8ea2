using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using System.Configuration;

namespace Lorvomex.Common.Application {
	public class MemoryMappedRepositoryOnMutex<T> : MemoryMappedRepository<T> where T : class, new() {
		private System.Threading.Mutex mut;
		private string mutexName = string.Empty;
		static readonly string mutexEventIdStr = "Mutex";


		/// <summary>
		/// The named mutex coordinates every process that uses the same map. On failure the error
		/// is traced, mut stays null, and Protect/Unprotect become no-ops.
		/// </summary>
		public MemoryMappedRepositoryOnMutex(string fileName, string mutexName)
			: base(fileName) {

			this.mutexName = mutexName;
			//Ignoruj wszelkie błędy na tej warstwie
			try {
				bool createNew;
				mut = GetMutex(out createNew);
				//Zatrzaśnięcie na momęcie otwarcia mutexa, 
				//co powoduje iż zamykamy mutex gdy w systemie nie ma instancji Symfonii.
				if (createNew)
					mut.ReleaseMutex();
			} catch (Exception ex) {
				FTrace.TraceError(ex.Message, mutexEventIdStr);
				// Only the presence of the key matters, not its value.
				if (ConfigurationManager.AppSettings.Get("ThrowCacheExceptions") != null)
					throw ex; //walnij w diaguniera jeżeli ktoś skonfigurował taką wolę w pliku konfiguracyjnym app.config
			}
		}

		private System.Threading.Mutex GetMutex(out bool createdNew) {
			GlobalMutexFactory fact = new GlobalMutexFactory();
			return fact.GetMutex(mutexName, out createdNew);
		}

		/// <summary>
		/// Each Protect must be matched by Unprotect on the same thread, because ReleaseMutex
		/// throws when called from a thread that does not own it.
		/// </summary>
		public override void Protect() {
			if (mut != null)
				mut.WaitOne();
		}

		public override void Unprotect() {
			if (mut != null)
				mut.ReleaseMutex();
		}
		public override void Dispose() {
			if (mut != null) {
				mut.Dispose();
			}
			base.Dispose();
		}
	}
}
