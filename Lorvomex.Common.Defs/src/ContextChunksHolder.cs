/*
 * Holds configuration contexts by name in a dictionary and looks them up. Both constructors throw
 * NotSupportedException, so no instance can be built through them. The indexer returns null for an
 * unknown name, and ContextsNames returns the keys as a new array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Reprezentuje klase obsługującą przechowywanie stanu współużytkowanych obszarów konfiguracji
    /// </summary>
    /// 
    /// <remarks>
    /// Uwagi: Dokumentację opisano w ContextChunksHolderEx
    /// </remarks>
    /// 
    [Serializable]
    internal class ContextChunksHolder 
    {
        #region Fields

        Dictionary<string, Context> contexts = new Dictionary<string, Context>();

        #endregion

        #region Constructors

        public ContextChunksHolder(params ConfigEntryScope[] scopes)
        {
            throw new NotSupportedException();
             
        }

        public ContextChunksHolder(params Context[] contexts)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Public Properties

        public Context this[string name]
        {
            get 
            {
                // The ContainsKey check turns a missing name into null rather than a
                // KeyNotFoundException. A null name still makes ContainsKey throw
                // ArgumentNullException.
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
        public string[] ContextsNames
        {
            get
            {
                // The result is a copy: changes to the array do not affect the dictionary, and
                // later dictionary changes do not show in the array.
                List<string> list = new List<string>(contexts.Keys);
                return list.ToArray();
            }
        }

        #endregion

    }
}
