/*
 * Declares the contract for an operation record: editable name, shortcut and description, plus an
 * element-kind identifier, on top of the shared data-target, comparison, copy, identity and
 * interpreter interfaces.
 */
using System;
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Users
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(false)]
    public interface IOperation : IDataTargetFasade, IDataTargetFasadeVBAAware, IDataTarget, IComparable, ICopyFrom, IIdentifiable, IDRInterpreter
    {
        string Name
        {
            get;
            set;
        }

        string Shortcut
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }
        
        IIdentifier ElementKindId { get; set; } 
    }
}
