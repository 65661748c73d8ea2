/*
 * Records one disclosure of personal data. It holds the disclosing user by id and login, the
 * receiver's name and address, the date, the person by id and as an object, and the disclosed data
 * as one string. It is hidden from COM.
 */
using System;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Persons;

namespace Lorvomex.Common.Subjects.PersonalDataDisclosures
{
    [ComVisible(false)]
    public interface IPersonalDataDisclosure : IDataTargetFasade, IDRInterpreter
    {
        IIdentifier UserId { get; set; }
        string UserLoginName { get; set; }
        string DataReceiverName { get; set; }
        string DataReceiverAddress { get; set; }
        DateTime DisclosureDate { get; set; }
        IIdentifier PersonId { get; set; }
        IPerson Person { get; set; }
        string DisclosedData { get; set; }
    }
}
