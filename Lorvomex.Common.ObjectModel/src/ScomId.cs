/*
 * Exposes an identifier made of an integer and a Guid to COM by wrapping a CIdentifier. Both
 * setters build a new CIdentifier that keeps the other half, and ToIIdentifier hands the wrapped
 * value to internal callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace Lorvomex.Common.ObjectModel
{
    using System;
    using System.Runtime.InteropServices;
    using Lorvomex.Common.Defs;
    using System.Collections.Generic;
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("LorvomexCOM.ScomId.20.0")]
    
    public class ScomId : IScomId
    {
        
        CIdentifier id;

        internal ScomId(IIdentifier id)
        {
            this.id = new CIdentifier(id);
        }

        

        /// <summary>
        /// Built from CIdentifier.Empty, so IsEmpty returns true for a freshly made object.
        /// </summary>
        public ScomId() : this(CIdentifier.Empty) { }
        public ScomId(int luid, string guid)
            : this(luid, new Guid(guid)) { }

        public ScomId(int luid, Guid guid)
        {
            id = new CIdentifier(luid, guid);
        }
        /// <summary>
        /// The source's Guid goes out as text through GId and is parsed back here.
        /// </summary>
        public ScomId(IScomId sourceId): this(sourceId.LId, sourceId.GId) { }

        internal IIdentifier ToIIdentifier()
        {
            return id;
        }
           
        #region IScomId Members
        public bool IsEmpty()
        {
            return id.Equals(CIdentifier.Empty);
        }

        public static IIdentifier GetEmpty()
        {
            return CIdentifier.Empty;
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        internal static IIdentifier ScomId2IIdentifier(IIdentifier id)
        {
            return id; 
        }

        internal static IIdentifier[] ScomIdTab2IIdentifierTab(
          IIdentifier[] ids)
        {
            // The result is a new array of the same length and order. A null ids throws when its
            // Length is read.
            List<IIdentifier> list =
                new List<IIdentifier>(ids.Length);
            foreach (IIdentifier id in ids)
            {
                list.Add(ScomId2IIdentifier(id));
            }
            return list.ToArray();
        }

        public int LId
        {
            get
            {
                return id.IntId;
            }
            set
            {
                // The identifier is replaced rather than changed in place, keeping the current
                // Guid.
                id = new CIdentifier(value, this.id.GuidId);
            }
        }

        public string GId
        {
            get
            {
                return id.GuidId.ToString();
            }
            set
            {
                id = new CIdentifier(this.id.IntId, new Guid(value));
            }
        }
        #endregion
    }
}
