// Stand-in for the host's documents system (PrilaDex.DocumentsSystem.IRepositoryContractor, not in this repository):
// the contractor as the documents repository keeps it with a document (a transfer's recipient).
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;

namespace PrilaDex.DocumentsSystem
{
    /// <summary>
    /// A contractor of the documents repository: identity, name, tax and register numbers, contact data and bank
    /// accounts.
    /// </summary>
    public interface IRepositoryContractor
    {
        IIdentifier Id { get; }

        /// <summary>The contractor's identifier (the GUID of <see cref="Id"/>).</summary>
        Guid Identifier { get; set; }

        string Name { get; set; }

        string NIP { get; set; }

        string NIPUE { get; set; }

        string PESEL { get; set; }

        string REGON { get; set; }

        IContact Contact { get; set; }

        IBankingInfo BankingInfo { get; set; }
    }
}
