/*
 * Declares how contact persons are read and changed. Reads come in two shapes. The first is the
 * read-only Contact, which ContactAdapter builds from a ContractorContactPersonDTO and a
 * supervisor login. The second is the full DTO, with its address and contact details.
 * GetContactsWithContactorV2 is the DTO counterpart of GetContactsWithContactor. Bulk changes take
 * sequences of ids. Several lookups return int?, so a miss can come back as null.
 */
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;

namespace PrilaDex.Common.Business.Interfaces.ContactPerson
{
    /// <summary>
    /// The contact persons: reading them (with or without their details), changing their
    /// supervisor and activity, removing and anonymizing them.
    /// </summary>
    public interface IContactPersonRepository
    {
        void SetSupervisor(IEnumerable<int> contactPersonIds, int supervisorId);

        void ChangeActivity(IEnumerable<int> contactPersonIds, bool isActive);

        int? HasOnlyOneContact(string firstname, string surname, string companyname);

        int? GetContractorId(string name);

        int? GetContractorId(int contactId);

        int? GetSupervisorId(string loginName);

        IEnumerable<Contact> GetContactsWithContactor(int contactorId);

        IEnumerable<ContractorContactPersonDTO> GetContactsWithContactorV2(int contactorId);

        ContractorContactPersonDTO GetContactWithContractor(int contactId);

        ContractorContactPersonShort GetContact(int contactId);

        IEnumerable<Contact> GetContactsWithContactorForUser(int contactorId, int userId);

        /// <summary>
        /// Removal can leave some ids in place; those are returned in notRemoved. Callers must
        /// check it and not assume every id was removed.
        /// </summary>
        void RemoveContacts(IEnumerable<int> ids, out IEnumerable<int> notRemoved);

        bool MakeContactAnonymous(int contactId);

        IEnumerable<ContractorContactPersonDTO> GetContactDtos(IEnumerable<int> ids);

        IEnumerable<ContractorContactPersonDTO> GetContactWithDetailsDtos(IEnumerable<int> ids);

        IEnumerable<Contact> GetContacts(IEnumerable<int> ids);

        IEnumerable<ContractorContactPersonDTO> GetAllContactDtos();
    }
}
