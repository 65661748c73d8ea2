using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Persons
{
    /// <summary>
    /// Argumenty zdarzenia FPersons.PersonChanging: obsługujący może anulować dodanie, zmianę lub
    /// usunięcie osoby.
    /// </summary>
    public class CancelPersonChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        private IPerson person;
        private IIdentifier personId = CIdentifier.Empty;

        public CancelPersonChangingEventArgs(IIdentifier personId, DataChangeType changeType)
            : base(changeType, true)
        {
            this.personId = personId;
        }

        public CancelPersonChangingEventArgs(IPerson person, DataChangeType changeType)
            : base(changeType, true)
        {
            this.person = person;
        }

        public IIdentifier PersonId
        {
            get
            {
                if (person != null) return person.Id;
                return personId;
            }
        }

        /// <summary>
        /// Osoba, której dotyczy zmiana; podana w konstruktorze albo czytana po identyfikatorze.
        /// </summary>
        public IPerson Person
        {
            get
            {
                if (person == null && !CIdentifier.IsNullOrEmpty(personId))
                    EVRIVIKUtility.Verify(FPersons.GetPerson(personId, out person));
                return person;
            }
        }
    }
}
