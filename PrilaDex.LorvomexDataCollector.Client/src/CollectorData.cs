/*
 * Keeps the saved record of which collection actions have already run, as a tree: actions keyed by
 * code, then applications keyed by code, then version entries keyed by a kind string. At each
 * level, the private GetFirst creates the child list when it is null before searching. Because of
 * this, each Add first looks up its node, creates and appends it if missing, and then passes the
 * call one level down. Check walks the same path and returns false at the first level with no
 * match. GlobalItems merges every form's answers into one key/value list so later forms can be
 * prefilled.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace PrilaDex.LorvomexDataCollector.Client
{
    #region CollectorData

    public sealed class CollectorData
    {
        #region Members

        [XmlElement("Item")]
        public List<CollectorDataItem> GlobalItems;

        [XmlElement("Action")]
        public List<CollectorDataActions> Actions;

        /// <summary>
        /// Compared by the client with the current time plus two hours to decide whether to
        /// download the definition again.
        /// </summary>
        [XmlElement("Check")]
        public DateTime LastDefinitionCheck;

        #endregion
        #region Methods

        /// <summary>
        /// Returns false when no action has this code; otherwise the application and kind decide.
        /// </summary>
        internal bool Check(string actionCode, string appCode, string serialNumberKind)
        {
            CollectorDataActions action = GetFirst(actionCode);
            if (action == null) { return false; }

            return action.Check(appCode, serialNumberKind);
        }

        /// <summary>
        /// GetFirst runs before Actions.Add, so the Actions list already exists when a new action
        /// is appended.
        /// </summary>
        internal void Add(List<string> serialNumbers, string actionCode, string appCode, IEnumerable<string> serialNumberKinds)
        {
            CollectorDataActions action = GetFirst(actionCode);
            if (action == null)
            {
                action = new CollectorDataActions
                {
                    ActionCode = actionCode
                };
                Actions.Add(action);
            }

            action.Add(serialNumbers, appCode, serialNumberKinds);
        }

        internal void Add(string actionCode, string appCode, CollectorDataApplicationVersion item)
        {
            CollectorDataActions action = GetFirst(actionCode);
            if (action == null)
            {
                action = new CollectorDataActions
                {
                    ActionCode = actionCode
                };
                Actions.Add(action);
            }

            action.Add(appCode, item);

            // Answers from the new entry are added to the dictionary first, so they win over older
            // global values with the same key. Example: global {A=1, B=2} plus new {A=9} gives
            // {A=9, B=2}. A key repeated inside the new entry keeps its first value.
            if (item.Items != null)
            {
                if (GlobalItems == null)
                {
                    GlobalItems = new List<CollectorDataItem>();
                }

                Dictionary<string, string> dict = new Dictionary<string, string>();
                item.Items.ForEach((itm) => { if (!dict.ContainsKey(itm.Key)) { dict.Add(itm.Key, itm.Value); } });
                GlobalItems.ForEach((itm) => { if (!dict.ContainsKey(itm.Key)) { dict.Add(itm.Key, itm.Value); } });

                // The existing list is cleared and refilled instead of replaced, so the same list
                // object stays in GlobalItems.
                GlobalItems.Clear();
                GlobalItems.AddRange(dict.Select((kvp) => { return new CollectorDataItem { Key = kvp.Key, Value = kvp.Value }; }));
            }
        }

        /// <summary>
        /// Creates Actions if needed as a side effect. Entries with a null or empty code never
        /// match, and the match is an exact, case-sensitive Equals.
        /// </summary>
        private CollectorDataActions GetFirst(string actionCode)
        {
            if (Actions == null)
            {
                Actions = new List<CollectorDataActions>();
            }
            return Actions.FirstOrDefault((action) =>
            {
                return !string.IsNullOrEmpty(action.ActionCode) && action.ActionCode.Equals(actionCode);
            });
        }

        #endregion
    }

    public sealed class CollectorDataActions
    {
        #region Members

        [XmlAttribute("Code")]
        public string ActionCode;

        [XmlElement("Application")]
        public List<CollectorDataApplication> Applications;

        #endregion
        #region Methods

        internal bool Check(string appCode, string serialNuberKind)
        {
            CollectorDataApplication app = GetFirst(appCode);
            if (app == null) { return false; } 

            return app.Check(serialNuberKind);
        }

        internal void Add(List<string> serialNumbers, string appCode, IEnumerable<string> serialNumberKinds)
        {
            CollectorDataApplication app = GetFirst(appCode);
            if (app == null)
            {
                app = new CollectorDataApplication()
                {
                    AppCode = appCode
                };
                Applications.Add(app);
            }
            app.Add(serialNumbers, serialNumberKinds);
        }

        internal void Add(string appCode, CollectorDataApplicationVersion item)
        {
            CollectorDataApplication app = GetFirst(appCode);
            if (app == null)
            {
                app = new CollectorDataApplication()
                {
                    AppCode = appCode
                };
                Applications.Add(app);
            }
            app.Add(item);
        }

        /// <summary>
        /// Also creates Applications when it is null, which Add relies on before Applications.Add.
        /// AppCode is compared with exact Equals.
        /// </summary>
        private CollectorDataApplication GetFirst(string appCode)
        {
            if (Applications == null)
            {
                Applications = new List<CollectorDataApplication>();
            }
            return Applications.FirstOrDefault((action) => { return action.AppCode.Equals(appCode); });
        }

        #endregion
    }

    public sealed class CollectorDataApplication
    {
        #region Members

        [XmlAttribute("Code")]
        public string AppCode;

        [XmlElement("Version")]
        public List<CollectorDataApplicationVersion> Versions;
        
        #endregion
        #region Methods
        
        /// <summary>
        /// True when any version entry's KindDisplay equals the kind exactly.
        /// </summary>
        internal bool Check(string serialNumberKind)
        {
            return GetFirst(serialNumberKind) != null;
        }

        /// <summary>
        /// Adds one entry for each kind not already stored, marked Sent so no upload is tried for
        /// it. All new entries point to the same serialNumbers list object. When serialNumberKinds
        /// is empty, nothing is added.
        /// </summary>
        internal void Add(List<string> serialNumbers, IEnumerable<string> serialNumberKinds)
        {
            foreach (string kind in serialNumberKinds)
            {
                if (GetFirst(kind) == null)
                {
                    Versions.Add(new CollectorDataApplicationVersion
                    {
                        KindDisplay = kind,
                        Sent = true,
                        SerialNumbers = serialNumbers
                    });
                }
            }
        }

        /// <summary>
        /// Appends with no duplicate check, so the same kind can be stored more than once.
        /// </summary>
        internal void Add(CollectorDataApplicationVersion item)
        {
            if (Versions == null)
            {
                Versions = new List<CollectorDataApplicationVersion>();
            }
            Versions.Add(item);
        }

        private CollectorDataApplicationVersion GetFirst(string serialNumberKind)
        {
            if (Versions == null)
            {
                Versions = new List<CollectorDataApplicationVersion>();
            }
            return Versions.FirstOrDefault((item) => { return item.KindDisplay.Equals(serialNumberKind); });
        }
        
        #endregion
    }

    /// <summary>
    /// One recorded collection result. Sent stays false until an upload succeeds, and ClientId then
    /// holds the contact id from the server's response.
    /// </summary>
    public sealed class CollectorDataApplicationVersion
    {
        #region Members

        [XmlAttribute("Kind")]
        public string KindDisplay;

        [XmlAttribute("Target")]
        public string Target;

        [XmlAttribute("Sent")]
        public bool Sent;

        [XmlAttribute("ClientId")]
        public string ClientId;

        [XmlElement("SerialNumber")]
        public List<string> SerialNumbers;

        [XmlElement("Item")]
        public List<CollectorDataItem> Items;

        #endregion
    }

    public sealed class CollectorDataItem
    {
        #region Members

        [XmlAttribute("Key")]
        public string Key;

        [XmlAttribute("Value")]
        public string Value;
        
        #endregion
    }

    #endregion
}
