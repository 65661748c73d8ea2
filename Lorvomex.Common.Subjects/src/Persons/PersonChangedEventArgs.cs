using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Argumenty zdarzenia zmiany osoby (FPersons.PersonChanged): identyfikator osoby, rodzaj zmiany
    /// i, gdy zmiana przyszła z innej sesji, informacja o powiadomieniu.
    /// </summary>
    [Serializable]
    public class PersonChangedEventArgs : DataChangedEventArgs
    {
        private IPerson originalPerson;
        private IPerson person;

        public PersonChangedEventArgs(DataChangedEventArgs args)
            : base(args)
        {
        }

        public PersonChangedEventArgs(IIdentifier personId, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(personId, dcht, remoteNotification)
        {
        }

        public PersonChangedEventArgs(IPerson originalPerson, IPerson person, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(person != null ? person.Id : originalPerson.Id, dcht, remoteNotification)
        {
            this.originalPerson = originalPerson;
            this.person = person;
        }

        public IIdentifier PersonId
        {
            get { return Id; }
        }

        /// <summary>
        /// Osoba po zmianie; gdy nie została podana, jest czytana po identyfikatorze (poza usunięciem).
        /// </summary>
        public IPerson Person
        {
            get
            {
                if (person == null && ChangeType != DataChangeType.Delete && !CIdentifier.IsNullOrEmpty(PersonId))
                    EVRIVIKUtility.Verify(FPersons.GetPerson(PersonId, out person));
                return person;
            }
        }

        public IPerson OriginalPerson
        {
            get { return originalPerson; }
        }
    }
}
