/*
 * Contractor kind repository that refuses every ICardIndexKindRepository<ContractorKind> call.
 * Delete, GetAll, GetById and both SetKinds overloads, by item id list or by query filter, are
 * explicit members that each throw NotSupportedException. No members are added for
 * IContractorKindRepository.
 */
using PrilaDex.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorTypeRepository : ICardIndexKindRepository<ContractorKind>, IContractorKindRepository
    {
        void ICardIndexKindRepository<ContractorKind>.Delete(int id)
        {
            throw new NotSupportedException();
        }

        List<ContractorKind> ICardIndexKindRepository<ContractorKind>.GetAll()
        {
            throw new NotSupportedException();
        }

        ContractorKind ICardIndexKindRepository<ContractorKind>.GetById(int id)
        {
            throw new NotSupportedException();
        }

        void ICardIndexKindRepository<ContractorKind>.SetKinds(IEnumerable<int> CardItemIds, int kindId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// App.Interfaces.Lists resolves through the enclosing PrilaDex namespace, as no using
        /// directive names it.
        /// </summary>
        void ICardIndexKindRepository<ContractorKind>.SetKinds(App.Interfaces.Lists.ICardIndexQueryFilter query, int kindId)
        {
            throw new NotSupportedException();
        }
    }
}
