using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// One command of one table, holding the plugins run for it in queue order.
    /// </summary>
    internal class DALRegisteredCommand
    {
        DALRegisteredCommand()
        { }
        /// <summary>
        /// Konstruktor inicjalizujący klasę
        /// </summary>
        /// <param name="name">nazwa polecenia</param>
        /// <param name="en">Rejestr tablic</param>
        public DALRegisteredCommand(string name, DALRegisteredEntity en)
        {
            m_cmdName = name;
            m_entity = en;
        }

        private string m_cmdName = null;
        private DALRegisteredEntity m_entity = null;
        /// <summary>
        /// Pobiera rejestr tablic
        /// </summary>
        internal DALRegisteredEntity Entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }

        private List<PluginAddedForCommand> m_plugins = new List<PluginAddedForCommand>();
        /// <summary>
        /// Pobiera nazwę polecenia
        /// </summary>
        public string Name
        {
            get
            {
                return m_cmdName;
            }
        }
        /// <summary>
        /// Dodaje pluginy do polecenia z zachowaniem dodawania do kaskady uruchomień
        /// </summary>
        /// <param name="plugs">Pluginy do dodania</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPlugins(IEnumerable<IDALPluginRegistration> plugs)
        {
            return AddPlugins(plugs, DALPluginBehavior.AddToRunCascade);
        }
        /// <summary>
        /// Dodaje pluginy do polecenia ze wskazanym zachowaniem
        /// </summary>
        /// <param name="plugs">Pluginy do dodania</param>
        /// <param name="beh">Zachowanie pluginów przy rejestracji</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPlugins(IEnumerable<IDALPluginRegistration> plugs, DALPluginBehavior beh)
        {
            return AddPlugins(plugs, beh, -1);
        }
        /// <summary>
        /// Dodaje pluginy do polecenia z zachowaniem dodawania do kaskady uruchomień
        /// </summary>
        /// <param name="plugs">Pluginy do dodania</param>
        /// <param name="position">Miejsce na liście pluginów</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPlugins(IEnumerable<IDALPluginRegistration> plugs, int position)
        {
            return AddPlugins(plugs, DALPluginBehavior.AddToRunCascade, position);
        }
        /// <summary>
        /// Dodaje pluginy do polecenia ze wskazanym zachowaniem
        /// </summary>
        /// <param name="plugs">Pluginy do dodania</param>
        /// <param name="beh">Zachowanie pluginów przy rejestracji</param>
        /// <param name="position">Miejsce na liście pluginów</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPlugins(IEnumerable<IDALPluginRegistration> plugs, DALPluginBehavior beh, int position)
        {
            CDALResult r = CDALResult.New(DALResource.AddPluginForCommand, String.Empty, Name);
            foreach (IDALPluginRegistration plug in plugs)
            {
                r.Check(AddPlugin(plug, beh, position));
            }
            return r;
        }
        /// <summary>
        /// Dodaje plugin do polecenia zgodnie ze wskazanym zachowaniem
        /// </summary>
        /// <param name="plugReg">Rejestracja pluginu</param>
        /// <param name="beh">Zachowanie pluginu przy rejestracji</param>
        /// <param name="position">Miejsce na liście pluginów</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult AddPlugin(IDALPluginRegistration plugReg, DALPluginBehavior beh, int position)
        {
            CDALResult r = CDALResult.New(DALResource.AddPluginForCommand, plugReg.InstanceDescription, Name);
            IDALPluginRegistration registered = null;
            // The plugin must be in the session registry with a live instance. The registry entry,
            // not the argument, is what gets stored.
            if (!DALRegistry.RegisteredPlugins.TryGetValue(plugReg.RuntimeRegUId, out registered) || registered == null || registered.Instance == null)
            {
                r.Add(new DALPluginNotRegisteredException(plugReg.InstanceDescription));
                return r;
            }
            // A plugin that does not serve the command yields only a warning, and nothing is
            // added.
            if (!registered.ServedCommands.Contains(Name) && !registered.ServedCommands.Contains(@"EVRIVIKReservedCommandsAny"))
            {
                r.Add(new EVRIVIKWarning(EVRIVIKUtility.FormatString(DALResource.PluginNotServingCommand, registered.InstanceDescription, Name)));
                return r;
            }
            // The handler is looked up by command name. No handler means the command cannot run,
            // which is reported as an error.
            PluginAddedForCommand added = new PluginAddedForCommand(registered, DALExec.GetCmdHandler(Name), beh);
            if (added.Hand == null)
            {
                r.Add(new DALException(EVRIVIKUtility.FormatString(DALResource.PluginNotServingCommand, registered.InstanceDescription, Name)));
                return r;
            }
            switch (beh)
            {
                case DALPluginBehavior.AddToRunCascade:
                    // Duplicates are found by plugin instance reference, so the same instance is
                    // run once per command even when registered twice.
                    bool found = false;
                    foreach (PluginAddedForCommand p in m_plugins)
                    {
                        if (p.Plugin == registered.Instance)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        m_plugins.Add(added);
                        // The list is re-sorted after each addition by ascending
                        // PreferredPositionInQueue, so lower values run first. List.Sort is
                        // unstable, so plugins with equal values may change their relative order.
                        if (m_plugins.Count > 1)
                            m_plugins.Sort((p1, p2) => p1.PluginRegistration.PreferredPositionInQueue.CompareTo(p2.PluginRegistration.PreferredPositionInQueue));
                    }
                    break;
                case DALPluginBehavior.ForceReplace:
                    // ForceReplace drops every earlier plugin and leaves this one as the only
                    // handler.
                    m_plugins.Clear();
                    m_plugins.Add(added);
                    break;
                case DALPluginBehavior.SetIfEmpty:
                    // When the list is not empty, SetIfEmpty changes nothing and still returns
                    // success.
                    if (m_plugins.Count == 0)
                        m_plugins.Add(added);
                    break;
                default:
                    // Other behaviours throw instead of returning a failed result.
                    throw new DALException(DALResource.UnsupportedPluginBehaviour);
            }
            return r;
        }
        /// <summary>
        /// Usuwa z polecenia plugin o wskazanym identyfikatorze rejestracji
        /// </summary>
        /// <param name="runtimeRegUId">Guid rejestracji (RuntimeRegUId)</param>
        /// <returns>Wynik operacji</returns>
        public IDALResult RemovePlugin(Guid runtimeRegUId)
        {
            CDALResult r = CDALResult.New(@"DALRegisteredCommand.RemovePlugin");
            // Every entry with this registration id is removed. Finding none still returns
            // success.
            m_plugins.RemoveAll(p => p.PluginRegistration.RuntimeRegUId == runtimeRegUId);
            return r;
        }
        /// <summary>
        /// Przetwarza dana operację na pluginach zgodnie z ich zachowaniem oraz rejestracją w zależności od ich priorytetu
        /// </summary>
        /// <param name="ir">Żądanie operacji dla dodawania zachowań</param>
        /// <returns>Rezultat operacji</returns>
        public IDALResult Execute(IDALInternalRequest ir)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat(DALResource.DALCommandExec,ir.Command);
            sb.AppendFormat(@", {0}", CDALRequest.DataSetTableName(ir));

            CDALResult cRes = new CDALResult(sb.ToString(),ir);
            
            try
            {
                OperationProgressScope currOPS = OperationProgressScope.CurrentScope;
                OperationProgressScope progressScope = null;
                try
                {
                    List<PluginAddedForCommand> listPluginsForCommands = new List<PluginAddedForCommand>();
                    foreach (PluginAddedForCommand p in m_plugins)
                    {
                        // A null PluginsNames or ModulesCodes disables that filter. With
                        // ModulesCodes set, plugins that are not IModuleCodeHolder are always
                        // excluded.
                        if (ir.PluginsNames != null && !ir.PluginsNames.Contains(p.PluginRegistration.InstanceName))
                            continue;
                        if (ir.ModulesCodes != null && !(p.Plugin is IModuleCodeHolder && ir.ModulesCodes.Contains((p.Plugin as IModuleCodeHolder).ModuleCode)))
                            continue;
                        listPluginsForCommands.Add(p);
                    }
                    // A nested scope is opened only when the current scope expects nested steps
                    // and more than one plugin runs. For example, 3 plugins give a scope of 3
                    // steps, begun as 1, 2, 3. A single plugin reports within the caller's scope.
                    if (currOPS != null && currOPS.NestedSteps > 0 && listPluginsForCommands.Count > 1)
                        progressScope = new OperationProgressScope(listPluginsForCommands.Count);
                    int cnt = 1;
                    foreach (PluginAddedForCommand p in listPluginsForCommands)
                    {
                        if (progressScope != null)
                            progressScope.BeginNested(cnt);
                        // If a handler throws, EndNested is skipped and the remaining plugins do
                        // not run. The finally block disposes the scope, and the exception is
                        // added to the result.
                        cRes.CheckAndVerify(p.Hand(ir, p.Plugin, null));
                        if (progressScope != null)
                            progressScope.EndNested();
                        ++cnt;
                    }
                }
                finally
                {
                    if(progressScope != null)
                        progressScope.Dispose();                    
                }
            }
            catch (Exception e)
            {
                cRes.Add(e);
            }
            return cRes;
        }
        /// <summary>
        /// Odpowiada za przyłączenie zdegenerowanej operacji asynchonicznej dla wskazanego pluginu
        /// </summary>
        /// <param name="ares">Obiekt rezultatu operacji</param>
        internal void PluginAsyncCommandFinished(IAsyncResult ares)
        {
            try
            {
                // AsyncState must be the CDALResult and the delegate a DALCommandHandler. The
                // finish event is raised only once every async call in rs.AsyncResult has
                // completed and had EndInvoke called. An exception from EndInvoke or Accept is
                // added to rs; any other exception here is discarded, and the event is then not
                // raised.
                CDALResult rs=(CDALResult)ares.AsyncState;
                DALCommandHandler handler = (DALCommandHandler) (ares as System.Runtime.Remoting.Messaging.AsyncResult).AsyncDelegate;
                try
                {
                    IDALResult r = handler.EndInvoke(ares);
                    rs.Accept(r);
                }
                catch (Exception e)
                {
                    rs.Add(e);
                }
                foreach (System.Runtime.Remoting.Messaging.AsyncResult a in rs.AsyncResult)
                {
                    if (!a.IsCompleted || !a.EndInvokeCalled)
                        return;//poczekaj na następny
                }
                rs.RequestData.AsyncOpFinishedEvent(rs);
            }
            catch (Exception)
            {
            }
        }

        internal class PluginAddedForCommand
        {
            public DALCommandHandler Hand;
            public DALPluginBehavior Beha;
            public IDALPluginRegistration PluginRegistration;
            /// <summary>
            /// Faktyczna instancja pluginu obsługującego dany przypadek - używany w celach przeglądania ...
            /// </summary>
            public IDALPlugin Plugin
            {
                // This reads the registration's current Instance on every access rather than a
                // value captured when the plugin was added.
                get { return PluginRegistration.Instance; }
            }
            /// <summary>
            /// Konstruktor inicjujący klasę wskazanymi obiektami
            /// </summary>
            /// <param name="pr">Plugin</param>
            /// <param name="h">sposób obsługi wskazanego polecenia</param>
            /// <param name="b">zachowanie pluginu</param>
            public PluginAddedForCommand(IDALPluginRegistration pr, DALCommandHandler h, DALPluginBehavior b)
            {
                PluginRegistration = pr;
                Hand = h;
                Beha = b;
            }
        }
    }
}
