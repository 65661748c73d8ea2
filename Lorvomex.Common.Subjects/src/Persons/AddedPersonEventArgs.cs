/*
 * Carries the identifier of an added person to event handlers; the constructor is internal, so
 * only this assembly creates it, and the identifier is read-only.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Argumenty zdarzenia dodania osoby.
    /// </summary>
    public class AddedPersonEventArgs : EventArgs
    {
        private IIdentifier personId;

        internal AddedPersonEventArgs(IIdentifier personId)
        {
            this.personId = personId;
        }

        public IIdentifier PersonId
        {
            get { return personId; }
        }
    }
}
