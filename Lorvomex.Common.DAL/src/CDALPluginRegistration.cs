/*
 * Holds one DAL plugin's registration record: identifiers, description and name, the plugin
 * object, call behaviour, queue position, served command names and the critical, default and
 * configuration settings. The two copy constructors take every value from another registration.
 * The shorter constructors fill in missing arguments one step at a time and all end in the
 * seven-argument constructor. Served commands are always copied into a list owned by this object,
 * and ServedCommands hands out that same list, so callers who change it change the registration.
 */
namespace Lorvomex.Common.DAL
{
	public class CDALPluginRegistration : IDALPluginRegistration, IDALPluginRegistrationInfo
	{ 
		System.Guid m_guid;
		System.Guid m_ParamsGuid;
		string      m_desc;
		string      m_name;
		IDALPlugin  m_instance;

		DALPluginBehavior m_beh;
		int m_pos;
		System.Collections.Generic.List<string> m_ServedCommands;
		/// <summary>
		/// Starts as true, so constructors that do not copy the flag from another registration
		/// leave the plugin marked critical; the copy constructors overwrite it.
		/// </summary>
		bool m_CriticalPlugin = true;
		bool m_DefaultPlugin;
		PluginConfigurationMode m_PluginConfiguration;

		public CDALPluginRegistration(IDALPluginRegistration plugReg)
		{
			m_pos         = plugReg.PreferredPositionInQueue;
			m_guid        = plugReg.RuntimeRegUId;
            m_ParamsGuid  = plugReg.ParamsRegUId;
			m_desc        = plugReg.InstanceDescription;
			m_name        = plugReg.InstanceName;
			m_instance    = plugReg.Instance;
			m_beh         = plugReg.Behaviour;
			// Copies the commands so later changes to the source's list do not reach this
			// registration; a null list from the source makes the List constructor throw here.
			m_ServedCommands = new System.Collections.Generic.List<string>(plugReg.ServedCommands);
			m_CriticalPlugin = plugReg.CriticalPlugin;
			m_DefaultPlugin = plugReg.DefaultPlugin;
			m_PluginConfiguration = plugReg.ConfigurationMode;
		}

		public CDALPluginRegistration(IDALPluginRegistrationInfo plugReg)
		{
			m_pos         = plugReg.PreferredPositionInQueue;
			m_guid        = plugReg.RuntimeRegUId;
			m_ParamsGuid  = plugReg.ParamsRegUId;
			m_desc        = plugReg.InstanceDescription;
			m_name        = plugReg.InstanceName;
			// An info-only registration carries no plugin object, so Instance stays null for
			// copies made through this constructor.
			m_instance    = null;
			m_beh         = plugReg.Behaviour;
			m_ServedCommands = new System.Collections.Generic.List<string>(plugReg.ServedCommands);
			m_CriticalPlugin = plugReg.CriticalPlugin;
			m_DefaultPlugin = plugReg.DefaultPlugin;
			m_PluginConfiguration = plugReg.ConfigurationMode;
		}

		/// <summary>
		/// Every chained constructor ends here; it sets neither ParamsRegUId, CriticalPlugin,
		/// DefaultPlugin nor ConfigurationMode, which keep their field defaults until changed
		/// through their setters.
		/// </summary>
		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Guid guid,
									  DALPluginBehavior beh,
									  int positionInQ,
									  System.Collections.Generic.IEnumerable<string> commands)
		{
			m_pos         = positionInQ;
			m_guid        = guid;
			m_desc        = description;
			m_name        = name;
			m_instance    = p;
			m_beh         = beh;
			m_ServedCommands = new System.Collections.Generic.List<string>(commands);
		}

		/// <summary>
		/// Uses int.MaxValue as the queue position when none is given.
		/// </summary>
		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Guid guid,
									  DALPluginBehavior beh,
									  System.Collections.Generic.IEnumerable<string> commands)
		: this(p, description, name, guid, beh, int.MaxValue, commands)
		{
		}

		/// <summary>
		/// Takes the command list from the plugin itself, so p must not be null on this path.
		/// </summary>
		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Guid guid,
									  DALPluginBehavior beh)
		: this(p, description, name, guid, beh, int.MaxValue, p.ServedCommands)
		{
		}

		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Guid guid,
									  System.Collections.Generic.IEnumerable<string> commands)
		: this(p, description, name, guid, DALPluginBehavior.AddToRunCascade, commands)
		{
		}

		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Guid guid)
		: this(p, description, name, guid, DALPluginBehavior.AddToRunCascade)
		{
		}

		public CDALPluginRegistration(IDALPlugin p, string description, string name,
									  System.Collections.Generic.IEnumerable<string> commands)
		: this(p, description, name, System.Guid.NewGuid(), commands)
		{
		}

		public CDALPluginRegistration(IDALPlugin p, string description, string name)
		: this(p, description, name, System.Guid.NewGuid())
		{
		}

		/// <summary>
		/// Uses the plugin's own Name as the instance name, so p must not be null.
		/// </summary>
		public CDALPluginRegistration(IDALPlugin p, string description, System.Collections.Generic.IEnumerable<string> commands)
		: this(p, description, p.Name, commands)
		{
		}

		public CDALPluginRegistration(IDALPlugin p, string description)
		: this(p, description, p.Name)
		{
		}

		/// <summary>
		/// Example: new CDALPluginRegistration(p, cmds) passes through the name, guid and behaviour
		/// overloads and ends with an empty description, name p.Name, a new Guid, AddToRunCascade
		/// and position int.MaxValue.
		/// </summary>
		public CDALPluginRegistration(IDALPlugin p, System.Collections.Generic.IEnumerable<string> commands)
		: this(p, string.Empty, commands)
		{
		}

		#region IDALPluginRegistration Members

		/// <summary>
		/// UId zur Identifizierung der laufenden Registrierung.
		/// Jede erneute Registrierung desselben Plugins erzeugt einen neue UId!
		/// </summary>
		///
		public System.Guid RuntimeRegUId
		{
			get { return m_guid; }
		}

		public System.Guid ParamsRegUId
		{
            get
			{
				return m_ParamsGuid;
			}
            // Registrations built from a plugin object get this id only through this setter,
            // because only the copy constructors fill it.
            set
			{
				m_ParamsGuid = value;
			}
		}
		
		/// <summary>
		/// Allgemeiner Beschreibungstext zum Plugin
		/// </summary>
		///
		public string InstanceDescription
		{
			get { return m_desc; }
		}

		/// <summary>
		/// Name zur Identifizierung des Plugins
		/// </summary>
		///
		public string InstanceName
		{
			get { return m_name; }
		}

		/// <summary>
		/// Vom Aufrufer des Plugins zu setzender Wert
		/// </summary>
		///
		public IDALPlugin Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// Aufrufrichtung
		/// </summary>
		///
		public DALPluginBehavior Behaviour
		{
			get { return m_beh; }
		}

		public int PreferredPositionInQueue
		{
			get { return m_pos; }
			set { m_pos = value; }
		}

		public System.Collections.Generic.IList<string> ServedCommands
		{
			get
			{
				return m_ServedCommands;
			}
			set
			{
				// A null value empties the current list in place instead of storing null, so
				// ServedCommands never returns null after construction; any other value is copied.
				if (null != value)
					m_ServedCommands = new System.Collections.Generic.List<string>(value);
				else
					m_ServedCommands.Clear();
			}
		}

		public bool DefaultPlugin
		{
			get { return m_DefaultPlugin; }
			set { m_DefaultPlugin = value; }
		}

		public bool CriticalPlugin
		{
			get { return m_CriticalPlugin; }
			set { m_CriticalPlugin = value; }
		}

		public PluginConfigurationMode ConfigurationMode
		{
			get { return m_PluginConfiguration; }
			set { m_PluginConfiguration = value; }
		}
		#endregion

	}
}
