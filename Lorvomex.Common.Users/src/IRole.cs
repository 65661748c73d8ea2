/*
 * Declares the contract for a role record: name, description, system and global flags, and the
 * identifiers of the role's users and operations. The identifier arrays have getters only, so
 * membership changes go through the add and remove methods, each of which reports a bool.
 */
using System;
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Users
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(false)]
    public interface IRole : ICopyFrom, IDataTargetFasade, IDataTargetFasadeVBAAware, IDataTarget, IComparable, IIdentifiable, IDRInterpreter
    {
        string Name
        {
            get;
            set;
        }

        string Description
        {
            get;
            set;
        }

        bool SystemRole
        {
            get;
            set;
        }

        bool GlobalRole
        {
            get;
            set;
        }

        IIdentifier[] UsersIds
        {
            get;
        }

        IIdentifier[] OperationsIds
        {
            get;
        }

        bool AddOperation(IIdentifier opId);

        bool RemoveOperation(IIdentifier opid);

        bool AddUser(IIdentifier usId);

        bool RemoveUser(IIdentifier usId);

    }
}
