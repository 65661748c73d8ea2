/*
 * Event data for a change to one disclosure record. Its identifier goes to the base together with
 * the change type and is exposed as PersonalDataDisclosureID.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures {
  public class PersonalDataDisclosureChangedEventArgs : DataChangedEventArgs {
    private IIdentifier pdDisclosure;

    internal PersonalDataDisclosureChangedEventArgs( IIdentifier pdDisclosure, DataChangeType dcht )
      : base(pdDisclosure, dcht) {
        this.pdDisclosure = pdDisclosure;
    }

    public IIdentifier PersonalDataDisclosureID {
      get { return pdDisclosure; }
    }
  }
}
