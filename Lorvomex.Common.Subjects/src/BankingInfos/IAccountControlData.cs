/*
 * Extends IAccount with one read-write flag, Domyslny. Implementers must still supply the whole
 * inherited account contract.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.BankingInfos
{
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IAccountControlData : IAccount
    {
        bool Domyslny { get; set; }
    }
}
