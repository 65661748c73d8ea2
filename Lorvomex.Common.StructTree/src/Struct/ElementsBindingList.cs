/*
 * A binding list of CElement objects that reports its data name as "Elements" and returns false
 * from HasData for every state, so element lists are never served from cache.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public class ElementsBindingList : DaltedorBindingList<CElement>, IControlData
    {
        public const string _Elements_Id = "Elements.Id";
        public const string _Elements = "Elements";
        public bool EditBlocked = false;
        public string EditBlockedMsg = null;

        public override string DataName
        {
            get { return _Elements; }
        }

        /// <summary>
        /// Listy elementów nie pobieramy w cache
        /// </summary>
        public override bool HasData(DataState state)
        {
            return false;
        }
    }
}
