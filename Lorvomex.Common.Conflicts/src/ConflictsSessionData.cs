/*
 * Bundles four string-keyed caches into one object so they can be kept and passed together: two
 * hold bool flags and two hold DataTable schemas. Each cache is exposed through a property that
 * can read it or swap it out.
 */
using System.Data;
using System.Data.Common;

using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.Conflicts
{
	internal class ConflictsSessionData
	{
		/// <summary>
		/// Each field gets its own new cache at construction, so the getters return non-null until
		/// a setter assigns null.
		/// </summary>
		private Cache<string, bool> tableInstalled = new Cache<string, bool>();
		private Cache<string, bool> tableRegistered = new Cache<string, bool>();
		private Cache<string, DataTable> conflictsTableSchema = new Cache<string, DataTable>();
		private Cache<string, DataTable> reverseTableSchema = new Cache<string, DataTable>();

		internal ConflictsSessionData()
		{
		}

		/// <summary>
		/// A setter replaces the whole cache object, so code still holding the old reference keeps
		/// working with the old cache.
		/// </summary>
		public Cache<string, bool> TableInstalled
		{
			get { return this.tableInstalled; }
			set { this.tableInstalled = value; }
		}
        public Cache<string, bool> TableRegistered
        {
            get { return this.tableRegistered; }
            set { this.tableRegistered = value; }
        }
        public Cache<string, DataTable> ConflictsTableSchema
        {
            get { return this.conflictsTableSchema; }
            set { this.conflictsTableSchema = value; }
        }
        public Cache<string, DataTable> ReverseTableSchema
        {
            get { return this.reverseTableSchema; }
            set { this.reverseTableSchema = value; }
        }
	}

}
