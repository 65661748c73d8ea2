// Stand-in for the host's documents repository (PrilaDex.DocumentsRepository.BO, not in this repository): the contractor
// as the repository keeps it with a document.
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Contractors;
using PrilaDex.DocumentsSystem;

namespace PrilaDex.DocumentsRepository.BO
{
    /// <summary>
    /// A contractor of the documents repository: a new one has no identity (empty identifier) until it is given the
    /// contractor's.
    /// </summary>
    [Serializable]
    public class CEdsContractor : IRepositoryContractor
    {
        public CEdsContractor()
        {
            Name = NIP = NIPUE = PESEL = REGON = string.Empty;
            Active = true;
        }

        /// <summary>
        /// The repository's copy of the contractor (identity, name, numbers, activity; with the details its contact data
        /// and bank accounts).
        /// </summary>
        public CEdsContractor(IContractor contractor, bool withDetails)
        {
            Identifier = contractor.Id != null ? contractor.Id.GuidId : Guid.Empty;
            Name = contractor.Name;
            NIP = contractor.NIP;
            NIPUE = contractor.NIP_UE;
            PESEL = contractor.PESEL;
            REGON = contractor.REGON;
            Active = contractor.Active;
            if (withDetails)
            {
                Contact = contractor.Contact;
                BankingInfo = contractor.BankingInfo;
            }
        }

        public IIdentifier Id
        {
            get { return Identifier != Guid.Empty ? new CIdentifier(Identifier) : CIdentifier.Empty; }
        }

        public Guid Identifier { get; set; }

        public string Name { get; set; }

        public string NIP { get; set; }

        public string NIPUE { get; set; }

        public string PESEL { get; set; }

        public string REGON { get; set; }

        public bool Active { get; set; }

        public IContact Contact { get; set; }

        public IBankingInfo BankingInfo { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
