/*
 * Holds a getter-only snapshot of one relation type for COM callers, taking its id, name and
 * description from an IRelationType at construction. A null source leaves the empty identifier and
 * empty strings.
 */
using System;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.ObjectModel
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    internal class SComRelationType : SCOMPublicObject, ISComRelationType
    {
        private CIdentifier id = CIdentifier.Empty;
        private String name = String.Empty;
        private String description = String.Empty;

        internal SComRelationType(IRelationType reltionType)
        {
            if (reltionType != null)
            {
                id = new CIdentifier(reltionType.Id);
                // A non-null source with a null Name or Description overwrites the String.Empty
                // default, so these getters can still return null.
                name = reltionType.Name;
                description = reltionType.Description;
            }
        }

        #region ISComRelationType Members

        /// <summary>
        /// Identyfikator typu relacji
        /// </summary>
        public IIdentifier RelationTypeId
        {
            get { return id; }
        }

        /// <summary>
        /// Nazwa typu relacji
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Opias typu relacji
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        #endregion

    
    }
}
