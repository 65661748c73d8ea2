
/*
 * Declares one check that inspects a given data operations service.
 */
namespace PrilaDex.Common.Metadata.API.Services
{
    public interface ICanExecuteChecker
    {
        void CheckIfServiceHaveCanExecutes(IDataOperationsService service);
    }
}
