/*
 * Holds a read-only, COM-visible copy of a structure's identifier, name and description, read once
 * when the object is built from an IStructure.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    // XPRReviewed: klasa widziana w aplikacji klienckiej
    [ProgId("LorvomexCOM.SComStructure.20.0")]
    internal class SComStructure : SCOMPublicObject, ISComStructure
    {
        /// <summary>
        /// These defaults remain when the constructor receives a null structure, so readers then
        /// see CIdentifier.Empty and empty strings rather than null.
        /// </summary>
        private CIdentifier id = CIdentifier.Empty;
        private string name = string.Empty;
        private string description = string.Empty;

        internal SComStructure(IStructure str)
        {
            if (str != null)
            {
                this.id = new CIdentifier(str.Id);
                this.name = str.Name;
                this.description = str.Description;
            }
        }

        public IIdentifier StructureId
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }
    }
}
