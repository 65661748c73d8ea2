using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// A registered table: a copy of the table schema plus the commands registered for it.
    /// GetObjectData does not write the command registry, so a deserialized instance starts with an
    /// empty one.
    /// </summary>
    [Serializable]
	internal class DALRegisteredEntity : DataTable
	{
		private DALRegisteredEntity()
		{
		}

		public DALRegisteredEntity(DataTable edm)
		{
			// The table is empty here, so Merge with MissingSchemaAction.Add copies the columns
			// and rows of edm. TableName is then taken from edm.
			this.Merge(edm, true /* preserveChanges */, MissingSchemaAction.Add /* missingSchemaAction */);
			this.TableName = edm.TableName;
		}
        /// <summary>
        /// Konstruktor dla wariantu serializacji
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected DALRegisteredEntity( SerializationInfo info, StreamingContext context ) : base(info, context)
        {
            // These keys must match those written in GetObjectData.
            m_relationsEntity2Sets = (DataTable)info.GetValue("m_relationsEntity2Sets", typeof(DataTable));
            m_CheckRight = info.GetBoolean("m_CheckRight");
        }
        ///<summary>
        ///Implements <see cref="ISerializable.GetObjectData">ISerializable.GetObjectData</see>
        ///so that the <see cref="DataTable"/> can be fully serialized.
        ///</summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
               base.GetObjectData(info, ctxt);
               // These keys must match those read in the serialization constructor.
               info.AddValue("m_relationsEntity2Sets", m_relationsEntity2Sets);
               info.AddValue("m_CheckRight", m_CheckRight);
        }


        private DataTable m_relationsEntity2Sets;
        /// <summary>
        /// Zawiera informację o definicji masek dla danej tablicy, gdzie:
        /// SCET_ENTITY - ENTIRY_NAME 
        /// SCET_ENTITYSET - ENTITYSET_NAME
        /// </summary>
        public DataTable RelationsEntity2Sets
        {
            get
            {
                return m_relationsEntity2Sets;
            }
            set
            {
                m_relationsEntity2Sets = value;
            }
        }
        /// <summary>
        /// This holds only what a caller sets; nothing here derives it from RelationsEntity2Sets.
        /// </summary>
        private bool m_CheckRight;
        /// <summary>
        /// Czy należy uwzględnić prawa do danej tabeli - warunek na podstawie wartości RelationsEntity2Sets.Count
        /// </summary>
        public bool CheckRight
        {
            get
            {
                return m_CheckRight;
            }
            set
            {
                m_CheckRight = value;
            }
        }

        private DALRegisteredCommands m_RegisteredCommands = new DALRegisteredCommands();

        internal DALRegisteredCommands Commands
        {
            get
            {
                return m_RegisteredCommands;
            }
        }

		/// <summary>
		/// Pobiera zarejestrowane polecenie o wskazanej nazwie, a w razie jego braku polecenie obsługujące dowolne polecenia
		/// </summary>
		/// <param name="name">Name of command</param>
		/// <returns>Zarejestrowane polecenie; gdy brak takiego polecenia generuje wyjątek</returns>
		public DALRegisteredCommand GetCommand(string name)
		{
			DALRegisteredCommand rc = null;
		
			// An exact name wins. Otherwise the reserved EVRIVIKReservedCommandsAny entry handles any
			// unregistered name. With neither, a DALException names the command and the table. A
			// null name throws from SortedDictionary.ContainsKey.
			if (m_RegisteredCommands.ContainsKey(name))
			{
				rc = m_RegisteredCommands[name];
			}
			else
			{
				if (m_RegisteredCommands.ContainsKey(@"EVRIVIKReservedCommandsAny"))
				{
					rc = m_RegisteredCommands[@"EVRIVIKReservedCommandsAny"];
				}
				else
				{
					throw new DALException(EVRIVIKUtility.FormatString(DALResource.NoRegisteredCommandForTable, name, TableName));
				}
			}

			return rc;
		}
        /// <summary>
        /// Weryfikacja czy polecenie jest zarejestrowane
        /// </summary>
        /// <param name="commandName"></param>
        /// <returns></returns>
        public bool IsCommandRegistered(string commandName)
        {
            return m_RegisteredCommands.ContainsKey(commandName);
        }
		/// <summary>
		/// Dodaje polecenie (komendę) do rejestru
		/// </summary>
		/// <param name="cmdName">Nazwa komendy (polecenia). Nie wolno używać nazwy zastrzeżonej DALCommand.AnyCommand</param>
		/// <param name="plugs">Nazwy zarejestrowanych pluginów</param>
		/// <returns>Wynik operacji</returns>
		public IDALResult AddCommand(string cmdName, IEnumerable<IDALPluginRegistration> plugs)
        {
			// -1 is passed as the default position.
			return AddCommand(cmdName, plugs, -1);
		}
        /// <summary>
        /// Dodaje polecenie (komendę) do rejestru
        /// </summary>
        /// <param name="cmdName">Nazwa komendy (polecenia). Nie wolno używać nazwy zastrzeżonej DALCommand.AnyCommand</param>
        /// <param name="plugs">Nazwy zarejestrowanych pluginów</param>
        /// <param name="position">Wskazuje na miejsce na którym zostanie dodane to polecenie do istniejących dotąd dla tej tablicy.</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddCommand(string cmdName, IEnumerable<IDALPluginRegistration> plugs, int position)
        {
            return AddCommand(cmdName, plugs, DALPluginBehavior.AddToRunCascade, position);
        }
        /// <summary>
        /// Dodaje polecenie (komendę) do rejestru
        /// </summary>
        /// <param name="cmdName">Nazwa komendy (polecenia). Nie wolno używać nazwy zastrzeżonej DALCommand.AnyCommand</param>
        /// <param name="plugs">Nazwy zarejestrowanych pluginów</param>
        /// <param name="beh">Zachowania przy rejestracji.</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddCommand(string cmdName, IEnumerable<IDALPluginRegistration> plugs, DALPluginBehavior beh)
        {
            return AddCommand(cmdName, plugs, beh, -1);
        }
        /// <summary>
        /// Dodaje polecenie (komendę) do rejestru
        /// </summary>
        /// <param name="cmdName">Nazwa komendy (polecenia). Nie wolno używać nazwy zastrzeżonej DALCommand.AnyCommand</param>
        /// <param name="plugs">Nazwy zarejestrowanych pluginów</param>
        /// <param name="beh">Zachowania przy rejestracji.</param>
        /// <param name="position">Wskazuje na miejsce na którym zostanie dodane to polecenie do istniejących dotąd dla tej tablicy.</param>
        /// <returns>Wynik operacji</returns>
		public IDALResult AddCommand(string cmdName, IEnumerable<IDALPluginRegistration> plugs, DALPluginBehavior beh, int position)
		{
			// Validation fails for a null or empty cmdName. Null is turned into an empty string
			// only for the message text.
			CDALResult r = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(DALResource.AddCommandForEntity, 
                cmdName == null ? string.Empty : cmdName, TableName), 
                new CParamValidator(@"cmdName", cmdName, !string.IsNullOrEmpty(cmdName))));
			
            if (!r) return r;

			// The loop returns at the first plugin that is not in the session registry or has no
			// instance. Plugins processed before it stay registered for the command.
			foreach (IDALPluginRegistration plug in plugs)
			{
                IDALPluginRegistration plugReg = null;
                if(!DALRegistry.RegisteredPlugins.TryGetValue(plug.RuntimeRegUId, out plugReg) || plugReg == null || plugReg.Instance == null)
                {
                    r.Add(new DALPluginNotRegisteredException(plug.InstanceDescription));
                    return r;
                }

				// A plugin serving this command, or all commands, is attached under cmdName. A
				// plugin that matches neither condition is skipped without any message.
				if (plugReg.ServedCommands.Contains(cmdName) || plugReg.ServedCommands.Contains(@"EVRIVIKReservedCommandsAny"))
				{
					r.Accept(AddCommand(cmdName, plugReg, beh, position));
				}
                else if(cmdName == @"EVRIVIKReservedCommandsAny")
                { // dodaj do każdego
                    foreach (string cmdStr in plugReg.ServedCommands)
                    {
                        r.Accept(AddCommand(cmdStr, plugReg, beh, position));
                    }
                }
			}

			return r;
		}
        /// <summary>
        /// Metoda wykonuje faktyczne rejestrowanie. Podstawowa metoda zajmuje się tylko odpowiedzialnością.
        /// </summary>
        /// <param name="cmdName"></param>
        /// <param name="plugreg"></param>
        /// <returns></returns>
		protected IDALResult AddCommand(string cmdName, IDALPluginRegistration plugreg, DALPluginBehavior beh, int position)
		{
			DALRegisteredCommand rc;

			// The command entry is created before the plugin is checked, so it stays even if
			// AddPlugin then rejects the plugin.
			m_RegisteredCommands.TryGetValue(cmdName, out rc);
			if (rc == null)
			{
				rc = new DALRegisteredCommand(cmdName, this);
				m_RegisteredCommands.Add(cmdName, rc);
			}

			return rc.AddPlugin(plugreg, beh, position);
		}
        /// <summary>
        /// Rejestruje wskazane pluginy do wszystkich poleceń dla tablicy.
        /// </summary>
        /// <param name="plugs">Pluginy do rejestracji</param>
        /// <param name="beh">Zachowanie pluginów w czasie rejestracji</param>
        /// <param name="position">Miejsce na liście zachowań w czasie rejestracji</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPluginsForAllCommands(IEnumerable<IDALPluginRegistration> plugs, DALPluginBehavior beh, int position)
        {
            // Only commands already registered get these plugins; commands added later do not.
            CDALResult ret = new CDALResult(EVRIVIKParamsValidator.Validate(EVRIVIKUtility.FormatString(@"Dodawanie pluginów dla istniejących dotąd poleceń dla tablicy {0}",TableName), new CParamValidator(@"plugs",plugs)));
            if (!ret) return ret;
            foreach (DALRegisteredCommand rc in m_RegisteredCommands.Values)
            {
                ret.Accept(rc.AddPlugins(plugs, beh, position));
            }
            return ret;
        }
        /// <summary>
        /// Usuwa rejestrację pluginu ze wszystkich poleceń dla tablicy
        /// </summary>
        /// <param name="plugRegGuid">Guid rejestracji (RuntimeRegUId)</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult RemovePluginFromAllCommands(Guid plugRegGuid)
        {
            CDALResult ret = new CDALResult(EVRIVIKParamsValidator.Validate(@"DALRegisteredEntity.RemovePluginFromAllCommands", new CParamValidator("plugRegGuid", plugRegGuid)));
            if (!ret) return ret;
            // Command entries remain even when removal leaves them with no plugins.
            foreach (DALRegisteredCommand rc in m_RegisteredCommands.Values)
            {
                ret.CheckAndVerify(rc.RemovePlugin(plugRegGuid));
            }
            return ret;
        }
        /// <summary>
        /// metoda wykonuje dla wskazanej tablicy polecenia w ramach żądania co wywoluje uruchomienie pluginów przypisanych w ramach rejestracji
        /// </summary>
        /// <param name="req">Żądanie wykonania polecenia</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult ExecuteCmd(IDALInternalRequest req)
        {
            // GetCommand throws for an unknown name outside any try, so the exception reaches the
            // caller instead of the result.
            DALRegisteredCommand rc = GetCommand(req.Command);
            return rc.Execute(req);
        }
        /// <summary>
        /// Wygodna metoda pozwalająca szybko wykonać polecenie dla wskazanego zestawu danych
        /// </summary>
        /// <param name="cmdName">Nazwa polecenia</param>
        /// <param name="data">Dane, dla których wykonane ma zostać polecenie</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult ExecuteCmd(string cmdName,DataTable data)
        {
            DALRegisteredCommand rc = GetCommand(cmdName);
            CDALIntRequest req = new CDALIntRequest(DALMaker.MakeRequest(cmdName, data));
            req.ActReference = data;
            req.Command = cmdName;
            
            return rc.Execute(req);
        }
	}
}
