/*
 * Change notification for a set of operations. The base class receives the operations'
 * identifiers, and this class keeps its own copy of the operation objects in a list.
 */
namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;
    using System;
    using System.Linq;
    using System.Collections.Generic;


    [Serializable]
    public class OperationChangedEventArgs : DataChangedEventArgs
    {
        private List<IOperation> operations;

        internal OperationChangedEventArgs(IList<IOperation> operations, DataChangeType dataChangeType, RemoteNotificationInformation remoteNotification) 
            :base(operations.Select(o => o.Id).ToList(), dataChangeType, remoteNotification) 
        {
            // The operations are copied into a new list, so later changes to the caller's list do
            // not show here. A null list fails earlier, in the Select call.
            this.operations = new List<IOperation>(operations);
        }

        internal OperationChangedEventArgs(OperationChangedEventArgs args) : base(args)
        {
            operations = new List<IOperation>(args.Operations);
        }

        public List<IOperation> Operations
        {
            get { return operations; }
            internal set { operations = value; }
        }
    }
}
