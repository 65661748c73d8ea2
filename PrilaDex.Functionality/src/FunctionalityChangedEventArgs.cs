/*
 * Event data for FunctionalityChanged: the parameterless form reports a Modify change with a new
 * CIdentifier, and the other passes an existing DataChangedEventArgs to the base.
 */
using System;
using Lorvomex.Common.Defs;

namespace PrilaDex.Functionality
{
    [Serializable]
    public class FunctionalityChangedEventArgs : DataChangedEventArgs
    {
        //**************************************************
        public FunctionalityChangedEventArgs()
            : base(new CIdentifier(), DataChangeType.Modify)
        {
        }

        //**************************************************
        public FunctionalityChangedEventArgs(DataChangedEventArgs dataChangedEventsArgs)
            : base(dataChangedEventsArgs)
        {
        }
    }
}
