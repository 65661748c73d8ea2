/*
 * Holds the configuration of one replication pair and a small set of background replication flags.
 * CTarRegInfo stores the master and slave names as "server.base" strings, together with per-side
 * logins, passwords, DB admin and DB user credentials, per-side DatabaseRepType values, a pair
 * Guid, the update and delete conflict policies, the direction and two flags. Its shorter
 * constructors all chain down to the full constructor and fill in fixed default credentials,
 * DatabaseRepType.Free, a fresh Guid, NewerWins, DeletedAsChanged, Both and true/true wherever the
 * caller supplies nothing. Fields are set only in the full constructor and exposed through
 * read-only properties. The Server and Base properties split the stored names at their last dot.
 * BackgroudReplicationSettings is an unrelated holder of two public flags.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

using System.Runtime.CompilerServices;

namespace Lorvomex.Common.DAL
{
    #region Utils

    #region TarRegInfo
    /// <summary>
    /// CTarRegInfo does not implement ISerializable, so serialization copies every field, including
    /// all the credential strings.
    /// </summary>
    [Serializable]
	/// <summary>
	/// Implementacja interfejsu ITarRegInfo
	/// </summary>
	public class CTarRegInfo: ITarRegInfo
	{
        /// <summary>
        /// Identifies the pair. The short constructors call Guid.NewGuid on every call, so two
        /// objects built from the same names still get different ids.
        /// </summary>
        private Guid		m_guid;
		/// <summary>
		/// Holds the combined "server.base" name; the MasterServer and MasterBase properties split
		/// it at the last dot.
		/// </summary>
		private string		m_master;
		private string		m_slave;
		/// <summary>
		/// Login and password for each side as supplied by the caller. These are separate from the
		/// DbAdmin and DbUser pairs below, which only the full constructor lets a caller choose.
		/// </summary>
		private string		m_masterLogin;
		private string		m_slaveLogin;
		private string		m_masterPass;
		private string		m_slavePass;
        /// <summary>
        /// The admin and user credentials for each side. Every constructor except the full one sets
        /// them to the same fixed defaults on both sides.
        /// </summary>
        private string masterDbAdminLogin;
        private string masterDbAdminPassword;
        private string masterDbUserLogin;
        private string masterDbUserPassword;
        private string slaveDbAdminLogin;
        private string slaveDbAdminPassword;
        private string slaveDbUserLogin;
        private string slaveDbUserPassword;
		/// <summary>
		/// The conflict policies and the direction apply to the pair as a whole rather than to one
		/// side.
		/// </summary>
		private	ReplicationPolicyUpdated m_pairReplicationPolicy;
		private	ReplicationPolicyDeleted m_pairReplicationPolicyDeleted;
		private	ReplicationDirection m_pairReplicationDirection;
        private DatabaseRepType m_masterDatabaseRepType;
        private DatabaseRepType m_slaveDatabaseRepType;

        /// <summary>
        /// Konstrutkor informacji pary replikacyjnej.Ustawia wszystkie niezbedne wartosci na standardowe
        /// </summary>
        /// <param name="masterServer">nazwa serwera mastera</param>
        /// <param name="masterBase">master DB</param>
        /// <param name="slaveServer">slave server</param>
        /// <param name="slaveBase">slave DB</param>
        public CTarRegInfo(string masterServer, string masterBase, string slaveServer, string slaveBase) : this(
                       masterServer + "." + masterBase,
                       "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
                       slaveServer + "." + slaveBase,
                       "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
                       Guid.NewGuid(),
                       ReplicationPolicyUpdated.NewerWins,
                       ReplicationPolicyDeleted.DeletedAsChanged,
                       ReplicationDirection.Both,
                       true, true )
		{}

        /// <summary>
        /// Same defaults as the four-argument constructor, except that the caller chooses the
        /// direction. For example, passing one-way directions makes PairReplicationDirection return
        /// that value instead of Both.
        /// </summary>
        public CTarRegInfo(string masterServer, string masterBase, string slaveServer, string slaveBase, ReplicationDirection direction)
            : this (
                       masterServer + "." + masterBase,
                       "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
                       slaveServer + "." + slaveBase,
                       "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
                       Guid.NewGuid(),
                       ReplicationPolicyUpdated.NewerWins,
                       ReplicationPolicyDeleted.DeletedAsChanged,
                       direction,
                       true, true
            )
        { }

        /// <summary>
        /// Konstrutkor informacji pary replikacyjnej.Ustawia wszystkie niezbedne wartosci na standardowe
        /// </summary>
        /// <param name="master">master server</param>
        /// <param name="slave">slave server</param>
        public CTarRegInfo(string master, string slave) : this(
						master,
                        "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
                        slave,
                        "TemporaryAULogin", "<TEMPORARY_AU_PASSWORD>", "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>", DatabaseRepType.Free,
						Guid.NewGuid(),
						ReplicationPolicyUpdated.NewerWins,
						ReplicationPolicyDeleted.DeletedAsChanged,
                        ReplicationDirection.Both,
                        true, true
            )
		{}

		/// <summary>
		/// Keeps the caller's logins, passwords, rep types, Guid, policies and flags. Only the DB
		/// admin and DB user credentials are replaced with the fixed defaults, on both sides,
		/// before chaining to the full constructor.
		/// </summary>
		public CTarRegInfo( string master, string masterLogin, string masterPass, 
                            DatabaseRepType masterDatabaseRepType,
                            string slave, string slaveLogin, string slavePass,
                            DatabaseRepType slaveDatabaseRepType,
							Guid guid,
							ReplicationPolicyUpdated pairReplicationPolicy,
							ReplicationPolicyDeleted pairReplicationPolicyDeleted,
							ReplicationDirection pairReplicationDirection,
                            bool pairUseHistory,
                            bool pairAllowRemoveRefs )
			: this( master,
                    masterLogin, masterPass,
                    "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>",
                    masterDatabaseRepType,
                    slave,
                    slaveLogin, slavePass,
                    "SSDBAdmin", "<DB_ADMIN_PASSWORD>", "SSDBUser", "<DB_USER_PASSWORD>",
                    slaveDatabaseRepType,
					guid,
					pairReplicationPolicy,
					pairReplicationPolicyDeleted,
					pairReplicationDirection,
                    pairUseHistory,
                    pairAllowRemoveRefs)
		{}

		/// <summary>
		/// Every constructor ends in the full constructor, which assigns both flags from its
		/// arguments, so the stored values are always the values passed in; the short constructors
		/// pass true.
		/// </summary>
		private	bool	m_pairUseHistory = true;
		private	bool	m_pairAllowRemoveRefs = true;

		/// <summary>
		/// Stores each argument exactly as given, with no null or format checks. The Server and
		/// Base properties later rely on master and slave containing a dot.
		/// </summary>
		public CTarRegInfo( string master, 
                            string masterLogin, string masterPass, 
                            string masterDbAdminLogin, string masterDbAdminPassword,
                            string masterDbUserLogin, string masterDbUserPassword,
                            DatabaseRepType masterDatabaseRepType,
							string slave, 
                            string slaveLogin, string slavePass,
                            string slaveDbAdminLogin, string slaveDbAdminPassword,
                            string slaveDbUserLogin, string slaveDbUserPassword,
                            DatabaseRepType slaveDatabaseRepType,
							Guid guid,
							ReplicationPolicyUpdated pairReplicationPolicy,
							ReplicationPolicyDeleted pairReplicationPolicyDeleted,
							ReplicationDirection pairReplicationDirection,
                            bool pairUseHistory,
                            bool pairAllowRemoveRefs )
		{
			this.m_guid = guid;
			this.m_master = master;
			this.m_slave = slave;
			this.m_masterLogin =			masterLogin;
			this.m_slaveLogin =				slaveLogin;
			this.m_masterPass =				masterPass;
			this.m_slavePass =				slavePass;
			this.m_pairReplicationPolicy =	pairReplicationPolicy;
			this.m_pairReplicationPolicyDeleted =	pairReplicationPolicyDeleted;
			this.m_pairReplicationDirection =		pairReplicationDirection;
            this.m_pairAllowRemoveRefs              = pairAllowRemoveRefs;
            this.m_pairUseHistory                   = pairUseHistory;

            this.m_masterDatabaseRepType = masterDatabaseRepType;
            this.m_slaveDatabaseRepType = slaveDatabaseRepType;

            this.masterDbAdminLogin = masterDbAdminLogin;
            this.masterDbAdminPassword = masterDbAdminPassword;
            this.masterDbUserLogin = masterDbUserLogin;
            this.masterDbUserPassword = masterDbUserPassword;
            this.slaveDbAdminLogin = slaveDbAdminLogin;
            this.slaveDbAdminPassword = slaveDbAdminPassword;
            this.slaveDbUserLogin = slaveDbUserLogin;
            this.slaveDbUserPassword = slaveDbUserPassword;
		}
		/// <summary>
		/// Returns the combined name exactly as stored, without splitting it.
		/// </summary>
		public string Master { get {return m_master;} }
		public string Slave { get { return m_slave;} }
		public Guid GuidID { get {return m_guid;} }
		/// <summary>
		/// Example: with master "A.B.Sales", LastIndexOf gives 3 and MasterServer returns "A.B",
		/// because only the last dot separates the server from the base.
		/// </summary>
		public string MasterServer 
		{
			get 
			{
				// Server is everything before the last dot of the "server.base" name built by the
				// short constructors. With no dot, LastIndexOf returns -1 and Remove throws
				// ArgumentOutOfRangeException; a null master name throws NullReferenceException.
				int n =m_master.LastIndexOf('.');
				// Remove(n) keeps the characters before index n, which drops the dot and
				// everything after it.
				return m_master.Remove(n);
			}
		}
		public string MasterBase 
		{
			get 
			{
				int n = m_master.LastIndexOf('.');
				// Base is everything after the last dot, so "SRV.DB" gives "DB" and "10.0.0.5.DB"
				// gives "DB". With no dot, n+1 is 0 and the whole name is returned unchanged.
				return m_master.Remove(0, n+1);
			}
		}

		/// <summary>
		/// Example: with slave "BACKUP.Sales", SlaveServer gives "BACKUP" and SlaveBase gives
		/// "Sales".
		/// </summary>
		public string SlaveServer 
		{
			get 
			{
				// Same split as MasterServer: the text before the last dot of the slave name. A
				// name without a dot throws here.
				int n =m_slave.LastIndexOf('.');
				return m_slave.Remove(n);
			}
		}

		public string SlaveBase 
		{
			get 
			{
				// Same split as MasterBase: the text after the last dot of the slave name. A name
				// without a dot returns it whole.
				int n = m_slave.LastIndexOf('.');
				return m_slave.Remove(0, n+1);
			}
		}

		/// <summary>
		/// These return the per-side login and password from the constructor unchanged; the short
		/// constructors set them to the fixed defaults.
		/// </summary>
		public string MasterLogin {get{return m_masterLogin;}}
		public string MasterPassword {get{return m_masterPass;}}
		public string SlaveLogin {get {return m_slaveLogin;}}
		public string SlavePassword {get{return m_slavePass;}}
		public ReplicationPolicyUpdated PairReplicationPolicy {get{return m_pairReplicationPolicy;}}
		public ReplicationPolicyDeleted PairReplicationPolicyDeleted {get{return m_pairReplicationPolicyDeleted;}}
		public ReplicationDirection PairReplicationDirection {get{return m_pairReplicationDirection;}}
        public DatabaseRepType MasterDatabaseRepType { get { return m_masterDatabaseRepType; } }
        public DatabaseRepType SlaveDatabaseRepType { get { return m_slaveDatabaseRepType; } }
		/// <summary>
		/// Both flags come from the pairUseHistory and pairAllowRemoveRefs arguments, and the short
		/// constructors set both to true.
		/// </summary>
		public bool UseHistory {get{return m_pairUseHistory;}}
        public bool AllowRemoveRefs { get { return m_pairAllowRemoveRefs; } }

        /// <summary>
        /// Each of these returns the DB admin or DB user credential stored by the full constructor,
        /// which is the fixed default unless the full constructor was called directly.
        /// </summary>
        public string MasterDbAdminLogin { get { return masterDbAdminLogin; } }
        public string MasterDbAdminPassword { get { return masterDbAdminPassword; } }
        public string MasterDbUserLogin { get { return masterDbUserLogin; } }
        public string MasterDbUserPassword { get { return masterDbUserPassword; } }
        public string SlaveDbAdminLogin { get { return slaveDbAdminLogin; } }
        public string SlaveDbAdminPassword { get { return slaveDbAdminPassword; } }
        public string SlaveDbUserLogin { get { return slaveDbUserLogin; } }
        public string SlaveDbUserPassword { get { return slaveDbUserPassword; } }
	}
	#endregion


    /// <summary>
    /// A mutable holder of two public flags with no validation. Any caller may change them after
    /// construction.
    /// </summary>
    public class BackgroudReplicationSettings
    {
        public bool FirstReplicationToSlave;
        public bool CDRestored;

        /// <summary>
        /// Both flags start false here; the assignments match the defaults the fields would already
        /// have.
        /// </summary>
        public BackgroudReplicationSettings()
        {
            this.FirstReplicationToSlave = false;
            this.CDRestored = false;
        }

        /// <summary>
        /// The parameters share the field names, so the this. qualifier is required to assign the
        /// fields rather than the parameters.
        /// </summary>
        public BackgroudReplicationSettings(bool FirstReplicationToSlave, bool CDRestored)
        {
            this.FirstReplicationToSlave = FirstReplicationToSlave;
            this.CDRestored = CDRestored;
        }
    }

    #endregion
}
