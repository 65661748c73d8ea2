/*
 * Element links shared by subject records: a main element held both by id and as an object, plus
 * additional elements. The additional list is hidden from COM because it is generic. It has no
 * setter, so callers change its contents rather than replace it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Subjects
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDataTargetFasade4Subjects
    {
        IIdentifier ElementId { get; set; }
        IElement Element { get; set; }
        [ComVisible(false)]
        IList<IElement> AdditionalElements { get; }
    }
}
