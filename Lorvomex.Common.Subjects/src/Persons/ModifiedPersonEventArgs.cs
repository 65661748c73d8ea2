/*
 * Carries the identifier of a modified person to event handlers; only code in this assembly can
 * create it, and the identifier cannot be changed afterwards.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Argumenty zdarzenia modyfikacji osoby.
    /// </summary>
    public class ModifiedPersonEventArgs : EventArgs
    {
        private IIdentifier personId;

        internal ModifiedPersonEventArgs(IIdentifier personId)
        {
            this.personId = personId;
        }

        public IIdentifier PersonId
        {
            get { return personId; }
        }
    }
}
