/*
 * Contractor repository whose navigator and catalog-assignment contracts refuse every call. The
 * five IContractorsNavigator methods, lookup by id or by shortcut, the full list, the list
 * matching a sample contractor and making a new contractor, and the two SetEntitiesCatalog
 * overloads, by id list or by card-index query filter, are explicit members that each throw
 * NotSupportedException. Nothing is added for IContractorRepository.
 */
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.HandelBusinessLayer.Entities;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Handel.Core.Interfaces.DTO.Contractors;
using PrilaDex.Handel.Core.Interfaces.Repositories.Contractors;
using PrilaDex.HandelBusinessLayer.Interfaces.Navigators;

namespace PrilaDex.Handel.Dal.Repositories
{
    public class ContractorRepository : IRepositoryWithCatalogs<ContractorsCardIndexDTO>, IContractorRepository, IContractorsNavigator
    {
        Contractor IContractorsNavigator.GetContractor(int id)
        {
            throw new NotSupportedException();
        }

        Contractor IContractorsNavigator.GetContractorByShortcut(string shortcut)
        {
            throw new NotSupportedException();
        }

        List<Contractor> IContractorsNavigator.GetContractors()
        {
            throw new NotSupportedException();
        }

        List<Contractor> IContractorsNavigator.GetContractorsLike(Contractor like)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws as well, so no contractor instance is ever returned.
        /// </summary>
        Contractor IContractorsNavigator.NewContractor()
        {
            throw new NotSupportedException();
        }

        void IRepositoryWithCatalogs<ContractorsCardIndexDTO>.SetEntitiesCatalog(IEnumerable<int> items, int catalogId)
        {
            throw new NotSupportedException();
        }

        void IRepositoryWithCatalogs<ContractorsCardIndexDTO>.SetEntitiesCatalog(ICardIndexQueryFilter query, int catalogId)
        {
            throw new NotSupportedException();
        }
    }
}
