/*
 * A subject typed as person, contractor or other. It has a name and links to a person, a
 * contractor and a contact, each held both by id and as an object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Contractors;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;

namespace Lorvomex.Common.Subjects.Subjects
{
    /// <summary>
    /// Person is the zero default value.
    /// </summary>
    [ComVisible(true)]
    public enum SubjectType
    {
        Person,
        Contractor,
        Other
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof (ExpandableObjectConverter))]
    public interface ISubject : IDataTargetFasade, IDRInterpreter
    {
        SubjectType Type { get; set; }

        string Name { get; set; }
        /// <summary>
        /// Person and contractor links both exist beside Type. This interface does not enforce
        /// which one is filled.
        /// </summary>
        IIdentifier PersonId { get; set; }
        IIdentifier ContractorId { get; set; }
        IIdentifier ContactId { get; set; }
        IPerson Person { get; set; }
        IContractor Contractor { get; set; }
        IContact Contact { get; set; }
    }
}
