/*
 * Contractor catalog repository whose catalog operations all refuse: deleting by catalog id,
 * listing all catalogs and saving one are explicit ICardIndexCatalogRepository members that each
 * throw NotSupportedException. No members are added for IContractorCatalogsRepository.
 */
using PrilaDex.Common.Interfaces.Entities;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorCatalogsRepository : ICardIndexCatalogRepository<ContractorsCardIndexDTO>, IContractorCatalogsRepository
    {
        void ICardIndexCatalogRepository<ContractorsCardIndexDTO>.Delete(int catalogId)
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexCatalog> ICardIndexCatalogRepository<ContractorsCardIndexDTO>.GetAll()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws before touching its argument, so a null catalog gets the same exception.
        /// </summary>
        void ICardIndexCatalogRepository<ContractorsCardIndexDTO>.Save(CardIndexCatalog catalog)
        {
            throw new NotSupportedException();
        }
    }
}
