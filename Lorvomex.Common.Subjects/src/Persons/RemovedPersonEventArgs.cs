/*
 * Carries the identifier of a removed person to event handlers; only code in this assembly can
 * create it, and the identifier cannot be changed afterwards.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Argumenty zdarzenia usunięcia osoby.
    /// </summary>
    public class RemovedPersonEventArgs : EventArgs
    {
        private IIdentifier personId;

        internal RemovedPersonEventArgs(IIdentifier personId)
        {
            this.personId = personId;
        }

        public IIdentifier PersonId
        {
            get { return personId; }
        }
    }
}
