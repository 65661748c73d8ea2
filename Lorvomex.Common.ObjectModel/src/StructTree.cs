/*
 * Serves as the COM entry point to the structure, tree, relation and dictionary facades. Each
 * property creates a new facade bound to this instance's session id on every read, so two reads
 * return distinct objects that share one session. Construction failures are caught and stored in
 * LastError, and the property returns null instead of throwing.
 */
using System;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Parametry strukturrty i drzewa
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("LorvomexCOM.StructTree.20.0")]
    [ComVisible(true)]
    public class StructTree : SCOMPublicObject, IStructTree
    {

	    #region Private Fileds
        private String sessionId;
	    #endregion	//Private Fileds	

        #region Constructor

        internal StructTree(String sessionId)
        {
            this.sessionId = sessionId;
        }

        /// <summary>
        /// The public parameterless constructor allows creation through the ProgId. It leaves the
        /// session id empty and hands that empty id to every facade it creates.
        /// </summary>
        public StructTree() {
            this.sessionId = String.Empty;
        }


        #endregion	//Constructor
       

        public IStructures Structures 
        {
            get
            {
                try
                {
                    return  new Structures(sessionId);
                }
                catch (Exception e)
                {
                    LastError = new CResult("Structures.Get", e);
                    return null;
                }
            }
        }
        public ITrees Trees 
        {
            get
            {
                try
                {
                    return new Trees(sessionId);
                }
                catch (Exception e)
                {
                    LastError = new CResult("Trees.Get", e);
                    return null;
                }
            }
        }
        public IRelations Relations 
        {
            get
            {
                try
                {
                    // Passes the session id to the internal Relations constructor; that facade
                    // then switches to this session on each of its calls.
                    return new Relations(sessionId);
                }
                catch (Exception e)
                {
                    LastError = new CResult("Relations.Get", e);
                    return null;
                }
            }
        }
        public IDicts Dicts 
        {
            get
            {
                try
                {
                    return new Dicts(sessionId);
                }
                catch (Exception e)
                {
                    LastError = new CResult("Dicts.Get", e);
                    return null;
                }
            }
        }

    }
}
