/*
 * Exposes a dynamic data repository's queryable to bindings. InitializeDynamicDataRepository
 * configures the repository and raises a change for Query, and each read of Query asks the
 * repository for a fresh queryable.
 */
using System.Linq;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.Wpf.ViewModel
{
    public abstract class DynamicDataViewModelBase : ViewModelBase
    {
        IDynamicDataRepository dynamicDataRepository;

        public DynamicDataViewModelBase(IDynamicDataRepository dynamicDataRepository)
        {
            this.dynamicDataRepository = dynamicDataRepository;
        }

        public void InitializeDynamicDataRepository(string dataClassName,string dataSchemaName, IDynamicPropertyData[] propetiesData)
        {
            this.dynamicDataRepository.Initialize(dataClassName, dataSchemaName, propetiesData);
            OnPropertyChanged("Query");
        }
        
        public IQueryable Query
        {
            get
            {
                return dynamicDataRepository.GetDataQueryable();
            }
        }
    }
}
