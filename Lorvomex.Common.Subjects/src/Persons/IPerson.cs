/*
 * Contract for a person record. It holds names, birth date, unique code, PESEL, NIP and a note,
 * plus role flags for user, employee and contractor contact man. Data source fields, processing
 * and marketing consents, and anonymization flags are also kept. Contact and banking info are
 * linked both as objects and by id, and read-only null flags report missing links. The type also
 * takes part in history tracking and the subject element links.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;

namespace Lorvomex.Common.Subjects.Persons
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]

    public interface IPerson : IDataTargetFasade, IDataTargetFasadeVBAAware, IXmlTransport, IHistoryObjectSite, IDataTargetFasade4Subjects
    {
        IIdentifier PersonId { get; set; }

        IContact Contact { get; set; }
        IBankingInfo BankingInfo { get; set; }
        IIdentifier ContactId { get; set; }
        IIdentifier BankingInfoId { get; set; }
        bool IsContactNull { get; }
        bool IsBankingInfoNull { get; }

        string Firstname { get; set; }
        string SecondName { get; set; }
        string Surname { get; set; }
        DateTime BirthDate { get; set; }
        string UniqueCode { get; set; }
        string Pesel { get; set; }
        string Nip { get; set; }
        string Note { get; set; }
        bool IsUser { get; set; }
        bool IsEmployee { get; set; }
        bool IsContractorContactMan { get; set; }
        string DataSourceName { get; set; }
        string DataSourceAddress { get; set; }
        bool DataProcessingAgree { get; set; }
        bool DataMarketingProcessingAgree { get; set; }
        bool ExcludedFromAnonymization { get; set; }
        bool Anonymized { get; set; }
    }

    /// <summary>
    /// Three person roles, with UserPerson as the zero default. IPerson keeps a separate boolean
    /// for each role, so one person can carry several of them, while this enum names only one.
    /// </summary>
    public enum PersonType
    {
        UserPerson,
        EmployeePerson,
        ContractorContactPerson
    }
}
