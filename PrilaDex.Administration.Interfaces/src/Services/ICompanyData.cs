/*
 * Supplies the collection of known companies; the extended interface adds an overload that takes
 * an update flag.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces.Services
{
    public interface ICompanyDataListService
    {
        ICollection<ICompanyInfo> GetCompanyInfoCollection();
    }
    
    public interface ICompanyDataListServiceExt1 : ICompanyDataListService
    {
       ICollection<ICompanyInfo> GetCompanyInfoCollection(Boolean update);
       
    }

}
