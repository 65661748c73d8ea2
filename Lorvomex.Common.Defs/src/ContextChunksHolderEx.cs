using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Defs.Tracing;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Reprezentuje klase obsługującą przechowywanie stanu współużytkowanych obszarów konfiguracji
    /// </summary>
    /// 
    /// <remarks>
    /// Celem istnienia ContextChunksHolder jest zapisywanie stanu współużytkowanych obszarów
    /// konfiguracji pobranych z serwera konfiguracji. Podczas zapisu stanu współużytkowanych obszarów
    /// konfiguracji konieczne jest zachowanie referencji IContext na poszczególne obszary. Gdyby klasy IContext
    /// który je reprezentują nie była serializowana, to wystarczyłoby zapamiętać nazwę obszaru. Ponieważ cykl istnienia
    /// obiektu C#, kótry reprezentuje obszar konfiguracji ma okres dłuższy niż czas serializacji. Każda referencja
    /// poza zakresem obszaru konfiguracji w pamięci dezaktualizuje się.
    /// </remarks>
    /// 
    [Serializable]
    internal class ContextChunksHolderEx
    {
        #region Fields

        Dictionary<string, IContext> contexts = new Dictionary<string, IContext>();

        #endregion

        #region Constructors

        /// <summary>
        /// Scopes for which FConfig.GetContext returns null are skipped. Contexts are keyed by
        /// their Name, so two scopes that yield the same name throw ArgumentException.
        /// </summary>
        public ContextChunksHolderEx(params ConfigEntryScope[] scopes)
        {
            // aby zadziałała serializacja
            
            // wersja, która magicznie wiąże obiekty z casheu z obiektami pracującymi
            foreach (ConfigEntryScope item in scopes)
            {
                IContext ctx = FConfig.GetContext(item);

                if (ctx != null)
                {
                    contexts.Add(ctx.Name, ctx);
                }
            }
        }

        /// <summary>
        /// Duplicate context names throw ArgumentException from Add.
        /// </summary>
        public ContextChunksHolderEx(params ContextEx[] contexts)
        {
            foreach (ContextEx item in contexts)
            {
                this.contexts.Add(item.Name, item);
            }
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// An unknown name yields null instead of throwing.
        /// </summary>
        public IContext this[string name]
        {
            get 
            {
                if (contexts.ContainsKey(name))
                {
                    return contexts[name];
                }
                else
                    return null;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a new array on each call, so edits to it do not touch the held contexts.
        /// </summary>
        public string[] ContextsNames
        {
            get
            {
                List<string> list = new List<string>(contexts.Keys);
                return list.ToArray();
            }
        }

        #endregion

    }
}
